/*
 * Data holder of an integer Id and a string Name, with no logic.
 */
namespace IrController.Model
{
	public class DeviceTemplateModel
	{
		public int    Id { get; set; }
		public string Name { get; set; }
	}
}
