/*
 * Data holder combining one code's fields with its device and an optional function, with no logic,
 * so callers set each property themselves.
 */
using System;
using System.Collections.Generic;

namespace IrController.Model
{
	public class CodeModel
	{
		public int     Id                  { get; set; }
		public string  Name                { get; set; }
		public string  IrProtocol          { get; set; }
		public string  Saddress            { get; set; }
		public string  IrCommand           { get; set; }
		public int     DeviceId            { get; set; }
		public string  DeviceName          { get; set; }
		/// <summary>
		/// Nullable, so it can hold no value, unlike the plain int DeviceId.
		/// </summary>
		public DateTime? Created            { get; set; }
		public int?    FunctionId          { get; set; }
		public string  FunctionName        { get; set; }

		/// <summary>
		/// Not initialized here, so it stays null until a caller assigns a list.
		/// </summary>
		public List<DeviceFunctionModel> Functions { get; set; }
	}
}
