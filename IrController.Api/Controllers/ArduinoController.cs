/*
 * Exposes Arduino records over HTTP at routes of the form api/Arduino/{action}. Each action passes
 * its argument straight to the injected IArduinoRepository and returns that repository's result
 * unchanged.
 */
using IrController.Model;
using IrController.Repository;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace IrController.Api.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class ArduinoController : ControllerBase
    {
        /// <summary>
        /// Supplied through the interface registrations made in Program; the controller keeps no
        /// other state.
        /// </summary>
        private readonly IArduinoRepository _arduinoRepository;

        public ArduinoController(IArduinoRepository arduinoRepository)
        {
            _arduinoRepository = arduinoRepository;
        }

        [HttpGet]
        public ArduinoModel GetArduino(int id) => _arduinoRepository.GetArduino(id);

        [HttpGet]
        public List<ArduinoModel> GetArduinos() => _arduinoRepository.GetArduinos();

        [HttpGet]
        public List<ArduinoSimple> GetSimpleArduinos() => _arduinoRepository.GetSimpleArduinos();

        [HttpPost]
        public bool ManageArduino(ArduinoModel arduino) => _arduinoRepository.ManageArduino(arduino);

        [HttpDelete]
        public string RemoveArduino(int id) => _arduinoRepository.RemoveArduino(id);
    }
}
