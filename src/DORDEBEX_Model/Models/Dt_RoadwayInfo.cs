/*
 * Roadway row; InSCStationCode ties a station code to the roadway, which is how Program finds the
 * roadway for 1001.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_RoadwayInfo
    {
        public int Id { get; set; }

        public string RoadwayNo { get; set; }

        public string InSCStationCode { get; set; }

        public int AreaId { get; set; }

        public int EnableStatus { get; set; }
    }
}
