/*
 * EF Core context bound to SQLite through the connection string passed in, such as "Data
 * Source=JalnoLin_WCS.db" from Program.
 */
using System.Linq;
using DORDEBEX_Model.Models;
using Microsoft.EntityFrameworkCore;

namespace DORDEBEX_Core.BaseRepository
{
    /// <summary>
    /// SQLite 数据库，表由 DORDEBEX_Model.Models 中的实体生成
    /// </summary>
    public class WCSDbContext : DbContext
    {
        private readonly string _connectionString;

        public WCSDbContext(string connectionString)
        {
            _connectionString = connectionString;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(_connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each type in the context's assembly whose namespace matches Dt_LocationInfo's
            // becomes an entity. Keys follow the Id convention or [Key], as on Dt_Warehouse.
            foreach (var type in GetType().Assembly.GetTypes().Where(x => x.Namespace == typeof(Dt_LocationInfo).Namespace))
            {
                modelBuilder.Entity(type);
            }
        }
    }
}
