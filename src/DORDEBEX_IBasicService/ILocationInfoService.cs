/*
 * Contract for the Dt_LocationInfo service. It enables or disables locations by one key or many,
 * finds free locations by roadway and type, and builds a roadway's location grid. It also pairs
 * shallow and deep locations and locks or frees them for a task number. Its
 * ILocationInfoRepository is exposed as well, which the tests use for direct reads and for writes
 * that bypass these rules.
 */
using System.Collections.Generic;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_DTO.Basic;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface ILocationInfoService : IService<Dt_LocationInfo>
    {
        ILocationInfoRepository Repository { get; }

        WebResponseContent LocationEnableStatus(int[] keys);

        WebResponseContent LocationDisableStatus(int[] keys);

        WebResponseContent LocationEnableStatus(int key);

        WebResponseContent LocationDisableStatus(int key);

        Dt_LocationInfo GetLocation(string roadway, int Locationtype);

        Dt_LocationInfo GetLocation2(string roadway, int Locationtype, int Startingcolumn, int Terminationcolumn);

        Dt_LocationInfo GetLocationplatform(string LocationCode);

        WebResponseContent InitializationLocation(InitializationLocationDTO initializationLocationDTO);

        List<Dt_LocationInfo> GetGroupLocations(Dt_LocationInfo location);

        /// <summary>
        /// The tests expect null when nothing fits, for example for an unknown station or when the
        /// roadway or its area is disabled.
        /// </summary>
        Dt_LocationInfo AssignLocation(string stationCode, int inboundType);

        Dt_LocationInfo AssignLocation(string RoadwayNo);

        Dt_LocationInfo AdjacentDepthLocation(string locationCode);

        Dt_LocationInfo AdjacentDepthLocation(Dt_LocationInfo locationInfo);

        void UpdateLocationLock(Dt_LocationInfo locationInfo, int TaskNum, int changType, bool black);

        void UpdateLocationFree(Dt_LocationInfo locationInfo, int TaskNum, int changType, bool black);

        (Dt_LocationInfo locationInfo, int? lock1) isDepth(Dt_LocationInfo locationInfo);

        void RelocationLock(Dt_LocationInfo locationInfo, Dt_LocationInfo locationInfos, int TaskNum);

        void RelocationFree(Dt_LocationInfo locations, int TaskNum);
    }
}
