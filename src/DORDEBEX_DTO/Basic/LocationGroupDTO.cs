/*
 * Ids and enable statuses of a depth-1 location A and its paired depth-2 location B.
 */
namespace DORDEBEX_DTO.Basic
{
    public class LocationGroupDTO
    {
        public int IdA { get; set; }

        public int IdB { get; set; }

        public int EnableStatusA { get; set; }

        public int EnableStatusB { get; set; }
    }
}
