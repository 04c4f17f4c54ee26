/*
 * Declares operations on IR codes: capturing a new code from protocol, address and command values,
 * creating or editing codes and missing codes, writing and sending commands, per-device queries,
 * and setting switch, color and brightness values by code id. Removals and GetStatus return
 * strings; the other actions return a success flag.
 */
using IrController.Model;
using System.Collections.Generic;
namespace IrController.Repository
{
    public interface ICodeRepository
    {
        bool GetNewCode(string irProtocol, string sAddress, string irCommand);
        bool ManageCode(CodeModel code);
        bool WriteCommand(string com, string add, string irp);
        bool SendCommand(int codeId);
        List<CodeModel> GetAllCodes();
        CodeModel GetCode(int id);
        List<CodeModel> GetCoddesByDevice(int deviceId);
        List<DeviceFunctionModel> GetDeviceFunctions(int deviceId);
        CodeModel GetMissingCode(int id);
        List<CodeModel> GetAllMissingCodes();
        string RemoveCode(int id);
        string RemoveMissingCode(int id);
        bool ManageMissingCode(CodeModel code);
        bool SetSwitch(int value, int codeId);
        bool SetColor(int value, int codeId);
        bool SetBrightness(int value, int codeId);
        string GetStatus(int codeId);
    }
}
