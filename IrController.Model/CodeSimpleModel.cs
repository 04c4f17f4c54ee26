/*
 * Minimal data holder with a string Name and an integer Id.
 */
namespace IrController.Model {
	public class CodeSimpleModel {
		public string Name { get; set; }
		public int Id { get; set; }
	}
}
