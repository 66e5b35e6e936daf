/*
 * Exposes the location status change record service to its consumers.
 */
namespace DORDEBEX_IRecordService
{
    public interface IRecordService
    {
        ILocationStatusChangeRecordService LocationStatusChangeRecordSetvice { get; }
    }
}
