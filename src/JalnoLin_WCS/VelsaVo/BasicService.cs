/*
 * Bundles seven basic-data services behind one IBasicService object, so a caller can take a single
 * dependency and reach the area, location, materiel, roadway, warehouse, area-router and
 * cache-point services through it. The constructor gets each service and stores it in a get-only
 * property, so the set is fixed once the object is built.
 */
using DORDEBEX_IBasicService;
using DORDEBEX_IBasicRepository;

namespace VelsaVo
{
    public class BasicService : IBasicService
    {
        public IAreaInfoService AreaInfoService { get; }
        public ILocationInfoService LocationInfoService { get; }
        public IMaterielInfoService MaterielInfoService { get; }
        public IRoadwayInfoService RoadwayInfoService { get; }
        public IWarehouseService WarehouseService { get; }
        public IAreaRouterService AreaRouterService { get; }
        public ICachePointService CachePointService { get; }

        /// <summary>
        /// Each argument is stored as given; nothing here checks it or creates a default.
        /// </summary>
        public BasicService(IAreaInfoService areaInfoService, ILocationInfoService locationInfoService, IMaterielInfoService materielInfoService, IRoadwayInfoService roadwayInfoService, IWarehouseService warehouseService,
            IAreaRouterService areaRouterService,
            ICachePointService cachePointService)
        {
            AreaInfoService = areaInfoService;
            LocationInfoService = locationInfoService;
            MaterielInfoService = materielInfoService;
            RoadwayInfoService = roadwayInfoService;
            WarehouseService = warehouseService;
            AreaRouterService = areaRouterService;
            CachePointService = cachePointService;
        }
    }
}
