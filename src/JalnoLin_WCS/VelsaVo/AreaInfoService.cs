/*
 * Area service with only the inherited add, update and delete, working on the injected area
 * repository.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_IBasicRepository;

namespace VelsaVo
{
    public class AreaInfoService : ServiceBase<Dt_AreaInfo, IAreaInfoRepository>, IAreaInfoService
    {
        public AreaInfoService(IAreaInfoRepository BaseDal) : base(BaseDal)
        {
        }
    }
}
