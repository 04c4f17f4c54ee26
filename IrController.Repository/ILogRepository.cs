/*
 * Contract for writing one log text and reading stored logs back.
 */
using IrController.Model;
using System.Collections.Generic;
namespace IrController.Repository
{
    public interface ILogRepository
    {
        void AddLog(string error);
        List<LogModel> GetLogs();
    }
}
