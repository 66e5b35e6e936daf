/*
 * Area row: an Id key by convention and an integer AreaStatus.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_AreaInfo
    {
        public int Id { get; set; }

        public int AreaStatus { get; set; }
    }
}
