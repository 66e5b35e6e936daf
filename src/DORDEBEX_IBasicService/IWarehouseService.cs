/*
 * Warehouse service contract that exposes its repository and adds enable and disable operations,
 * each for one key or an array of keys, reported as WebResponseContent.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface IWarehouseService : IService<Dt_Warehouse>
    {
        IWarehouseRepository Repository { get; }

        WebResponseContent WarehouseEnableStatus(int[] keys);

        WebResponseContent WarehouseDisableStatus(int[] keys);

        WebResponseContent WarehouseEnableStatus(int key);

        WebResponseContent WarehouseDisableStatus(int key);
    }
}
