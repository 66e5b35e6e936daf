/*
 * Builds a full service graph over one SQLite context, then runs a scripted warehouse scenario
 * against it and prints each step. Main deletes the database before CreateBasicService recreates
 * the tables, and every repository that CreateBasicService builds shares that single context. Main
 * adds a warehouse and a roadway from dictionaries and initializes locations for that roadway. It
 * then requests inbound locations from station 1001 and locks one. Finally it disables the roadway
 * and requests a location again.
 */
using System;
using System.Collections.Generic;
using DORDEBEX_BasicRepository;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO.Basic;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_RecordService;
using VelsaVo;

namespace JalnoLin_WCS.Example
{
    public static class Program
    {
        /// <summary>
        /// 建表，创建仓储、记录服务、七个基础服务与 BasicService
        /// </summary>
        public static BasicService CreateBasicService(WCSDbContext context)
        {
            // Creates the tables from the context's model when the database is missing; Main
            // deletes it first, so each run starts from empty tables.
            context.Database.EnsureCreated();
            // The roadway and area repositories are built once and shared by their own services
            // and by BasicRepository.
            var roadwayInfoRepository = new RoadwayInfoRepository(context);
            var areaInfoRepository = new AreaInfoRepository(context);
            var recordService = new RecordService(new LocationStatusChangeRecordService(new RepositoryBase<Dt_LocationStatusChangeRecord>(context)));
            return new BasicService(
                new AreaInfoService(areaInfoRepository),
                new LocationInfoService(new LocationInfoRepository(context), new BasicRepository(roadwayInfoRepository, areaInfoRepository), recordService),
                new MaterielInfoService(new MaterielInfoRepository(context)),
                new RoadwayInfoService(roadwayInfoRepository),
                new WarehouseService(new WarehouseRepository(context)),
                new AreaRouterService(new RepositoryBase<Dt_AreaRouter>(context)),
                new CachePointService(new RepositoryBase<Dt_CachePoint>(context)));
        }

        public static void Main(string[] args)
        {
            // The first argument, when given, is the SQLite file path; otherwise JalnoLin_WCS.db
            // in the working directory is used.
            string path = args.Length > 0 ? args[0] : "JalnoLin_WCS.db";
            using var context = new WCSDbContext($"Data Source={path}");
            context.Database.EnsureDeleted();
            IBasicService basicService = CreateBasicService(context);
            Console.WriteLine($"数据库: {path}");

            // Values are strings that DicToModel converts, so "1" becomes the int 1 for
            // WarehouseStatus; WarehouseId is left at 0 for the database to generate.
            Print("新增仓库", basicService.WarehouseService.AddData(new SaveModel { MainData = new Dictionary<string, object> { { "WarehouseStatus", "1" } } }));
            // InSCStationCode 1001 is the station later passed to AssignLocation and used to find
            // this roadway again.
            Print("新增巷道", basicService.RoadwayInfoService.AddData(new SaveModel { MainData = new Dictionary<string, object> { { "RoadwayNo", "1" }, { "InSCStationCode", "1001" }, { "EnableStatus", "1" } } }));
            Print("初始化货位", basicService.LocationInfoService.InitializationLocation(new InitializationLocationDTO { Roadway = "1", MaxRow = 4, MaxColumn = 2, MaxLayer = 2, FirstDepthRows = new List<int> { 2, 3 } }));

            Dt_LocationInfo location = basicService.LocationInfoService.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt());
            Console.WriteLine($"站台 1001 分配入库货位: {location.LocationCode} 深度 {location.Depth} 状态 {(LocationStatusEnum)location.LocationStatus}");

            // The new status is set on the entity and persisted through the repository before
            // UpdateLocationLock is called with the same object.
            location.LocationStatus = LocationStatusEnum.Locked.ObjToInt();
            basicService.LocationInfoService.Repository.UpdateData(location);
            basicService.LocationInfoService.UpdateLocationLock(location, 1, StockChangeType.EmptyPallet.ObjToInt(), true);
            // The location is read again by code, so the printed status is the stored row rather
            // than the local object.
            location = basicService.LocationInfoService.GetLocationplatform(location.LocationCode);
            Dt_LocationInfo front = basicService.LocationInfoService.AdjacentDepthLocation(location.LocationCode);
            Console.WriteLine($"锁定货位: {location.LocationCode} 状态 {(LocationStatusEnum)location.LocationStatus}; 外侧货位 {front.LocationCode} 状态 {(LocationStatusEnum)front.LocationStatus}");

            location = basicService.LocationInfoService.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt());
            Console.WriteLine($"站台 1001 再次分配入库货位: {location.LocationCode} 深度 {location.Depth}");

            // Finds the roadway added above by its station code to obtain its generated Id.
            Dt_RoadwayInfo roadway = basicService.RoadwayInfoService.Repository.QueryFirst(x => x.InSCStationCode == "1001");
            Print("禁用巷道", basicService.RoadwayInfoService.RoadwayDisableStatus(roadway.Id));
            // After disabling, the result may be null; the null-conditional prints 无 in that case.
            location = basicService.LocationInfoService.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt());
            Console.WriteLine($"巷道禁用后分配入库货位: {location?.LocationCode ?? "无"}");
        }

        /// <summary>
        /// Message is empty on success, because OK sets only Status.
        /// </summary>
        private static void Print(string step, WebResponseContent content)
        {
            Console.WriteLine($"{step}: Status={content.Status} Message={content.Message}");
        }
    }
}
