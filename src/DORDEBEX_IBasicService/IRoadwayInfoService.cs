/*
 * Roadway service contract that exposes its repository and adds enable and disable operations,
 * each for one key or an array of keys, reported as WebResponseContent.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface IRoadwayInfoService : IService<Dt_RoadwayInfo>
    {
        IRoadwayInfoRepository Repository { get; }

        WebResponseContent RoadwayEnableStatus(int[] keys);

        WebResponseContent RoadwayDisableStatus(int[] keys);

        WebResponseContent RoadwayEnableStatus(int key);

        WebResponseContent RoadwayDisableStatus(int key);
    }
}
