/*
 * Location repository contract that adds the depth-pair query, in which each side of the pair is
 * filtered by its own status.
 */
using System.Collections.Generic;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Enums;
using DORDEBEX_DTO.Basic;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface ILocationInfoRepository : IRepository<Dt_LocationInfo>
    {
        /// <summary>
        /// 货位组：一深货位A与相邻的二深货位B（同巷道、列、层，行相邻）
        /// </summary>
        List<LocationGroupDTO> GetLocationGroups(string roadwayNo, LocationStatusEnum statusA, LocationStatusEnum statusB);
    }
}
