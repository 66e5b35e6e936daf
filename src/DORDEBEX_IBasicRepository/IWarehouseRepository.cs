/*
 * Named repository contract for warehouse rows that adds no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface IWarehouseRepository : IRepository<Dt_Warehouse>
    {
    }
}
