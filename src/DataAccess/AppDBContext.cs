using MauiAppSqlite.Models;
using MauiAppSqlite.Utilities;
using Microsoft.EntityFrameworkCore;

namespace MauiAppSqlite.DataAccess
{
    /// <summary>
    /// The journal's SQLite database, in the file that PathDB gives for MauiAppSqlite.db.
    /// </summary>
    public class AppDBContext : DbContext
    {
        public DbSet<Site> Sites => Set<Site>();
        public DbSet<Sample> Samples => Set<Sample>();

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite($"Filename={PathDB.GetPathDB("MauiAppSqlite.db")}");
        }
    }
}
