/*
 * Service contract for area router rows, with only the base add, update and delete.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface IAreaRouterService : IService<Dt_AreaRouter>
    {
    }
}
