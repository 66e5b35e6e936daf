/*
 * Named repository contract for area rows, with no members beyond IRepository.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface IAreaInfoRepository : IRepository<Dt_AreaInfo>
    {
    }
}
