/*
 * Warehouse row; [Key] marks WarehouseId as the key, since the class has no Id property.
 */
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Model.Models
{
    public class Dt_Warehouse
    {
        [Key]
        public int WarehouseId { get; set; }

        public int WarehouseStatus { get; set; }
    }
}
