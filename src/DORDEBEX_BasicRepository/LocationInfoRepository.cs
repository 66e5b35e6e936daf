/*
 * Location repository that adds a query pairing each depth-1 location with a depth-2 neighbour in
 * the same roadway, column and layer.
 */
using System.Collections.Generic;
using System.Linq;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO.Basic;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicRepository
{
    public class LocationInfoRepository : RepositoryBase<Dt_LocationInfo>, ILocationInfoRepository
    {
        public LocationInfoRepository(WCSDbContext context) : base(context)
        {
        }

        public List<LocationGroupDTO> GetLocationGroups(string roadwayNo, LocationStatusEnum statusA, LocationStatusEnum statusB)
        {
            // Statuses are stored as ints, so the enums are converted before the query.
            int locationStatusA = statusA.ObjToInt();
            int locationStatusB = statusB.ObjToInt();
            // A at row 2 pairs with B at row 1 or row 3, so one A can yield two groups. Results
            // are ordered by A's layer, then column, then row, and read without tracking.
            return (from a in Entities
                    join b in Entities on new { a.RoadwayNo, a.Column, a.Layer } equals new { b.RoadwayNo, b.Column, b.Layer }
                    where a.RoadwayNo == roadwayNo && a.Depth == 1 && b.Depth == 2 && (b.Row == a.Row + 1 || b.Row == a.Row - 1)
                        && a.LocationStatus == locationStatusA && b.LocationStatus == locationStatusB
                    orderby a.Layer, a.Column, a.Row
                    select new LocationGroupDTO { IdA = a.Id, IdB = b.Id, EnableStatusA = a.EnableStatus, EnableStatusB = b.EnableStatus }).ToList();
        }
    }
}
