/*
 * Builds the context for EF Core design-time tools such as migrations. It picks SQLite when the
 * IRCONTROLLER_SQLITE environment variable holds a connection string, and otherwise uses SQL
 * Server with the built-in default.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace IrController.DbModel.Db
{
    public class IrControllerContextFactory : IDesignTimeDbContextFactory<IrControllerContext>
    {
        private static string DefaultConnectionString { get; set; } = "Data Source=db-host.example\\LOCALDB;Initial Catalog=IrController3;Integrated Security=True";
        /// <summary>
        /// The args array is not read.
        /// </summary>
        public IrControllerContext CreateDbContext(string[] args)
        {
            var optionsBuilder = new DbContextOptionsBuilder<IrControllerContext>();
            var sqlite = System.Environment.GetEnvironmentVariable("IRCONTROLLER_SQLITE");
            // An unset variable and an empty one both fall back to SQL Server.
            if (string.IsNullOrEmpty(sqlite))
                optionsBuilder.UseSqlServer(DefaultConnectionString);
            else
                optionsBuilder.UseSqlite(sqlite);
            return new IrControllerContext(optionsBuilder.Options);
        }
    }
}
