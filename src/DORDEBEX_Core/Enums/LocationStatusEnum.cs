/*
 * Location states, stored as ints in Dt_LocationInfo.LocationStatus through ObjToInt.
 */
namespace DORDEBEX_Core.Enums
{
    public enum LocationStatusEnum
    {
        Free = 0,
        Locked = 1,
        AssignLocationIn = 2,
        Freeze = 3,
        ToFreeze = 4
    }
}
