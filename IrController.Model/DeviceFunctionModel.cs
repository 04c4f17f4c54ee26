/*
 * Data holder of an integer Id and a string Name, without logic.
 */
namespace IrController.Model
{
	public class DeviceFunctionModel
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
