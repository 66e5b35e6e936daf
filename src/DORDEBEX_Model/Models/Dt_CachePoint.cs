/*
 * Cache point row that holds only its Id key.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_CachePoint
    {
        public int Id { get; set; }
    }
}
