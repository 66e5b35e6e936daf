/*
 * Materiel row: an Id key and the code used for lookups.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_MaterielInfo
    {
        public int Id { get; set; }

        public string MaterielCode { get; set; }
    }
}
