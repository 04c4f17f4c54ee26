/*
 * Declares Arduino data operations: full and simple lists, single lookup, create-or-edit returning
 * success, and removal returning a string.
 */
using IrController.Model;
using System.Collections.Generic;
namespace IrController.Repository
{
    public interface IArduinoRepository
    {
        List<ArduinoModel> GetArduinos();
        bool ManageArduino(ArduinoModel arduino);
        string RemoveArduino(int id);
        ArduinoModel GetArduino(int id);
        List<ArduinoSimple> GetSimpleArduinos();
    }
}
