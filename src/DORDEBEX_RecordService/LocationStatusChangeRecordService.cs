/*
 * Writes location status change records through the generic base service.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IRecordService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_RecordService
{
    public class LocationStatusChangeRecordService : ServiceBase<Dt_LocationStatusChangeRecord, IRepository<Dt_LocationStatusChangeRecord>>, ILocationStatusChangeRecordService
    {
        public LocationStatusChangeRecordService(IRepository<Dt_LocationStatusChangeRecord> BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// 添加货位状态修改记录
        /// </summary>
        public void AddLocationStatusChangeRecord(Dt_LocationInfo locationInfo, int lastStatus, int changeType, string orderNo, int taskNum)
        {
            // AfterStatus is read from the entity, so callers must set the new status before
            // calling. The save runs at once and outside Execute, so its failures propagate and
            // its row count is discarded.
            BaseDal.AddData(new Dt_LocationStatusChangeRecord
            {
                LocationId = locationInfo.Id,
                LocationCode = locationInfo.LocationCode,
                BeforeStatus = lastStatus,
                AfterStatus = locationInfo.LocationStatus,
                ChangeType = changeType,
                OrderNo = orderNo,
                TaskNum = taskNum
            });
        }
    }
}
