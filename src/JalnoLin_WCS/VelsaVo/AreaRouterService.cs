/*
 * Area router service with only the inherited CRUD, typed on the plain generic IRepository, which
 * Program fills with a RepositoryBase.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_Core.BaseRepository;

namespace VelsaVo
{
    public class AreaRouterService : ServiceBase<Dt_AreaRouter, IRepository<Dt_AreaRouter>>, IAreaRouterService
    {
        public AreaRouterService(IRepository<Dt_AreaRouter> BaseDal) : base(BaseDal)
        {
        }
    }
}
