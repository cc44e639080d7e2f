/*
 * Holds integer-keyed printable decimal values alongside a separate daily average.
 */
using System.Collections.Generic;

namespace IxraRel
{
	public struct ValueDataBg
	{
		/// <summary>
		/// A default instance leaves this null, and copies of the struct share one dictionary.
		/// </summary>
		public Dictionary<int, PrintableValue<decimal>> Values { get; set; }
		public PrintableValue<decimal> DailyAverage { get; set; }
	}
}
