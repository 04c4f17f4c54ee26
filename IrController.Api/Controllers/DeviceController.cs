/*
 * Serves device records and templates under api/Device/{action}, forwarding each call to
 * IDeviceRepository and returning its result unchanged.
 */
using IrController.Model;
using IrController.Repository;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace IrController.Api.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class DeviceController : ControllerBase
    {
        private readonly IDeviceRepository _deviceRepository;

        public DeviceController(IDeviceRepository deviceRepository)
        {
            _deviceRepository = deviceRepository;
        }

        [HttpGet]
        public DeviceModel GetDevice(int id) => _deviceRepository.GetDevice(id);

        [HttpGet]
        public List<DeviceModel> GetDevices() => _deviceRepository.GetDevices();

        [HttpGet]
        public List<DeviceTemplateModel> GetDeviceTemplates() => _deviceRepository.GetDeviceTemplates();

        [HttpGet]
        public JsonReponse GetHttpRgbPushAccessory(string apiUrl, int id) => _deviceRepository.GetHttpRgbPushAccessory(apiUrl, id);

        [HttpPost]
        public bool ManageDevice(DeviceModel device) => _deviceRepository.ManageDevice(device);

        [HttpDelete]
        public string RemoveDevice(int id) => _deviceRepository.RemoveDevice(id);
    }
}
