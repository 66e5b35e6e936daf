/*
 * Bundles the roadway and area repositories for consumers that need both.
 */
namespace DORDEBEX_IBasicRepository
{
    public interface IBasicRepository
    {
        IRoadwayInfoRepository RoadwayInfoRepository { get; }

        IAreaInfoRepository AreaInfoRepository { get; }
    }
}
