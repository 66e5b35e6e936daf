/*
 * Manages roadway records on top of ServiceBase and adds bulk and single switches of their enable
 * status. The switch methods load rows whose Id is in the keys, set EnableStatus to the integer of
 * the chosen EnableEnum value, and write the list back in one UpdateData call; the single-key
 * overloads wrap their key in a one-element array.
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
    public class RoadwayInfoService : ServiceBase<Dt_RoadwayInfo, IRoadwayInfoRepository>, IRoadwayInfoService
    {
        public RoadwayInfoService(IRoadwayInfoRepository BaseDal) : base(BaseDal)
        {
        }

        public IRoadwayInfoRepository Repository => BaseDal;



        public override WebResponseContent AddData(SaveModel saveModel)
        {
            // MainData is turned from its dictionary form into a typed entity, and the entity
            // overload of base.AddData is used, unlike UpdateData, which passes the SaveModel on.
            var data = saveModel.MainData.DicToModel<Dt_RoadwayInfo>();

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

        public WebResponseContent RoadwayEnableStatus(int[] keys)
        {
            // Unmatched ids are skipped; an empty or fully unmatched key array still reaches
            // UpdateData and still returns OK, so the result does not show how many rows changed.
            var data = Repository.QueryData(x => keys.Contains(x.Id));
            data.ForEach(x =>
            {
                x.EnableStatus = EnableEnum.Enable.ObjToInt();
            });
            Repository.UpdateData(data);
            return WebResponseContent.Instance.OK();
        }

        public WebResponseContent RoadwayDisableStatus(int[] keys)
        {
            // Same path as enabling, differing only in the value written.
            var data = Repository.QueryData(x => keys.Contains(x.Id));
            data.ForEach(x =>
            {
                x.EnableStatus = EnableEnum.Disable.ObjToInt();
            });
            Repository.UpdateData(data);
            return WebResponseContent.Instance.OK();
        }

        public WebResponseContent RoadwayEnableStatus(int key)
        {
            return RoadwayEnableStatus(new int[] {key});
        }
        public WebResponseContent RoadwayDisableStatus(int key)
        {
            return RoadwayDisableStatus(new int[] {key});
        }

    }
}
