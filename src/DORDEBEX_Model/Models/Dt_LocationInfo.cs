/*
 * Storage location row, placed within a roadway by row, column, layer and depth.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_LocationInfo
    {
        public int Id { get; set; }

        public int WarehouseId { get; set; }

        public int AreaId { get; set; }

        public string RoadwayNo { get; set; }

        public string LocationCode { get; set; }

        public string LocationName { get; set; }

        public int Row { get; set; }

        public int Column { get; set; }

        public int Layer { get; set; }

        /// <summary>
        /// GetLocationGroups pairs depth 1 with depth 2 in an adjacent row.
        /// </summary>
        public int Depth { get; set; }

        public int LocationType { get; set; }

        /// <summary>
        /// Holds a LocationStatusEnum value as its int.
        /// </summary>
        public int LocationStatus { get; set; }

        public int EnableStatus { get; set; }
    }
}
