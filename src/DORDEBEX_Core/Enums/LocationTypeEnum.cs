/*
 * Location type values; only Storage, with value 1, is defined.
 */
namespace DORDEBEX_Core.Enums
{
    public enum LocationTypeEnum
    {
        Storage = 1
    }
}
