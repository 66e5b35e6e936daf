/*
 * Manages storage locations for one roadway at a time: it creates the location grid, switches
 * locations on and off, and picks a free location for inbound stock. It also locks, frees or
 * relocates neighbouring deep and shallow locations and writes a status-change record for each
 * change. Two pickers, GetLocation and GetLocation2, share a static list of recently handed-out
 * location codes under a static lock. A code in that list is not handed out again until its entry
 * is more than five minutes old. The AssignLocation path asks the repository for paired location
 * groups instead, and falls back to one ordered query.
 */
using System;
using System.Collections.Generic;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Core.Helper;
using DORDEBEX_Core.Enums;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using System.Linq.Expressions;
using SqlSugar;
using System.Linq;
using DORDEBEX_DTO.Basic;
using DORDEBEX_Core.Utilities;
using DORDEBEX_IRecordService;
namespace VelsaVo
{
    public partial class LocationInfoService : ServiceBase<Dt_LocationInfo, ILocationInfoRepository>, ILocationInfoService
    {
        /// <summary>
        /// Used by AssignLocation to look up roadway and area settings.
        /// </summary>
        private readonly IBasicRepository _basicRepository;
        /// <summary>
        /// Record writer used by the lock, free and relocation methods; only the three-argument
        /// constructor sets it.
        /// </summary>
        private readonly IRecordService _recordService;

        public ILocationInfoRepository Repository => BaseDal;
        /// <summary>
        /// Fallback sort for the final query in EmptyAssignLocation and StoredAssignLocation: Depth
        /// descending, then Layer, Column and Row ascending, so deeper locations come first and
        /// ties go to the lowest layer, column and row.
        /// </summary>
        private Dictionary<string, OrderByType> _emptyAssignOrderBy=new Dictionary<string, OrderByType>() { {nameof(Dt_LocationInfo.Depth),OrderByType.Desc},{nameof(Dt_LocationInfo.Layer),OrderByType.Asc },{nameof(Dt_LocationInfo.Column),OrderByType.Asc },{nameof(Dt_LocationInfo.Row),OrderByType.Asc } };
        /// <summary>
        /// Leaves _recordService unset, so the methods that write status-change records need the
        /// other constructor.
        /// </summary>
        public LocationInfoService(ILocationInfoRepository BaseDal, IBasicRepository basicRepository) : base(BaseDal)
        {
            _basicRepository = basicRepository;
        }

        /// <summary>
        /// Turns the posted MainData dictionary into a Dt_LocationInfo before handing it to the
        /// entity overload of AddData.
        /// </summary>
        public override WebResponseContent AddData(SaveModel saveModel)
        {
            var locationInfo = saveModel.MainData.DicToModel<Dt_LocationInfo>();


            return base.AddData(locationInfo);
        }
        public override WebResponseContent UpdateData(SaveModel saveModel)
        {
            return base.UpdateData(saveModel);
        }
        public override WebResponseContent DeleteData(object[] keys)
        {
            return base.DeleteData(keys);
        }
        /// <summary>
        /// Loads every location whose Id is in keys, sets each one to Enable and saves them as one
        /// batch. Ids with no matching row are ignored, and the result is OK even when nothing
        /// matched.
        /// </summary>
        public  WebResponseContent LocationEnableStatus(int[] keys)
        {
            var list = Repository.QueryData(x => keys.Contains(x.Id));
            list.ForEach(x =>
            {
                x.EnableStatus = EnableStatusEnum.Enable.ObjToInt();
            });
            Repository.UpdateData(list);
            return WebResponseContent.Instance.OK();
        }

        /// <summary>
        /// Mirror of LocationEnableStatus that sets each matched location to Disable.
        /// </summary>
        public  WebResponseContent LocationDisableStatus(int[] keys)
        {
            var list = Repository.QueryData(x => keys.Contains(x.Id));
            list.ForEach(x =>
            {
                x.EnableStatus = EnableStatusEnum.Disable.ObjToInt();
            });
            Repository.UpdateData(list);
            return WebResponseContent.Instance.OK();
        }

        /// <summary>
        /// Single-key form that wraps the key in a one-element array.
        /// </summary>
        public  WebResponseContent LocationEnableStatus(int key)
        {
            return LocationEnableStatus(new int[] { key });
        }

        public  WebResponseContent LocationDisableStatus(int key)
        {
            return LocationDisableStatus(new int[] { key });
        }

        /// <summary>
        /// Picks a free location of the given type in a roadway and reserves it in locationCaches
        /// so that concurrent callers skip it. Returns null when no candidate passes the neighbour
        /// checks.
        /// </summary>
        public  Dt_LocationInfo GetLocation(string roadway, int Locationtype)
        {
            // _locker is static, so every instance in the process runs this block one at a time,
            // and it holds the lock across the repository query.
            lock (_locker)
            {
                //检测锁定的货位是否超时
                var expiredLocationCaches = locationCaches.Where(x => (DateTime.Now - x.DateTime).TotalMinutes > 5).ToList();
                // Expired entries are collected first and removed afterwards, because List<T>
                // cannot be changed while Where is still enumerating it.
                var expiredCount = expiredLocationCaches.Count;
                for (int i = 0; i < expiredCount; i++)
                {
                    locationCaches.Remove(expiredLocationCaches[i]);
                }
                // Codes still held by a reservation younger than five minutes; these count as
                // taken even though their stored status is still Free.
                var lockLocations = locationCaches.Select(x => x.LocationCode).ToList();
                // All locations of the roadway and type, whatever their status, so that the
                // neighbour lookups below can also see occupied slots.
                List<Dt_LocationInfo> RoadWayLocationInfo = Repository.QueryData(x =>
                         x.RoadwayNo == roadway &&
                         x.LocationType == Locationtype);

                // Sorted by Layer, then Column, then Depth descending, then Row. For example, in
                // layer 1 column 1 a free depth-2 slot is tried before a free depth-1 slot.
                var emptyLocations = RoadWayLocationInfo.Where(x =>
                        x.LocationStatus == LocationStatusEnum.Free.ObjToInt() && !lockLocations.Contains(x.LocationCode))
                        .OrderBy(x => x.Layer).ThenBy(x => x.Column)
                        .ThenByDescending(x => x.Depth).ThenBy(x => x.Row).ToList();

                for (int i = 0; i < emptyLocations.Count; i++)
                {
                    //如果是里面的货位,先判断外货位是否有货，有货判断内货位是否是空闲状态，不是则检测其它空闲货位是否可用，可用则返回货位对象，否则执行循环下一个货位
                    if (emptyLocations[i].Depth == 1)
                    {
                        // The neighbour is the location one row away (Row ±1) in the same layer
                        // and column. For a candidate in row 2, that is row 1 or row 3, whichever
                        // comes first in the list.
                        var locationInfo = RoadWayLocationInfo.FirstOrDefault(x => Math.Abs(x.Row - emptyLocations[i].Row) == 1 && x.Layer == emptyLocations[i].Layer && x.Column == emptyLocations[i].Column);
                        // A depth-1 candidate always ends the search. If its neighbour is free and
                        // not reserved, the neighbour is reserved and returned; otherwise the
                        // depth-1 candidate itself is.
                        if (locationInfo != null && locationInfo.LocationStatus == LocationStatusEnum.Free.ObjToInt() && !lockLocations.Contains(locationInfo.LocationCode))
                        {
                            locationCaches.Add(new LocationCache
                            {
                                DateTime = DateTime.Now,
                                LocationCode = locationInfo.LocationCode
                            });
                            return locationInfo;
                        }
                        else
                        {
                            locationCaches.Add(new LocationCache
                            {
                                DateTime = DateTime.Now,
                                LocationCode = emptyLocations[i].LocationCode
                            });
                            return emptyLocations[i];
                        }
                    }
                    else
                    {
                        // For any other depth, the candidate is returned only when its neighbour
                        // exists and is Free; otherwise the loop moves on to the next candidate.
                        var locationInfo = RoadWayLocationInfo.FirstOrDefault(x => Math.Abs(x.Row - emptyLocations[i].Row) == 1 && x.Layer == emptyLocations[i].Layer && x.Column == emptyLocations[i].Column);
                        // Unlike the depth-1 branch, this branch does not check the neighbour
                        // against lockLocations.
                        if (locationInfo != null && locationInfo.LocationStatus == LocationStatusEnum.Free.ObjToInt())
                        {
                            locationCaches.Add(new LocationCache
                            {
                                DateTime = DateTime.Now,
                                LocationCode = emptyLocations[i].LocationCode
                            });
                            return emptyLocations[i];
                        }
                    }
                }
                // Reached when the list is empty or no candidate of depth other than 1 had a free
                // neighbour.
                return null;
            }
        }

        /// <summary>
        /// Same selection as GetLocation, but limited to columns strictly between Startingcolumn
        /// and Terminationcolumn. For example, 10 and 20 allow columns 11 to 19 only.
        /// </summary>
        public  Dt_LocationInfo GetLocation2(string roadway, int Locationtype,int Startingcolumn,int Terminationcolumn)
        {

            // Shares the same static lock and reservation list as GetLocation, so a code reserved
            // by either method is skipped by both.
            lock (_locker)
            {
                //检测锁定的货位是否超时
            var expiredLocationCaches = locationCaches.Where(x => (DateTime.Now - x.DateTime).TotalMinutes > 5).ToList();
            var expiredCount = expiredLocationCaches.Count;
            for (int i = 0; i < expiredCount; i++)
            {
                locationCaches.Remove(expiredLocationCaches[i]);
            }
            var lockLocations = locationCaches.Select(x => x.LocationCode).ToList();
            // Both column bounds are exclusive.
            List<Dt_LocationInfo> RoadWayLocationInfo = Repository.QueryData(x =>
                     x.RoadwayNo == roadway &&
                     x.LocationType == Locationtype&&
                     x.Column > Startingcolumn && x.Column<Terminationcolumn);

            // Uses the same ordering and reservation filter as GetLocation.
            var emptyLocations = RoadWayLocationInfo.Where(x =>
                    x.LocationStatus == LocationStatusEnum.Free.ObjToInt() && !lockLocations.Contains(x.LocationCode))
                    .OrderBy(x => x.Layer).ThenBy(x => x.Column)
                    .ThenByDescending(x => x.Depth).ThenBy(x => x.Row).ToList();

            // The neighbour rules match GetLocation: a depth-1 candidate always returns something,
            // and other depths need a Free neighbour.
            for (int i = 0; i < emptyLocations.Count; i++)
            {
                //如果是里面的货位,先判断外货位是否有货，有货判断内货位是否是空闲状态，不是则检测其它空闲货位是否可用，可用则返回货位对象，否则执行循环下一个货位
                if (emptyLocations[i].Depth == 1)
                {
                    var locationInfo = RoadWayLocationInfo.FirstOrDefault(x => Math.Abs(x.Row - emptyLocations[i].Row) == 1 && x.Layer == emptyLocations[i].Layer && x.Column == emptyLocations[i].Column);
                    if (locationInfo != null && locationInfo.LocationStatus == LocationStatusEnum.Free.ObjToInt() && !lockLocations.Contains(locationInfo.LocationCode))
                    {
                        locationCaches.Add(new LocationCache
                        {
                            DateTime = DateTime.Now,
                            LocationCode = locationInfo.LocationCode
                        });
                        return locationInfo;
                    }
                    else
                    {
                        locationCaches.Add(new LocationCache
                        {
                            DateTime = DateTime.Now,
                            LocationCode = emptyLocations[i].LocationCode
                        });
                        return emptyLocations[i];
                    }
                }
                else
                {
                    // Here too the neighbour is not checked against reservations.
                    var locationInfo = RoadWayLocationInfo.FirstOrDefault(x => Math.Abs(x.Row - emptyLocations[i].Row) == 1 && x.Layer == emptyLocations[i].Layer && x.Column == emptyLocations[i].Column);
                    if (locationInfo != null && locationInfo.LocationStatus == LocationStatusEnum.Free.ObjToInt())
                    {
                        locationCaches.Add(new LocationCache
                        {
                            DateTime = DateTime.Now,
                            LocationCode = emptyLocations[i].LocationCode
                        });
                        return emptyLocations[i];
                    }
                }
            }
            // Null when nothing in the column window qualifies.
            return null;
            }
        }

        /// <summary>
        /// Returns the first location whose code matches exactly, or the repository's default when
        /// none does.
        /// </summary>
        public Dt_LocationInfo GetLocationplatform( string LocationCode)
        {
            return Repository.QueryFirst(x=>x.LocationCode==LocationCode);
        }
        /// <summary>
        /// Builds every location of one roadway from the maximum row, column and layer and inserts
        /// them in one batch. Any exception is caught and returned as an error response carrying
        /// its message.
        /// </summary>
        public WebResponseContent InitializationLocation(InitializationLocationDTO initializationLocationDTO)
        {
            try
            {
                // Validation runs before anything is built, so an invalid DTO returns an error
                // without a database write.
                var validResult = ModelValidate.ValidateModelData(initializationLocationDTO);
                if (!validResult.isValid)
                    return WebResponseContent.Instance.Error(validResult.message);
                List<Dt_LocationInfo> locations = new List<Dt_LocationInfo>();
                // Rows form the outer loop, then columns, then layers, all 1-based. MaxRow 4,
                // MaxColumn 10 and MaxLayer 5 give 4 × 10 × 5 = 200 locations.
                for (int i = 0; i < initializationLocationDTO.MaxRow; i++)
                {
                    for (int j = 0; j < initializationLocationDTO.MaxColumn; j++)
                    {
                        for (int k = 0; k < initializationLocationDTO.MaxLayer; k++)
                        {
                            // Every generated location starts enabled, free, of storage type and
                            // with AreaId 0.
                            Dt_LocationInfo dt_LocationInfo = new Dt_LocationInfo()
                            {
                                AreaId = 0,
                                Column = (j + 1),
                                EnableStatus = EnableStatusEnum.Enable.ObjToInt(),
                                Layer = (k + 1),
                                LocationStatus = LocationStatusEnum.Free.ObjToInt(),
                                LocationType = LocationTypeEnum.Storage.ObjToInt(),
                                RoadwayNo = initializationLocationDTO.Roadway,
                                Row = (i + 1)
                            };
                            // In single-depth mode every location gets depth 1.
                            if (initializationLocationDTO.IsSingleDepth)
                            {
                                dt_LocationInfo.Depth = 1;
                                // The code zero-pads each part. Roadway "1", row 3, column 12,
                                // layer 4 and depth 1 give "R01-003-012-004-01".
                                dt_LocationInfo.LocationCode = $"R{initializationLocationDTO.Roadway.ToString().PadLeft(2, '0')}-{dt_LocationInfo.Row.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Column.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Layer.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Depth.ToString().PadLeft(2, '0')}";
                                dt_LocationInfo.LocationName = $"R{initializationLocationDTO.Roadway.ToString().PadLeft(2, '0')}巷道{dt_LocationInfo.Row.ToString().PadLeft(3, '0')}行{dt_LocationInfo.Column.ToString().PadLeft(3, '0')}列{dt_LocationInfo.Layer.ToString().PadLeft(3, '0')}层{dt_LocationInfo.Depth.ToString().PadLeft(2, '0')}深";
                            }
                            else
                            {
                                // In double-depth mode, rows listed in FirstDepthRows get depth 1
                                // and all other rows get depth 2. With FirstDepthRows {2,3} and
                                // four rows, rows 1 and 4 are depth 2.
                                if (initializationLocationDTO.FirstDepthRows.Contains(i + 1))
                                {
                                    dt_LocationInfo.Depth = 1;

                                }
                                else
                                {
                                    dt_LocationInfo.Depth = 2;
                                }
                                dt_LocationInfo.LocationCode = $"R{initializationLocationDTO.Roadway.ToString().PadLeft(2, '0')}-{dt_LocationInfo.Row.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Column.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Layer.ToString().PadLeft(3, '0')}-{dt_LocationInfo.Depth.ToString().PadLeft(2, '0')}";
                                dt_LocationInfo.LocationName = $"R{initializationLocationDTO.Roadway.ToString().PadLeft(2, '0')}巷道{dt_LocationInfo.Row.ToString().PadLeft(3, '0')}行{dt_LocationInfo.Column.ToString().PadLeft(3, '0')}列{dt_LocationInfo.Layer.ToString().PadLeft(3, '0')}层{dt_LocationInfo.Depth.ToString().PadLeft(2, '0')}深";
                            }
                            // Nothing is saved until the loops finish, so an exception inside the
                            // loops leaves the table unchanged.
                            locations.Add(dt_LocationInfo);

                        }
                    }
                }

                //批量插入
                BaseDal.AddData(locations);
                // Reached only after the batch AddData returns without throwing.
                return WebResponseContent.Instance.OK();

            }
            catch (Exception ex)
            {
                // Validation failures and exceptions both end here or above as error responses and
                // are never rethrown.
                return WebResponseContent.Instance.Error(ex.Message);
            }

        }


        /// <summary>
        /// Returns the given location first, then its neighbours (Row ±1, same column and layer) at
        /// each greater depth, then at each smaller depth. Locations are searched within the same
        /// roadway and warehouse.
        /// </summary>
        public List<Dt_LocationInfo> GetGroupLocations(Dt_LocationInfo location)
        {
            var locations = Repository.QueryData(x => x.RoadwayNo == location.RoadwayNo && x.WarehouseId == location.WarehouseId);
            var result = new List<Dt_LocationInfo>() { location };

            // The deepest depth in the roadway sets the upper limit of the first loop.
            var maxDepth = locations.Max(x => x.Depth);
            var loc = location.Row;

            // From a depth-1 location in a roadway whose maximum depth is 2, this loop adds the
            // depth-2 neighbour and the second loop adds nothing.
            for (int i = location.Depth + 1; i <= maxDepth; i++)
            {
                var loc2 = locations.FirstOrDefault(x => x.Depth == i && x.Column == location.Column && x.Layer == location.Layer && (x.Row == loc + 1 || x.Row == loc - 1));
                if (loc2 != null)
                {
                    result.Add(loc2);
                }
            }
            // Walks down to depth 1. At each depth it adds at most one neighbour, the first match
            // found.
            for (int i = location.Depth - 1; i >= 1; i--)
            {
                var loc2 = locations.FirstOrDefault(x => x.Depth == i && x.Column == location.Column && x.Layer == location.Layer && (x.Row == loc + 1 || x.Row == loc - 1));
                if (loc2 != null)
                {
                    result.Add(loc2);
                }
            }
            return result;
        }



        #region tms



        /// <summary>
        /// The only constructor that sets _recordService, which UpdateLocationLock,
        /// UpdateLocationFree, RelocationLock and RelocationFree call.
        /// </summary>
        public LocationInfoService(ILocationInfoRepository BaseDal, IBasicRepository basicRepository, IRecordService recordService) : base(BaseDal)
        {
            _basicRepository = basicRepository;
            _recordService = recordService;
        }

        /// <summary>
        /// Resolves the roadway served by an inbound station, checks that the roadway and its area
        /// accept stock, then picks a location according to the inbound type. Any exception,
        /// including the configuration checks below, is swallowed and the result is null.
        /// </summary>
        public virtual Dt_LocationInfo AssignLocation(string stationCode, int inboundType)
        {
            try
            {
                // A station with no matching InSCStationCode throws here, so the caller gets null.
                var roadwayInfo = _basicRepository.RoadwayInfoRepository.QueryFirst(x => x.InSCStationCode == stationCode) ?? throw new Exception("未找到该站台对应的巷道，请检查基础配置信息");
                // Both Enable and EnableB count as open for inbound.
                if (!(roadwayInfo.EnableStatus == EnableStatusEnum.Enable.ObjToInt() || roadwayInfo.EnableStatus == EnableStatusEnum.EnableB.ObjToInt()))
                    throw new Exception("该巷道不可入库，请检查巷道禁用信息");
                //检查区域
                if (roadwayInfo.AreaId > 0)
                {
                    // The area is checked only when AreaId is positive. A missing area record does
                    // not block inbound; only a Disable status does.
                    Dt_AreaInfo dt_AreaInfo = _basicRepository.AreaInfoRepository.QueryFirst(x => x.Id == roadwayInfo.AreaId);
                    if (dt_AreaInfo != null && dt_AreaInfo.AreaStatus == EnableEnum.Disable.ObjToInt())
                    {
                        throw new Exception("区域被禁用，不可入库");
                    }
                }
                // Empty-pallet inbound uses the Free/ToFreeze pairing first.
                if (inboundType == TaskTypeEnum.EmptyInbound.ObjToInt())//空库入库->找空货位
                {
                    return EmptyAssignLocation(roadwayInfo.RoadwayNo);
                }
                // Storage inbound uses the Free/AssignLocationIn pairing first.
                if (inboundType == TaskTypeEnum.StorageInbound.ObjToInt())//库位入库
                {
                    return StoredAssignLocation(roadwayInfo.RoadwayNo);
                }

            }
            catch (Exception)
            {
            }

            // Also reached for any inbound type other than the two handled above.
            return null;
        }

        /// <summary>
        /// Skips the station, roadway and area checks and always uses the storage-inbound
        /// selection.
        /// </summary>
        public virtual Dt_LocationInfo AssignLocation(string RoadwayNo)
        {
            return StoredAssignLocation(RoadwayNo);
        }

        #region Private Method

        /// <summary>
        /// 找空库入库货位
        /// </summary>
        /// <param name="roadway"></param>
        /// <returns></returns>
        private Dt_LocationInfo EmptyAssignLocation(string roadway)
        {
            // First tries location groups that the repository pairs with the statuses Free and
            // ToFreeze, and takes side A of the first group whose A side is enabled.
            List<LocationGroupDTO> locationGroups = BaseDal.GetLocationGroups(roadway, LocationStatusEnum.Free, LocationStatusEnum.ToFreeze);
            if (locationGroups != null && locationGroups.Count > 0)
            {
                var locationGroup = locationGroups.FirstOrDefault(x => x.EnableStatusA == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatusA == EnableStatusEnum.Enable.ObjToInt());
                // If groups exist but none has an enabled A side, the id falls back to 0. That
                // lookup is returned directly, and the later steps are not tried.
                var locationId = locationGroup?.IdA ?? 0;
                return Repository.QueryFirst(x => x.Id == locationId);
            }

            // Second try: Free/Free groups, this time taking side B of the first group whose B
            // side is enabled.
            locationGroups = BaseDal.GetLocationGroups(roadway, LocationStatusEnum.Free, LocationStatusEnum.Free);
            if (locationGroups != null && locationGroups.Count > 0)
            {
                // Only the B side's enable status is checked at this step.
                var locationGroup = locationGroups.FirstOrDefault(x => x.EnableStatusB == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatusB == EnableStatusEnum.Enable.ObjToInt());
                var locationId = locationGroup?.IdB ?? 0;
                return Repository.QueryFirst(x => x.Id == locationId);
            }

            // Last resort: any free, enabled location in the roadway, ordered by
            // _emptyAssignOrderBy so that the deepest location comes first.
            return Repository.QueryFirst(x => x.LocationStatus == LocationStatusEnum.Free.ObjToInt() &&
                     (x.EnableStatus == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatus == EnableStatusEnum.Enable.ObjToInt())
                     && x.RoadwayNo == roadway
                     , _emptyAssignOrderBy);
        }
        /// <summary>
        /// 找库位入库货位
        /// </summary>
        /// <param name="roadway"></param>
        /// <returns></returns>
        private Dt_LocationInfo StoredAssignLocation(string roadway)
        {
            // Same three steps as EmptyAssignLocation; only the first status pairing differs,
            // using AssignLocationIn instead of ToFreeze.
            List<LocationGroupDTO> locationGroups =  BaseDal.GetLocationGroups(roadway, LocationStatusEnum.Free, LocationStatusEnum.AssignLocationIn);
            if (locationGroups != null && locationGroups.Count > 0)
            {
                var locationGroup = locationGroups.FirstOrDefault(x => x.EnableStatusA == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatusA == EnableStatusEnum.Enable.ObjToInt());
                var locationId = locationGroup?.IdA ?? 0;
                return Repository.QueryFirst(x => x.Id == locationId);
            }

            // Groups here can return their B side even when the A side is disabled, since only
            // EnableStatusB is checked.
            locationGroups = BaseDal.GetLocationGroups(roadway, LocationStatusEnum.Free, LocationStatusEnum.Free);
            if (locationGroups != null && locationGroups.Count > 0)
            {
                var locationGroup = locationGroups.FirstOrDefault(x => x.EnableStatusB == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatusB == EnableStatusEnum.Enable.ObjToInt());
                var locationId = locationGroup?.IdB ?? 0;
                return Repository.QueryFirst(x => x.Id == locationId);
            }

            // With no usable group, the fallback takes the deepest free enabled location by the
            // same ordering.
            return Repository.QueryFirst(x => x.LocationStatus == LocationStatusEnum.Free.ObjToInt() &&
                     (x.EnableStatus == EnableStatusEnum.EnableB.ObjToInt() || x.EnableStatus == EnableStatusEnum.Enable.ObjToInt())
                     && x.RoadwayNo == roadway
                     , _emptyAssignOrderBy);
        }

        #endregion

        /// <summary>
        /// 查询相邻深度货位信息
        /// </summary>
        /// <param name="locationCode"></param>
        /// <returns></returns>
        public Dt_LocationInfo AdjacentDepthLocation(string locationCode)
        {
            // Looks the location up by code and then delegates; an unknown code reaches the
            // overload as null and returns null.
            var locationInfo = Repository.QueryFirst(x => x.LocationCode == locationCode);
            return AdjacentDepthLocation(locationInfo);
        }

        /// <summary>
        /// Finds the location one row away in the same roadway, column and layer with a different
        /// depth. When both rows ±1 match, whichever the repository returns first wins.
        /// </summary>
        public Dt_LocationInfo AdjacentDepthLocation(Dt_LocationInfo locationInfo)
        {
            if (locationInfo == null)
                return null;
            return Repository.QueryFirst(x => x.RoadwayNo == locationInfo.RoadwayNo && x.Column == locationInfo.Column && x.Layer == locationInfo.Layer && x.Depth != locationInfo.Depth && (x.Row == locationInfo.Row + 1 || x.Row == locationInfo.Row - 1));
        }

        /// <summary>
        /// Locks the neighbour that isDepth reports for a depth-2 location and records the change
        /// with the neighbour's previous status. With black true, a neighbour that is Free or
        /// already Locked is written; with black false, only a Free neighbour is.
        /// </summary>
        public void UpdateLocationLock(Dt_LocationInfo locationInfo, int TaskNum,int changType,bool black)
        {
            try
            {
                // With black true, re-locking an already Locked neighbour still saves it and
                // writes another record.
                if (black == true)
                {
                    var adjacent = isDepth(locationInfo);
                    // When isDepth finds no neighbour it returns Free with a null location, and
                    // the null check stops the update.
                    if (adjacent.locationInfo != null && (adjacent.lock1 == LocationStatusEnum.Free.ObjToInt() || adjacent.lock1 == LocationStatusEnum.Locked.ObjToInt()))
                    {
                        int LocationStatus = adjacent.locationInfo.LocationStatus;
                        adjacent.locationInfo.LocationStatus = LocationStatusEnum.Locked.ObjToInt();
                        Repository.UpdateData(adjacent.locationInfo);
                        _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(adjacent.locationInfo, LocationStatus, changType, "", TaskNum);
                       
                    }
                }
                else
                {
                    // AssignLocationIn, Freeze and ToFreeze neighbours are left untouched in both
                    // branches.
                    var adjacent = isDepth(locationInfo);
                    if (adjacent.locationInfo != null && adjacent.lock1 == LocationStatusEnum.Free.ObjToInt())
                    {
                        int LocationStatus = adjacent.locationInfo.LocationStatus;
                        adjacent.locationInfo.LocationStatus = LocationStatusEnum.Locked.ObjToInt();
                        Repository.UpdateData(adjacent.locationInfo);
                        _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(adjacent.locationInfo, LocationStatus, changType, "", TaskNum);
                        
                    }
                }


            }
            catch (Exception)
            {

                // The catch only rethrows, so repository and record errors reach the caller
                // unchanged.
                throw;
            }

        }

        /// <summary>
        /// Sets the neighbour from isDepth to Free whatever its current status, and records the
        /// change.
        /// </summary>
        public void UpdateLocationFree(Dt_LocationInfo locationInfo, int TaskNum, int changType, bool black)
        {
            try
            {
                // Only a depth-2 location in one of the rows isDepth handles can have a neighbour
                // here; otherwise nothing is written.
                var adjacent = isDepth(locationInfo);
                if (adjacent.locationInfo != null)
                {
                    int LocationStatus = adjacent.locationInfo.LocationStatus;
                    // The old status is captured first so the record shows the transition.
                    adjacent.locationInfo.LocationStatus = LocationStatusEnum.Free.ObjToInt();
                    Repository.UpdateData(adjacent.locationInfo);
                    _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(adjacent.locationInfo, LocationStatus, changType, "", TaskNum);
                 
                }

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// For a depth-2 location, finds the neighbouring row in the same layer, column and
        /// roadway, and returns it with its status when that status is one of five known values.
        /// Every other case returns (null, Free).
        /// </summary>
        public (Dt_LocationInfo locationInfo, int? lock1) isDepth(Dt_LocationInfo locationInfo)
        {
            // Depth-1 and any other depth skip straight to the (null, Free) result.
            if (locationInfo.Depth == 2)
            {

                // Rows 1 and 5 look at the next row: a depth-2 location in row 5 checks row 6.
                if (locationInfo.Row == 1 || locationInfo.Row == 5)
                {
                    // A neighbour whose status is not one of the five listed values also ends in
                    // (null, Free).
                    var Location = Repository.QueryFirst(x => x.Row == locationInfo.Row + 1 && x.Layer == locationInfo.Layer && x.Column == locationInfo.Column && x.RoadwayNo == locationInfo.RoadwayNo);
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.AssignLocationIn.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.AssignLocationIn.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Free.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Free.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Locked.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Locked.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Freeze.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Freeze.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.ToFreeze.ObjToInt())
                    {  
                        return (Location, LocationStatusEnum.ToFreeze.ObjToInt());
                    }
                }
                else if (locationInfo.Row == 4 || locationInfo.Row == 8)
                {
                    // Rows 4 and 8 look at the previous row: row 4 checks row 3. Depth-2 locations
                    // in any other row fall through to (null, Free).
                    var Location = Repository.QueryFirst(x => x.Row == locationInfo.Row - 1 && x.Layer == locationInfo.Layer && x.Column == locationInfo.Column && x.RoadwayNo == locationInfo.RoadwayNo);
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.AssignLocationIn.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.AssignLocationIn.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Free.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Free.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Locked.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Locked.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.Freeze.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.Freeze.ObjToInt());
                    }
                    if (Location != null && Location.LocationStatus == LocationStatusEnum.ToFreeze.ObjToInt())
                    {
                        return (Location, LocationStatusEnum.ToFreeze.ObjToInt());
                    }

                }
            }
            // Callers treat a null location as "no neighbour to change", whatever the second value
            // is.
            return (null, LocationStatusEnum.Free.ObjToInt());
        }

        /// <summary>
        /// Marks a relocation pair. The first location always becomes Locked; the second becomes
        /// Freeze if it was ToFreeze, otherwise Locked. Both changes are recorded with their
        /// previous statuses.
        /// </summary>
        public void RelocationLock( Dt_LocationInfo locationInfo, Dt_LocationInfo locationInfos, int TaskNum)
        {
            int LocationStatus = locationInfo.LocationStatus;
            int LocationStatuss = locationInfos.LocationStatus;
            // Both previous statuses are read before any change, so each record shows the true
            // prior state.
            locationInfo.LocationStatus = LocationStatusEnum.Locked.ObjToInt();
            // A ToFreeze location moves to Freeze rather than Locked.
            if (locationInfos.LocationStatus == LocationStatusEnum.ToFreeze.ObjToInt())
            {
                locationInfos.LocationStatus = LocationStatusEnum.Freeze.ObjToInt();
            }
            else
            {
                locationInfos.LocationStatus = LocationStatusEnum.Locked.ObjToInt();
            }

            // Each save is a separate call; if the second fails, the first is already written.
            Repository.UpdateData(locationInfo);
            Repository.UpdateData(locationInfos);
            //添加货位状态修改记录
            _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(locationInfo, LocationStatus, StockChangeType.EmptyPallet.ObjToInt(), "", TaskNum);
            // Both records use the EmptyPallet change type whatever the reason for the relocation.
            _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(locationInfos, LocationStatuss, StockChangeType.EmptyPallet.ObjToInt(), "", TaskNum);
        }
        /// <summary>
        /// Sets the location to AssignLocationIn, saves it, and records the change with the old
        /// status under the EmptyPallet change type.
        /// </summary>
        public void RelocationFree(Dt_LocationInfo locations, int TaskNum)
        {
            int LocationStatus = locations.LocationStatus;
            // The status is overwritten without checking the current value.
            locations.LocationStatus = LocationStatusEnum.AssignLocationIn.ObjToInt();
            Repository.UpdateData(locations);
            //添加货位状态修改记录
            _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(locations, LocationStatus, StockChangeType.EmptyPallet.ObjToInt(), "", TaskNum);
        }
        #endregion
        #region 内部类/对象
        /// <summary>
        /// One reservation made by GetLocation or GetLocation2: the location code and when it was
        /// handed out, which drives the five-minute expiry.
        /// </summary>
        public class LocationCache
        {
            public string LocationCode { get; set; }

            public DateTime DateTime { get; set; }
        }
        /// <summary>
        /// Static, so the reservation lock is shared by every instance of this service in the
        /// process.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// Static and public, so reservations outlive any single service instance. GetLocation and
        /// GetLocation2 read and change it only while holding _locker.
        /// </summary>
        public static List<LocationCache> locationCaches = new List<LocationCache>();
        #endregion
    }
}
