/*
 * Minimal data holder carrying only an integer Id and a string Name.
 */
namespace IrController.Model
{
	public class ArduinoSimple
	{
		public int    Id { get; set; }
		public string Name { get; set; }
	}
}
