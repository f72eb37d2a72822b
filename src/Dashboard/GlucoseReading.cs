using System;

namespace Dashboard
{
	/// <summary>
	/// One sensor reading of a patient's AppData file, in mg/dL.
	/// </summary>
	public class GlucoseReading
	{
		public DateTimeOffset Time  { get; set; }
		public int            Value { get; set; }
	}
}
