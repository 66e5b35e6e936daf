/*
 * Holds the location status change record service, so that consumers such as the location service
 * receive record services through one object.
 */
using DORDEBEX_IRecordService;

namespace DORDEBEX_RecordService
{
    public class RecordService : IRecordService
    {
        public ILocationStatusChangeRecordService LocationStatusChangeRecordSetvice { get; }

        public RecordService(ILocationStatusChangeRecordService locationStatusChangeRecordService)
        {
            LocationStatusChangeRecordSetvice = locationStatusChangeRecordService;
        }
    }
}
