/*
 * Manages warehouse records on top of ServiceBase and adds bulk and single switches of their
 * status. Rows are matched by WarehouseId, not Id, and WarehouseStatus receives the integer of
 * EnableEnum.Enable or Disable before the whole list is written back in one UpdateData call; the
 * single-key overloads reuse this path through a one-element array.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Core;
using DORDEBEX_Core.Helper;
using DORDEBEX_Core.Enums;
using System.Linq;

namespace VelsaVo
{
    public class WarehouseService : ServiceBase<Dt_Warehouse, IWarehouseRepository>, IWarehouseService
    {
        public WarehouseService(IWarehouseRepository BaseDal) : base(BaseDal)
        {
        }

        public IWarehouseRepository Repository => BaseDal;

        public override WebResponseContent AddData(SaveModel saveModel)
        {
            // The dictionary in MainData becomes a typed Dt_Warehouse before the entity overload
            // of base.AddData is called; update and delete keep the SaveModel and key forms.
            var data = saveModel.MainData.DicToModel<Dt_Warehouse>();

            return base.AddData(data);
        }

        public override WebResponseContent UpdateData(SaveModel saveModel)
        {
            return base.UpdateData(saveModel);
        }

        public override WebResponseContent DeleteData(object[] keys)
        {
            return base.DeleteData(keys);
        }

        public WebResponseContent WarehouseEnableStatus(int[] keys)
        {
            // Keys with no warehouse are skipped; even when none match, UpdateData runs with the
            // empty result and OK is returned, so success does not mean any row changed.
            var data = Repository.QueryData(x => keys.Contains(x.WarehouseId));
            data.ForEach(x =>
            {
                x.WarehouseStatus = EnableEnum.Enable.ObjToInt();
            });
            Repository.UpdateData(data);
            return WebResponseContent.Instance.OK();
        }

        public WebResponseContent WarehouseDisableStatus(int[] keys)
        {
            // Mirrors the enable path, writing Disable instead.
            var data = Repository.QueryData(x => keys.Contains(x.WarehouseId));
            data.ForEach(x =>
            {
                x.WarehouseStatus = EnableEnum.Disable.ObjToInt();
            });
            Repository.UpdateData(data);
            return WebResponseContent.Instance.OK();
        }

        public WebResponseContent WarehouseEnableStatus(int key)
        {
            return WarehouseEnableStatus(new int[] { key });
        }
        public WebResponseContent WarehouseDisableStatus(int key)
        {
            return WarehouseDisableStatus(new int[] { key });
        }
    }
}
