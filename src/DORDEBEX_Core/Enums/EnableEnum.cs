/*
 * Two-state enable flag: Disable is 0 and Enable is 1.
 */
namespace DORDEBEX_Core.Enums
{
    public enum EnableEnum
    {
        Disable = 0,
        Enable = 1
    }
}
