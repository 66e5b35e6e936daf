/*
 * Change types passed as ints, such as EmptyPallet to UpdateLocationLock.
 */
namespace DORDEBEX_Core.Enums
{
    public enum StockChangeType
    {
        EmptyPallet = 1
    }
}
