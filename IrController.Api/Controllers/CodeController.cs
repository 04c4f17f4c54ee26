/*
 * Maps actions under api/Code/{action} onto ICodeRepository: reading, writing and sending codes, a
 * separate set of missing codes, and status, switch, brightness and color calls. All but
 * SendCommand and GetStatus return the repository result as is.
 */
using IrController.Model;
using IrController.Repository;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace IrController.Api.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class CodeController : ControllerBase
    {
        private readonly ICodeRepository _codeRepository;

        public CodeController(ICodeRepository codeRepository)
        {
            _codeRepository = codeRepository;
        }

        [HttpGet]
        public bool GetNewCode(string irProtocol, string sAddress, string irCommand) => _codeRepository.GetNewCode(irProtocol, sAddress, irCommand);

        [HttpGet]
        public bool WriteCommand(string com, string add, string irp) => _codeRepository.WriteCommand(com, add, irp);

        /// <summary>
        /// A request without codeId binds it as null and yields false without touching the
        /// repository; only a present value is passed on.
        /// </summary>
        [HttpGet]
        public bool SendCommand(int? codeId) => codeId != null && _codeRepository.SendCommand(codeId.Value);

        [HttpGet]
        public List<CodeModel> GetCoddesByDevice(int deviceId) => _codeRepository.GetCoddesByDevice(deviceId);

        [HttpGet]
        public List<CodeModel> GetAllCodes() => _codeRepository.GetAllCodes();

        [HttpGet]
        public CodeModel GetCode(int id) => _codeRepository.GetCode(id);

        [HttpGet]
        public List<DeviceFunctionModel> GetDeviceFunctions(int deviceId) => _codeRepository.GetDeviceFunctions(deviceId);

        [HttpGet]
        public List<CodeModel> GetAllMissingCodes() => _codeRepository.GetAllMissingCodes();

        [HttpGet]
        public CodeModel GetMissingCode(int id) => _codeRepository.GetMissingCode(id);

        /// <summary>
        /// The CodeModel parameters of these POST actions bind from the JSON request body, as
        /// ApiController infers for complex types.
        /// </summary>
        [HttpPost]
        public bool ManageCode(CodeModel code) => _codeRepository.ManageCode(code);

        [HttpPost]
        public bool ManageMissingCode(CodeModel code) => _codeRepository.ManageMissingCode(code);

        [HttpDelete]
        public string RemoveCode(int id) => _codeRepository.RemoveCode(id);

        [HttpDelete]
        public string RemoveMissingCode(int id) => _codeRepository.RemoveMissingCode(id);

        // Homebridge (HttpPushRgb) calls these with the URLs that DeviceRepository writes
        [HttpGet]
        public ContentResult GetStatus(int codeId) => Content(_codeRepository.GetStatus(codeId));

        /// <summary>
        /// Both value and codeId come from the query string; the bool result goes back as JSON true
        /// or false.
        /// </summary>
        [HttpGet]
        public bool SetSwitch(int value, int codeId) => _codeRepository.SetSwitch(value, codeId);

        [HttpGet]
        public bool SetBrightness(int value, int codeId) => _codeRepository.SetBrightness(value, codeId);

        [HttpGet]
        public bool SetColor(int value, int codeId) => _codeRepository.SetColor(value, codeId);
    }
}
