/*
 * Stores and reads Arduino records through Entity Framework. Each method opens its own context
 * from the injected factory and disposes it before returning, so no tracked state survives between
 * calls. Writes report their outcome as a bool or a message string, while reads project entities
 * into model objects inside the query.
 */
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
        /// <summary>
        /// An Id below 1 (for example 0) inserts a new row, and any other Id updates the matching
        /// row. First sits outside the try, so an unknown Id throws instead of returning false.
        /// </summary>
        public bool ManageArduino(ArduinoModel arduino)
        {
            using (IrControllerContext context = _dbContextFactory.CreateDbContext())
            {
                Arduino dbArduino = new Arduino();
                if (arduino.Id < 1)
                {
                    // Adding before the fields are assigned works because the tracked entity's
                    // values are only read at SaveChanges.
                    context.Arduinos.Add(dbArduino);
                }
                else
                {
                    dbArduino = context.Arduinos.First(x => x.Id == arduino.Id);
                }
                dbArduino.Name = arduino.Name;
                dbArduino.Ip = arduino.Ip;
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

        public List<ArduinoModel> GetArduinos()
        {
            using (IrControllerContext context = _dbContextFactory.CreateDbContext())
            {
                return context.Arduinos.Select(x => new ArduinoModel
                {
                    Id = x.Id,
                    Name = x.Name,
                    Ip = x.Ip,
                    DevicesCount = x.Devices.Count()
                }).ToList();
            }
        }

        /// <summary>
        /// Returns a message when deletion is refused or fails, and an empty string once the row is
        /// removed.
        /// </summary>
        public string RemoveArduino(int id)
        {
            using (IrControllerContext context = _dbContextFactory.CreateDbContext())
            {
                int count = 0;
                try
                {

                    // Include loads the devices so Count reflects them. First throws
                    // InvalidOperationException when no row matches, which maps to the not-found
                    // message.
                    count = context.Arduinos.Include(x => x.Devices).First(x => x.Id == id).Devices.Count;
                }
                catch (InvalidOperationException)
                {
                    return "Arduino not found!";
                }
                // Deletion is refused while any device belongs to this Arduino.
                if (count > 0)
                    return "Arduino contain Devices, please remove codes first";
                try
                {
                    context.Arduinos.Remove(context.Arduinos.First(x => x.Id == id));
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
        /// The Id filter runs after the projection, and First throws when the id is unknown.
        /// </summary>
        public ArduinoModel GetArduino(int id)
        {
            using (IrControllerContext context = _dbContextFactory.CreateDbContext())
            {
                return context.Arduinos
                    .Select(x => new ArduinoModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Ip = x.Ip,
                        DevicesCount = x.Devices.Count()
                    }).First(x => x.Id == id);
            }
        }

        /// <summary>
        /// Lighter list carrying only id and name, with no device count.
        /// </summary>
        public List<ArduinoSimple> GetSimpleArduinos()
        {
            using (IrControllerContext context = _dbContextFactory.CreateDbContext())
            {
                return context.Arduinos
                    .Select(x => new ArduinoSimple
                    {
                        Id = x.Id,
                        Name = x.Name
                    }).ToList();
            }
        }
    }
}
