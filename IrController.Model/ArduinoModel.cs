/*
 * Data holder with four settable auto-properties and no logic of its own.
 */
namespace IrController.Model
{
	public class ArduinoModel
	{
		public int    Id { get; set; }
		public string Name { get; set; }
		public string Ip { get; set; }
		public int    DevicesCount { get; set; }
	}
}
