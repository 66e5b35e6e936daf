/*
 * One logged status change of a location; BeforeStatus and AfterStatus hold LocationStatus values,
 * alongside the change type, order number and task number.
 */
namespace DORDEBEX_Model.Models
{
    public class Dt_LocationStatusChangeRecord
    {
        public int Id { get; set; }

        public int LocationId { get; set; }

        public string LocationCode { get; set; }

        public int BeforeStatus { get; set; }

        public int AfterStatus { get; set; }

        public int ChangeType { get; set; }

        public string OrderNo { get; set; }

        public int TaskNum { get; set; }
    }
}
