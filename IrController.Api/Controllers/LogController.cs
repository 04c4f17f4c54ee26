/*
 * Offers one read-only action, api/Log/GetLogs, returning whatever list ILogRepository.GetLogs
 * produces, with no filtering or paging here.
 */
using IrController.Model;
using IrController.Repository;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace IrController.Api.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class LogController : ControllerBase
    {
        private readonly ILogRepository _logRepository;

        public LogController(ILogRepository logRepository)
        {
            _logRepository = logRepository;
        }

        [HttpGet]
        public List<LogModel> GetLogs() => _logRepository.GetLogs();
    }
}
