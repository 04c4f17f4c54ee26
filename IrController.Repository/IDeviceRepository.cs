/*
 * Contract implemented by DeviceRepository: device create-or-edit, lookups, templates, removal and
 * HttpPushRgb accessory JSON.
 */
using IrController.Model;
using System.Collections.Generic;

namespace IrController.Repository
{
    public interface IDeviceRepository
    {
        bool ManageDevice(DeviceModel device);
        DeviceModel GetDevice(int id);
        List<DeviceModel> GetDevices();
        /// <summary>
        /// In DeviceRepository an empty string means success.
        /// </summary>
        string RemoveDevice(int id);
        List<DeviceTemplateModel> GetDeviceTemplates();
        JsonReponse GetHttpRgbPushAccessory(string apiUrl, int id);
    }
}
