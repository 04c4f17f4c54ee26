/*
 * Data holder for a device with its template and Arduino names and ids, a code count and a code
 * list.
 */
using System.Collections.Generic;

namespace IrController.Model
{
	public class DeviceModel
	{
		public int     Id                { get; set; }
		public string  Name              { get; set; }
		public string  DeviceTemplateName { get; set; }
		public int      DeviceTemplateId       { get; set; }
		public string  DeviceArduinoName  { get; set; }
		/// <summary>
		/// Nullable, unlike DeviceTemplateId, so it may carry no value.
		/// </summary>
		public int?     DeviceArduinoId        { get; set; }
		/// <summary>
		/// Set independently of Codes, because nothing here derives it from the list.
		/// </summary>
		public int      CodesSum          { get; set; }
		public List<CodeSimpleModel> Codes{ get; set; }
	}
}
