/*
 * Data access for Dt_Warehouse: RepositoryBase over the given WCSDbContext, exposed as
 * IWarehouseRepository, adding no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicRepository
{
    public class WarehouseRepository : RepositoryBase<Dt_Warehouse>, IWarehouseRepository
    {
        public WarehouseRepository(WCSDbContext context) : base(context)
        {
        }
    }
}
