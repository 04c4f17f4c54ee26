/*
 * Stores infrared codes in an EF Core database and sends them over HTTP. Every public method opens
 * its own context from the injected factory and disposes it before returning, so no tracked
 * entities carry over between calls. A signal with no saved code is kept as a missing code,
 * identified by protocol, address and command, and its timestamp is refreshed each time it arrives
 * again. Saving or promoting a code removes the matching missing entries. The Set methods first
 * send a code, then copy the value into Status on related codes of the same device.
 */
using IrController.DbModel.Db;
using IrController.DbModel.Db.Model;
using IrController.Model;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using IrController.Repository.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace IrController.Repository
{
    [LoadRepository]
    public class CodeRepository : ICodeRepository
    {
        /// <summary>
        /// Each method calls CreateDbContext on this factory to get a short-lived context that its
        /// using block disposes.
        /// </summary>
        private readonly IIrControllerContextFactory _dbContextFactory;
        /// <summary>
        /// Sent as the rep query parameter in every URL that SendCommand builds.
        /// </summary>
        private const int REPETITION = 1;

        public CodeRepository(IIrControllerContextFactory dbContextFactory)
        {
            this._dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Inserts or updates a missing code, matched on exact equality of all three strings. A
        /// repeat only moves DateTimeCreated forward, which puts it back at the top of
        /// GetAllMissingCodes.
        /// </summary>
        public bool GetNewCode(string irProtocol, string sAddress, string irCommand)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var missingCode = _db.MissingCodes.FirstOrDefault(x => x.IrProtocol == irProtocol && x.SAddress == sAddress && x.IrCommand == irCommand);
                if (missingCode != null)
                {
                    missingCode.DateTimeCreated = System.DateTime.Now;
                }
                else
                {
                    _db.MissingCodes.Add(new MissingCode()
                    {
                        IrProtocol = irProtocol,
                        SAddress = sAddress,
                        IrCommand = irCommand,
                        DateTimeCreated = DateTime.Now
                    });
                }
                // Any exception from the save is swallowed and reported as false, with nothing
                // retried.
                try
                {
                    _db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Creates the code when Id is zero or negative, otherwise loads and overwrites the stored
        /// row. For example, Id 0 adds a new Code and Id 5 edits row 5.
        /// </summary>
        public bool ManageCode(CodeModel code)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                Code dbCode = new Code();
                if (code.Id > 0)
                {
                    // First throws when no row has this Id. This happens outside the try below, so
                    // the caller gets the exception rather than false.
                    dbCode = _db.Codes.First(x => x.Id == code.Id);
                }
                dbCode.Name = code.Name;
                dbCode.IrProtocol = code.IrProtocol;
                dbCode.SAddress = code.Saddress;
                dbCode.IrCommand = code.IrCommand;
                dbCode.DeviceId = code.DeviceId;
                dbCode.DeviceFunctionId = code.FunctionId;       
                // The missing-code deletions queued here are written by the same SaveChanges as
                // the code itself.
                CleanMissingCode(_db, code); 
                // Only the new entity needs Add, because a loaded row is already tracked and its
                // edits save without it.
                if (code.Id < 1)
                {
                    _db.Codes.Add(dbCode);
                }
                try
                {
                    _db.SaveChanges();
                    
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Only marks rows for deletion, and the caller's SaveChanges performs it. The match uses
        /// the incoming values, so editing a code clears missing codes that match its new triplet.
        /// </summary>
        private void CleanMissingCode(IrControllerContext _db, CodeModel code)
        {
            _db.MissingCodes.RemoveRange(_db.MissingCodes.Where(x => x.IrProtocol == code.IrProtocol && x.SAddress == code.Saddress && x.IrCommand == code.IrCommand));
        }

        /// <summary>
        /// Does the same upsert as GetNewCode with the arguments in command, address, protocol
        /// order. There is no try, so a failed save throws, and true is returned only after a
        /// successful one.
        /// </summary>
        public bool WriteCommand(string com, string add, string irp)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var missingCode = _db.MissingCodes.FirstOrDefault(x => x.IrProtocol == irp && x.SAddress == add && x.IrCommand == com);
                if (missingCode == null)
                {
                    _db.MissingCodes.Add(new MissingCode()
                    {
                        IrCommand = com,
                        SAddress = add,
                        IrProtocol = irp,
                        DateTimeCreated = DateTime.Now
                    });
                }
                else
                {
                    missingCode.DateTimeCreated = DateTime.Now;
                }
                _db.SaveChanges();
                return true;
            }
        }

        public bool SendCommand(int codeId)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var code = _db.Codes.Where(x => x.Id == codeId)
                    .Select(x => new SendModel()
                    {
                        Ip = x.Device.Arduino.Ip,
                        SAdress = x.SAddress,
                        Command = x.IrCommand,
                        IrProtocol = x.IrProtocol

                    }).First();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format("http://{0}/run?com:{1}&add:{2}&code:{3}&rep={4}",
                    code.Ip,
                    code.Command,
                    code.SAdress,
                    code.IrProtocol,
                    REPETITION));
                // The response body is ignored and disposed at once. GetResponse throws
                // WebException on network failures and error statuses, so returning true means the
                // request completed.
                request.GetResponse().Dispose();
                return true;
            }
        }

        /// <summary>
        /// The projection runs as one SQL query. FunctionName becomes an empty string when no
        /// function is linked, instead of reading through a missing DeviceFunction.
        /// </summary>
        public List<CodeModel> GetAllCodes()
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                return _db.Codes.Select(x => new CodeModel()
                {
                    Id = x.Id,
                    Name = x.Name,
                    IrCommand = x.IrCommand,
                    IrProtocol = x.IrProtocol,
                    Saddress = x.SAddress,
                    DeviceId = x.DeviceId,
                    DeviceName = x.Device.Name,
                    FunctionId = x.DeviceFunctionId,
                    FunctionName = x.DeviceFunctionId != null ? x.DeviceFunction.Name : "",

                }).ToList();
            }
        }

        /// <summary>
        /// Uses the same projection as GetAllCodes, filtered to one device. A device without codes
        /// yields an empty list.
        /// </summary>
        public List<CodeModel> GetCoddesByDevice(int deviceId)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                return _db.Codes.Where(x => x.DeviceId == deviceId)
                    .Select(x => new CodeModel()
                    {
                        Id = x.Id,
                        Name = x.Name,
                        IrCommand = x.IrCommand,
                        IrProtocol = x.IrProtocol,
                        Saddress = x.SAddress,
                        DeviceId = x.DeviceId,
                        DeviceName = x.Device.Name,
                        FunctionId = x.DeviceFunctionId,
                        FunctionName = x.DeviceFunctionId != null ? x.DeviceFunction.Name : "",

                    }).ToList();
            }

        }

        /// <summary>
        /// Lists the functions allowed by the device's template through the join table, whether or
        /// not codes exist for them. First throws if the device is unknown.
        /// </summary>
        public List<DeviceFunctionModel> GetDeviceFunctions(int deviceId)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var device = _db.Devices.First(x => x.Id == deviceId);
                // Copying the template id into a local lets the next query filter on a plain int
                // parameter.
                int deviceTemplateId = device.DeviceTemplateId;
                return _db.Device_Templates_x_Functions.Where(x => x.DeviceTemplateId == deviceTemplateId).Select(x => new DeviceFunctionModel()
                {
                    Id = x.DeviceFunction.Id,
                    Name = x.DeviceFunction.Name
                }).ToList();
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when no code has this id.
        /// </summary>
        public CodeModel GetCode(int id)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                return _db.Codes.Where(x => x.Id == id)
                   .Select(x => new CodeModel()
                   {
                       Id = x.Id,
                       Name = x.Name,
                       IrCommand = x.IrCommand,
                       IrProtocol = x.IrProtocol,
                       Saddress = x.SAddress,
                       DeviceId = x.DeviceId,
                       DeviceName = x.Device.Name,
                       FunctionId = x.DeviceFunctionId,
                       FunctionName = x.DeviceFunctionId != null ? x.DeviceFunction.Name : "",

                   }).First();
            }

        }

        /// <summary>
        /// A missing row has no name, device or function, so those fields keep their defaults.
        /// Created is left unset here, unlike in GetAllMissingCodes.
        /// </summary>
        public CodeModel GetMissingCode(int id)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                return _db.MissingCodes.Where(x => x.Id == id)
                   .Select(x => new CodeModel()
                   {
                       Id = x.Id,
                       IrCommand = x.IrCommand,
                       IrProtocol = x.IrProtocol,
                       Saddress = x.SAddress,
                       FunctionName = "",

                   }).First();
            }

        }


        /// <summary>
        /// Sorted newest first by DateTimeCreated, which GetNewCode and WriteCommand refresh on
        /// every repeat.
        /// </summary>
        public List<CodeModel> GetAllMissingCodes()
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                return _db.MissingCodes.Select(x => new CodeModel()
                {
                    Id = x.Id,
                    IrCommand = x.IrCommand,
                    IrProtocol = x.IrProtocol,
                    Saddress = x.SAddress,
                    FunctionName = "",
                    Created = x.DateTimeCreated
                }).OrderByDescending(x => x.Created).ToList();
            }
        }

        /// <summary>
        /// Promotes a missing code to a real code. It inserts the Code, then deletes the missing
        /// row whose Id is code.Id, meaning the missing entry's id and not the new code's. Both
        /// saves share one transaction, so an exception leaves the transaction uncommitted and it
        /// is rolled back when disposed.
        /// </summary>
        public bool ManageMissingCode(CodeModel code)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                Code newCode = new Code();
                newCode.Name = code.Name;
                newCode.IrProtocol = code.IrProtocol;
                newCode.SAddress = code.Saddress;
                newCode.IrCommand = code.IrCommand;
                newCode.DeviceId = code.DeviceId;
                newCode.DeviceFunctionId = code.FunctionId;
                _db.Codes.Add(newCode);
                using var transaction = _db.Database.BeginTransaction();
                try
                {
                    _db.SaveChanges();
                    // Throws if the missing row is already gone, which also undoes the insert made
                    // by the first save.
                    _db.MissingCodes.Remove(_db.MissingCodes.First(x => x.Id == code.Id));
                    _db.SaveChanges();
                    transaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the exception message. An unknown id gives
        /// First's "no elements" message.
        /// </summary>
        public string RemoveCode(int id)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                try
                {
                    _db.Codes.Remove(_db.Codes.First(x => x.Id == id));
                    _db.SaveChanges();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }

                return "";
            }
        }

        /// <summary>
        /// Follows the same success and error convention as RemoveCode, but for the missing-code
        /// table.
        /// </summary>
        public string RemoveMissingCode(int id)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                try
                {
                    _db.MissingCodes.Remove(_db.MissingCodes.First(x => x.Id == id));
                    _db.SaveChanges();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }

                return "";
            }
        }

        /// <summary>
        /// Status is stored as text, and a null or blank value is reported as "0". An unknown
        /// codeId throws.
        /// </summary>
        public string GetStatus(int codeId)
        {
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var code = _db.Codes.First(x => x.Id == codeId);
                if (string.IsNullOrWhiteSpace(code.Status))
                {
                    return "0";
                }
                return code.Status;
            }
        }

        /// <summary>
        /// Sends the IR command before touching the database, so a send failure stops the method
        /// with no status change. It then finds the code's function category and sets Status on
        /// every code of the same device whose function is in that category. For example, with a
        /// code on device 3 in a category holding functions 4 and 5, value 1 writes "1" to the
        /// codes of device 3 with function 4 or 5. A code without a DeviceFunctionId makes First
        /// throw.
        /// </summary>
        public bool SetSwitch(int value, int codeId)
        {
            SendCommand(codeId);
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var code = _db.Codes.Include(x => x.DeviceFunction).First(x => x.Id == codeId);
                var category = _db.DeviceFunctions.Include(x => x.DeviceCategory).First(x => x.Id == code.DeviceFunctionId).DeviceCategory;
                // Left as an IQueryable, so the Any on the next line becomes a subquery instead of
                // loading the ids.
                var allFunctions = _db.DeviceFunctions.Where(x => x.DeviceCategoryId == category.Id).Select(x => x.Id);
                var allCodes = _db.Codes.Where(x => x.DeviceId == code.DeviceId && allFunctions.Any(y=> y == x.DeviceFunctionId)).ToList();
                foreach (var toUpdateCode in allCodes)
                {
                    toUpdateCode.Status = value.ToString();
                }
                _db.SaveChanges();
                return true;
            }

        }

        /// <summary>
        /// Follows the same steps as SetSwitch. Because the value goes into the same Status field,
        /// whichever Set method ran last for a category decides what GetStatus returns.
        /// </summary>
        public bool SetColor(int value, int codeId)
        {
            SendCommand(codeId);
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var code = _db.Codes.Include(x => x.DeviceFunction).First(x => x.Id == codeId);
                var category = _db.DeviceFunctions.Include(x => x.DeviceCategory).First(x => x.Id == code.DeviceFunctionId).DeviceCategory;
                var allFunctions = _db.DeviceFunctions.Where(x => x.DeviceCategoryId == category.Id).Select(x => x.Id);
                var allCodes = _db.Codes.Where(x => x.DeviceId == code.DeviceId && allFunctions.Any(y => y == x.DeviceFunctionId)).ToList();
                foreach (var toUpdateCode in allCodes)
                {
                    toUpdateCode.Status = value.ToString();
                }
                _db.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Repeats the SetSwitch sequence of send, category lookup and Status update, storing the
        /// brightness value as a decimal string.
        /// </summary>
        public bool SetBrightness(int value, int codeId)
        {
            SendCommand(codeId);
            using (IrControllerContext _db = _dbContextFactory.CreateDbContext())
            {
                var code = _db.Codes.Include(x => x.DeviceFunction).First(x => x.Id == codeId);
                var category = _db.DeviceFunctions.Include(x => x.DeviceCategory).First(x => x.Id == code.DeviceFunctionId).DeviceCategory;
                var allFunctions = _db.DeviceFunctions.Where(x => x.DeviceCategoryId == category.Id).Select(x => x.Id);
                var allCodes = _db.Codes.Where(x => x.DeviceId == code.DeviceId && allFunctions.Any(y => y == x.DeviceFunctionId)).ToList();
                foreach (var toUpdateCode in allCodes)
                {
                    toUpdateCode.Status = value.ToString();
                }
                _db.SaveChanges();
                return true;
            }
        }
    }
}
