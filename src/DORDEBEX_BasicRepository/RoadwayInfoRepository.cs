/*
 * Data access for Dt_RoadwayInfo: RepositoryBase over the given WCSDbContext, exposed as
 * IRoadwayInfoRepository, adding no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicRepository
{
    public class RoadwayInfoRepository : RepositoryBase<Dt_RoadwayInfo>, IRoadwayInfoRepository
    {
        public RoadwayInfoRepository(WCSDbContext context) : base(context)
        {
        }
    }
}
