/*
 * Cache point service with only the inherited CRUD, typed on the plain generic IRepository, which
 * Program fills with a RepositoryBase.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_Core.BaseRepository;

namespace VelsaVo
{
    public class CachePointService : ServiceBase<Dt_CachePoint, IRepository<Dt_CachePoint>>, ICachePointService
    {
        public CachePointService(IRepository<Dt_CachePoint> BaseDal) : base(BaseDal)
        {
        }
    }
}
