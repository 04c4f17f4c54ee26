/*
 * Stores log texts with a local timestamp and reads back at most the last 100, each method using
 * its own context from the factory.
 */
using IrController.DbModel.Db.Model;
using IrController.Model;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using System;
using System.Collections.Generic;
using System.Linq;
namespace IrController.Repository
{
    [LoadRepository]
    public class LogRepository : ILogRepository
    {
        private readonly IIrControllerContextFactory _dbContextFactory;
        /// <summary>
        /// Cap on entries returned by GetLogs; AddLog removes no old rows.
        /// </summary>
        private const int MAX_LOG = 100;
        public LogRepository(IIrControllerContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        /// <summary>
        /// A failed save is swallowed, so a logging failure is not reported to the caller.
        /// </summary>
        public void AddLog(string error)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                try
                {
                    context.Logs.Add(new Log() { Text = error, CreatedDateTime = DateTime.Now });
                    context.SaveChanges();
                }
                catch (Exception)
                {
                }
            }
        }
        public List<LogModel> GetLogs()
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                // Every row is loaded before TakeLast keeps the final 100; with no OrderBy,
                // "final" follows the order the database returns.
                return context.Logs.Select(x => new LogModel()
                {
                    Text = x.Text,
                    Created = x.CreatedDateTime,
                }).ToList().TakeLast(MAX_LOG).ToList();
            }
        }
    }
}
