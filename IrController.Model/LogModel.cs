/*
 * Pairs a text with a creation time, which defaults to DateTime.MinValue if never set.
 */
using System;

namespace IrController.Model
{
	public class LogModel
	{
		public string   Text    { get; set; }
		public DateTime Created { get; set; }
	}
}
