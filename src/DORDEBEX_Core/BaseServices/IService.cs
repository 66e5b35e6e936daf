/*
 * Service contract: add and update from a SaveModel dictionary, and delete by an array of keys.
 */
namespace DORDEBEX_Core.BaseServices
{
    public interface IService<TEntity> where TEntity : class
    {
        WebResponseContent AddData(SaveModel saveModel);

        WebResponseContent UpdateData(SaveModel saveModel);

        WebResponseContent DeleteData(object[] keys);
    }
}
