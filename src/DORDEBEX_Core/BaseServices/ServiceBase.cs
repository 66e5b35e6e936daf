/*
 * Generic CRUD service that turns repository row counts into WebResponseContent results. A
 * positive count is OK and zero is an error. Exceptions become an error that carries the inner
 * message when there is one.
 */
using System;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Helper;

namespace DORDEBEX_Core.BaseServices
{
    public class ServiceBase<TEntity, TRepository> : IService<TEntity> where TEntity : class, new() where TRepository : IRepository<TEntity>
    {
        protected TRepository BaseDal { get; }

        public ServiceBase(TRepository BaseDal)
        {
            this.BaseDal = BaseDal;
        }

        public virtual WebResponseContent AddData(SaveModel saveModel)
        {
            // The dictionary is converted before Execute, so a conversion failure here is thrown
            // to the caller rather than returned as an error.
            return AddData(saveModel.MainData.DicToModel<TEntity>());
        }

        public virtual WebResponseContent AddData(TEntity entity)
        {
            return Execute(() => BaseDal.AddData(entity));
        }

        public virtual WebResponseContent UpdateData(SaveModel saveModel)
        {
            return Execute(() => BaseDal.UpdateData(saveModel.MainData.DicToModel<TEntity>()));
        }

        public virtual WebResponseContent DeleteData(object[] keys)
        {
            return Execute(() => BaseDal.DeleteDataByIds(keys));
        }

        private static WebResponseContent Execute(Func<int> action)
        {
            try
            {
                return action() > 0 ? WebResponseContent.Instance.OK() : WebResponseContent.Instance.Error("未找到数据");
            }
            catch (Exception ex)
            {
                // The inner exception's message is used when present, because EF wraps database
                // errors in an outer update exception.
                return WebResponseContent.Instance.Error(ex.InnerException?.Message ?? ex.Message);
            }
        }
    }
}
