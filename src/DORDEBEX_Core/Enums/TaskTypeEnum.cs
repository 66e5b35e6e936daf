/*
 * Task types passed as ints to AssignLocation, as Program does with StorageInbound.
 */
namespace DORDEBEX_Core.Enums
{
    public enum TaskTypeEnum
    {
        EmptyInbound = 1,
        StorageInbound = 2
    }
}
