/*
 * Area repository with only the inherited generic operations, bound to the context it is given.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicRepository
{
    public class AreaInfoRepository : RepositoryBase<Dt_AreaInfo>, IAreaInfoRepository
    {
        public AreaInfoRepository(WCSDbContext context) : base(context)
        {
        }
    }
}
