/*
 * Record service contract adding one method that logs a location's status change with its previous
 * status, change type, order and task number.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IRecordService
{
    public interface ILocationStatusChangeRecordService : IService<Dt_LocationStatusChangeRecord>
    {
        void AddLocationStatusChangeRecord(Dt_LocationInfo locationInfo, int lastStatus, int changeType, string orderNo, int taskNum);
    }
}
