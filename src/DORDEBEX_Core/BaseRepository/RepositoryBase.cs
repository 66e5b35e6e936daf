/*
 * Generic entity access over an EF Core context in which each call stands alone. Reads use
 * no-tracking queries, and every save clears the change tracker afterwards, whether it succeeds or
 * fails. The single-entity add and update forms go through the list forms, and each write ends in
 * Save, which returns the number of rows written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    /// <summary>
    /// 每次调用独立执行：查询不跟踪，保存后清空跟踪
    /// </summary>
    public class RepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class
    {
        protected WCSDbContext Context { get; }

        public RepositoryBase(WCSDbContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Results are detached, so editing them changes nothing until they are passed to
        /// UpdateData.
        /// </summary>
        protected IQueryable<TEntity> Entities => Context.Set<TEntity>().AsNoTracking();

        public TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression)
        {
            return Entities.FirstOrDefault(whereExpression);
        }

        public TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression, Dictionary<string, OrderByType> orderBy)
        {
            IQueryable<TEntity> query = Entities.Where(whereExpression);
            IOrderedQueryable<TEntity> ordered = null;
            // The first pair starts the ordering and later pairs refine it, so {Layer: Asc,
            // Column: Desc} becomes OrderBy(Layer).ThenByDescending(Column). An empty dictionary
            // leaves the query unordered.
            foreach (var item in orderBy)
            {
                // Properties are named by string through EF.Property, so a name that is not a
                // mapped property fails when the query runs.
                Expression<Func<TEntity, object>> key = x => EF.Property<object>(x, item.Key);
                if (item.Value == OrderByType.Desc)
                    ordered = ordered == null ? query.OrderByDescending(key) : ordered.ThenByDescending(key);
                else
                    ordered = ordered == null ? query.OrderBy(key) : ordered.ThenBy(key);
            }
            return (ordered ?? query).FirstOrDefault();
        }

        public List<TEntity> QueryData(Expression<Func<TEntity, bool>> whereExpression)
        {
            return Entities.Where(whereExpression).ToList();
        }

        public int AddData(TEntity entity)
        {
            return AddData(new List<TEntity> { entity });
        }

        public int AddData(List<TEntity> entities)
        {
            Context.AddRange(entities);
            return Save();
        }

        public int UpdateData(TEntity entity)
        {
            return UpdateData(new List<TEntity> { entity });
        }

        public int UpdateData(List<TEntity> entities)
        {
            // Setting Modified attaches a detached entity and marks every property as changed, so
            // all columns are overwritten from the object.
            entities.ForEach(x => Context.Entry(x).State = EntityState.Modified);
            return Save();
        }

        public int DeleteDataByIds(object[] ids)
        {
            // Only the first primary key property is read. Each id is converted through its string
            // form, so "5" or 5 both become the int 5.
            var keyType = Context.Model.FindEntityType(typeof(TEntity)).FindPrimaryKey().Properties[0].ClrType;
            foreach (var id in ids)
            {
                var entity = Context.Set<TEntity>().Find(Convert.ChangeType(id.ToString(), keyType));
                // Ids with no row are skipped; if none match, Save returns 0.
                if (entity != null)
                    Context.Remove(entity);
            }
            return Save();
        }

        private int Save()
        {
            try
            {
                return Context.SaveChanges();
            }
            finally
            {
                // Clearing in finally keeps a failed batch from staying pending and being saved
                // again by the next call on the same context.
                Context.ChangeTracker.Clear();
            }
        }
    }
}
