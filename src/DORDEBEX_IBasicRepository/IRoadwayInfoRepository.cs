/*
 * Named repository contract for roadway rows that adds no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface IRoadwayInfoRepository : IRepository<Dt_RoadwayInfo>
    {
    }
}
