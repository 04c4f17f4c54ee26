/*
 * Reads and writes devices through Entity Framework, creating a new context from the injected
 * factory in each method and disposing it before returning. Lists and details are projected
 * straight into DeviceModel queries. Edits and removals report failure as false or as a message
 * string, though several lookups use First and throw when the id has no row. It also builds an
 * HttpPushRgb accessory description for a device by mapping its codes onto the Accessory model
 * with reflection and serializing it to JSON.
 */
using IrController.DbModel.Db;
using IrController.DbModel.Db.Model;
using IrController.Model;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using IrController.Repository.Models.Addons.HttpRgbPushModel;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace IrController.Repository
{
    [LoadRepository]
    public class DeviceRepository : IDeviceRepository
    {
        private readonly IIrControllerContextFactory _dbContextFactory;
        public DeviceRepository(IIrControllerContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        /// <summary>
        /// Creates a device when Id is 0 or less and otherwise updates the stored one, then syncs
        /// its code links to device.Codes in one SaveChanges; any save exception becomes false.
        /// </summary>
        public bool ManageDevice(DeviceModel device)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var codes = context.Codes.Where(x => device.Id == device.Id).ToList();
                var dbDevice = new Device();
                //Edit
                if (device.Id > 0)
                {
                    // First throws InvalidOperationException for an unknown Id, outside the try,
                    // so it reaches the caller; Codes are included for the removal step below.
                    dbDevice = context.Devices.Include(x => x.Codes).First(x => x.Id == device.Id);
                }
                //NewAccessory
                else
                {
                    // The new entity is tracked before its fields are filled, so the assignments
                    // below are inserted with it on SaveChanges.
                    context.Devices.Add(dbDevice);
                }
                dbDevice.Name = device.Name;
                dbDevice.DeviceTemplateId = device.DeviceTemplateId;
                dbDevice.ArduinoId = device.DeviceArduinoId;
                // Codes linked to the device whose Id is missing from device.Codes are deleted as
                // rows, not just unlinked.
                context.Codes.RemoveRange(dbDevice.Codes.Where(x => !device.Codes.Any(y => y.Id == x.Id)).ToList());
                //Add codes
                codes
                    .Where(x => device.Codes?.Any(y => y.Id == x.Id) == true)
                    .ToList().ForEach(c => c.Device = dbDevice);
                try
                {
                    context.SaveChanges();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// DeviceArduinoName falls back to an empty string when no Arduino is linked; CodesSum
        /// counts linked codes and Codes stays unset.
        /// </summary>
        public List<DeviceModel> GetDevices()
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                return context.Devices.Select(x => new DeviceModel()
                {
                    Id = x.Id,
                    Name = x.Name,
                    DeviceTemplateId = x.DeviceTemplateId,
                    DeviceTemplateName = x.DeviceTemplate.Name,
                    DeviceArduinoId = x.ArduinoId,
                    DeviceArduinoName = (x.ArduinoId != null) ? x.Arduino.Name : "",
                    CodesSum = x.Codes.Count(),
                }).ToList();
            }
        }
        /// <summary>
        /// Returns an empty string on success, otherwise a message; an unknown id gives the
        /// not-found text and a device that still owns codes is refused.
        /// </summary>
        public string RemoveDevice(int id)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                int totalCodes = 0;
                try
                {
                    totalCodes = context.Devices.Include(x => x.Codes).First(x => x.Id == id).Codes.Count();
                }
                catch (InvalidOperationException)
                {
                    return "Device not found!";
                }
                if (totalCodes > 0)
                {
                    return "Device contain Codes, please remove codes first";
                }

                try
                {
                    // A failure in this second lookup or in the save comes back as the exception's
                    // message.
                    context.Devices.Remove(context.Devices.First(x => x.Id == id));
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }

                return "";
            }
        }

        /// <summary>
        /// Like GetDevices but lists code ids and names instead of a count; First throws when no
        /// device matches.
        /// </summary>
        public DeviceModel GetDevice(int id)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                return context.Devices.Select(x => new DeviceModel()
                {
                    Id = x.Id,
                    Name = x.Name,
                    DeviceTemplateId = x.DeviceTemplateId,
                    DeviceTemplateName = x.DeviceTemplate.Name,
                    DeviceArduinoId = x.ArduinoId,
                    DeviceArduinoName = (x.ArduinoId != null) ? x.Arduino.Name : "",
                    Codes = x.Codes.Select(c => new CodeSimpleModel() { Id = c.Id, Name = c.Name }).ToList()
                }).First(x => x.Id == id);
            }
        }

        public List<DeviceTemplateModel> GetDeviceTemplates()
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                return context.DeviceTemplates.Select(x => new DeviceTemplateModel()
                {
                    Id = x.Id,
                    Name = x.Name,
                }).ToList();
            }
        }
        /// <summary>
        /// Each code with a device function fills one URL on the Switch, Brightness or Color part,
        /// and a warning is set when on or off has no URL.
        /// </summary>
        public JsonReponse GetHttpRgbPushAccessory(string apiUrl, int id)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var json = new JsonReponse();
                // First throws for an unknown id; the template's values replace Accessory's
                // default accessory and service strings.
                var rgbAccesory = context.Devices.Where(x => x.Id == id).Select(x => new Accessory()
                {
                    Name = x.Name,
                    AccessoryString = x.DeviceTemplate.Accessory,
                    Service = x.DeviceTemplate.Service
                }).First();
                // Codes without a DeviceFunction are skipped, as they have no category or function
                // name to map.
                var codeQuery = context.Codes.Where(x => x.DeviceId == id && x.DeviceFunctionId != null).Select(x =>
                   new
                   {
                       FunctionName = x.DeviceFunction.CodeString,
                       CategoryName = x.DeviceFunction.DeviceCategory.Name,
                       Url = x.DeviceFunction.Url,
                       Id = x.Id,
                   }).ToList();
                foreach (var code in codeQuery)
                {
                    // The category name must equal an Accessory property name such as Switch; with
                    // no match GetProperty returns null and the next call throws.
                    var accesoryProperty = rgbAccesory.GetType()
                        .GetProperty(code.CategoryName);
                    // Each category object is made once, from the first code seen in it, so for
                    // code 7 its status is apiUrl followed by api/Code/GetStatus?codeId=7; apiUrl
                    // therefore needs its own trailing slash.
                    if (accesoryProperty.GetValue(rgbAccesory, null) == null)
                    {
                        // The property type must have a constructor taking one string, as Switch,
                        // Brightness and Color do.
                        var createdObj = Activator
                            .CreateInstance(accesoryProperty.PropertyType,
                            apiUrl + "api/Code/GetStatus?codeId=" + code.Id);
                        accesoryProperty
                            .SetValue(rgbAccesory, createdObj, null);
                    }
                    var category = accesoryProperty.GetValue(rgbAccesory, null);
                    // The function name picks a property of the category object, such as powerOn
                    // on Switch, matched exactly.
                    accesoryProperty = accesoryProperty.GetValue(rgbAccesory, null).GetType()
                         .GetProperty(code.FunctionName);
                    // The code id is joined with '&', so Url must already contain '?': Url
                    // /path?v=1 on code 7 gives apiUrl + api/path?v=1&codeId=7.
                    accesoryProperty
                        .SetValue(category, apiUrl + "api" + code.Url + "&codeId=" + code.Id, null);
                }
                // Only the first gap is reported: a null Switch means neither URL exists,
                // otherwise powerOn is checked before powerOff.
                if (rgbAccesory.Switch == null)
                {
                    json.Warning = "ON and OFF is not defined!";
                }
                else if (string.IsNullOrWhiteSpace(rgbAccesory.Switch.powerOn))
                {
                    json.Warning = "ON  is not defined!";
                }
                else if (string.IsNullOrWhiteSpace(rgbAccesory.Switch.powerOff))
                {
                    json.Warning = "OFF is not defined!";
                }
                // Null Switch, Brightness or Color parts are left out of the JSON by their
                // NullValueHandling settings.
                json.Object = JsonConvert.SerializeObject(rgbAccesory, Formatting.Indented);
                return json;
            }
        }


    }


}
