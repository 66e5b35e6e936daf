/*
 * Materiel service contract: it exposes its repository and checks whether materiel records exist,
 * or fetches them, by a single code or by a list of codes.
 */
using System.Collections.Generic;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface IMaterielInfoService : IService<Dt_MaterielInfo>
    {
        IMaterielInfoRepository Repository { get; }

        bool ExsitMateriel(string materielCode);

        bool ExsitMateriels(List<string> materielCodes);

        Dt_MaterielInfo GetMaterielInfo(string materielCode);

        List<Dt_MaterielInfo> GetMaterielInfos(List<string> materielCodes);
    }
}
