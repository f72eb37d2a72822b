using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MonitorCommon.Data;

namespace Dashboard
{
	public class DexcomDataProvider
	{
		public static readonly DexcomDataProvider Instance = new DexcomDataProvider();

		/// <summary>
		/// Set by the application, so the dashboard and the reports list the same patient files.
		/// </summary>
		public Func<List<PatientFile>> GetPatientFiles { get; set; }

		public List<GlucoseReading> GetReadings(PatientFile patientFile)
		{
			return XDocument.Load(patientFile.DataFile.FullName)
				.Descendants("EGV")
				.Select(egv => new GlucoseReading
				{
					Time  = DateTimeOffset.Parse((string)egv.Attribute("DisplayTime"),
					                             CultureInfo.InvariantCulture),
					Value = (int)egv.Attribute("Value")
				})
				.ToList();
		}
	}
}
