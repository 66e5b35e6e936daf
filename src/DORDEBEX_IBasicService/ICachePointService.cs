/*
 * Service contract for cache point rows, with only the base add, update and delete.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface ICachePointService : IService<Dt_CachePoint>
    {
    }
}
