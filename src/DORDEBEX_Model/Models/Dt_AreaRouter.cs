/*
 * Area router row that holds only its Id key.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_AreaRouter
    {
        public int Id { get; set; }
    }
}
