/*
 * Repository contract for one entity type: first-match and list queries by predicate, an ordered
 * first-match that takes property names with SqlSugar's OrderByType, and add, update and delete
 * methods that return counts of rows written.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    public interface IRepository<TEntity> where TEntity : class
    {
        TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression);

        TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression, Dictionary<string, OrderByType> orderBy);

        List<TEntity> QueryData(Expression<Func<TEntity, bool>> whereExpression);

        int AddData(TEntity entity);

        int AddData(List<TEntity> entities);

        int UpdateData(TEntity entity);

        int UpdateData(List<TEntity> entities);

        int DeleteDataByIds(object[] ids);
    }
}
