/*
 * Looks up materiel records by code on top of ServiceBase; add, update and delete pass straight to
 * the base class unchanged.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Core;
using System.Collections.Generic;

namespace VelsaVo
{
    public class MaterielInfoService : ServiceBase<Dt_MaterielInfo, IMaterielInfoRepository>, IMaterielInfoService
    {
        public MaterielInfoService(IMaterielInfoRepository BaseDal) : base(BaseDal)
        {
        }

        public IMaterielInfoRepository Repository => BaseDal;

        public override WebResponseContent AddData(SaveModel saveModel)
        {
            return base.AddData(saveModel);
        }

        public override WebResponseContent UpdateData(SaveModel saveModel)
        {
            return base.UpdateData(saveModel);
        }

        public override WebResponseContent DeleteData(object[] keys)
        {
            return base.DeleteData(keys);
        }
        /// <summary>
        /// 验证物料是否存在
        /// </summary>
        public bool ExsitMateriel(string materielCode)
        {
            // The existence check is a null test on the first row whose code matches.
            return Repository.QueryFirst(x=>x.MaterielCode == materielCode)!=null;
        }

        public bool ExsitMateriels(List<string> materielCodes)
        {
            // True if any one code exists, not only when all do: for ["A","B"] with only "A"
            // stored, the result is true.
            return Repository.QueryFirst(x => materielCodes.Contains(x.MaterielCode)) != null;
        }

        public Dt_MaterielInfo GetMaterielInfo( string materielCode)
        {
            // Callers should expect null for an unknown code, which ExsitMateriel relies on.
            return Repository.QueryFirst(x =>  x.MaterielCode == materielCode);
        }

        public List<Dt_MaterielInfo> GetMaterielInfos(List<string> materielCodes)
        {
            // Unknown codes are simply absent, so the list can be shorter than the input and
            // follows no input order.
            return Repository.QueryData(x => materielCodes.Contains(x.MaterielCode));
        }
    }
}
