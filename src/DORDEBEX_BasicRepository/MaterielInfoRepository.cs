/*
 * Data access for Dt_MaterielInfo: the generic RepositoryBase bound to a WCSDbContext, exposed as
 * IMaterielInfoRepository, adding no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicRepository
{
    public class MaterielInfoRepository : RepositoryBase<Dt_MaterielInfo>, IMaterielInfoRepository
    {
        public MaterielInfoRepository(WCSDbContext context) : base(context)
        {
        }
    }
}
