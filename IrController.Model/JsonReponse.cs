/*
 * Holds two string properties, Object and Warning, both null until assigned.
 */
namespace IrController.Model
{
	public class JsonReponse
	{
		public string Object { get; set; }
		public string Warning { get; set; }
	}
}
