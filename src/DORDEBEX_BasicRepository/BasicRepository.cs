/*
 * Holds the roadway and area repositories so they can be passed together, as Program does when it
 * builds the location service; both references are fixed at construction.
 */
using DORDEBEX_IBasicRepository;

namespace DORDEBEX_BasicRepository
{
    public class BasicRepository : IBasicRepository
    {
        public IRoadwayInfoRepository RoadwayInfoRepository { get; }

        public IAreaInfoRepository AreaInfoRepository { get; }

        public BasicRepository(IRoadwayInfoRepository roadwayInfoRepository, IAreaInfoRepository areaInfoRepository)
        {
            RoadwayInfoRepository = roadwayInfoRepository;
            AreaInfoRepository = areaInfoRepository;
        }
    }
}
