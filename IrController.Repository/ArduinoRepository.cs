using IrController.DbModel.Db;
using IrController.DbModel.Db.Model;
using IrController.Model;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IrController.Repository
{
    [LoadRepository]
    public class ArduinoRepository : IArduinoRepository
    {
        private readonly IIrControllerContextFactory _dbContextFactory;
        public ArduinoRepository(IIrControllerContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        public bool ManageArduino(ArduinoModel arduino)
        {
            using (IrControllerContext bc = _dbContextFactory.CreateDbContext())
            {
                Arduino a = new Arduino(); ;
                if (arduino.Id < 1)
                {
                    bc.Arduinos.Add(a);
                }
                else
                {
                    a = bc.Arduinos.First(x => x.Id == arduino.Id);
                }
                a.Name = arduino.Name;
                a.Ip = arduino.Ip;
                try
                {
                    bc.SaveChanges();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public List<ArduinoModel> GetArduinos()
        {
            using (IrControllerContext bd = _dbContextFactory.CreateDbContext())
            {
                return bd.Arduinos.Select(x => new ArduinoModel
                {
                    Id = x.Id,
                    Name = x.Name,
                    Ip = x.Ip,
                    DevicesCount = x.Devices.Count()
                }).ToList();
            }; ;
        }

        public string RemoveArduino(int id)
        {
            using (IrControllerContext bd = _dbContextFactory.CreateDbContext())
            {
                int count = 0;
                try
                {

                    count = bd.Arduinos.Include(x => x.Devices).First(x => x.Id == id).Devices.Count;
                }
                catch (InvalidOperationException)
                {
                    return "Arduino not found!";
                }
                if (count > 0)
                    return "Arduino contain Devices, please remove codes first";
                try
                {
                    bd.Arduinos.Remove(bd.Arduinos.First(x => x.Id == id));
                    bd.SaveChanges();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }

                return "";
            }
        }

        public ArduinoModel GetArduino(int id)
        {
            using (IrControllerContext bd = _dbContextFactory.CreateDbContext())
            {
                return bd.Arduinos
                    .Select(x => new ArduinoModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Ip = x.Ip,
                        DevicesCount = x.Devices.Count()
                    }).First(x => x.Id == id);
            }
        }

        public List<ArduinoSimple> GetSimpleArduinos()
        {
            using (IrControllerContext bd = _dbContextFactory.CreateDbContext())
            {
                return bd.Arduinos
                    .Select(x => new ArduinoSimple
                    {
                        Id = x.Id,
                        Name = x.Name
                    }).ToList();
            }
        }
    }
}
