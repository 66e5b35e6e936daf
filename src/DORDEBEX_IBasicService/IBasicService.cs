/*
 * Facade that exposes the seven basic services as properties, so callers such as Program reach
 * each one through a single object.
 */
namespace DORDEBEX_IBasicService
{
    public interface IBasicService
    {
        IAreaInfoService AreaInfoService { get; }

        ILocationInfoService LocationInfoService { get; }

        IMaterielInfoService MaterielInfoService { get; }

        IRoadwayInfoService RoadwayInfoService { get; }

        IWarehouseService WarehouseService { get; }

        IAreaRouterService AreaRouterService { get; }

        ICachePointService CachePointService { get; }
    }
}
