using System;
using System.Linq;
using Dashboard;

namespace ReportNotification.Notification
{
	public class ReportFactory
	{
		/// <summary>
		/// Returns null when the patient has no file or no reading in the last days, because such
		/// a report has nothing to tell.
		/// </summary>
		public SeveralDaysReport CreateSeveralDaysReport(string id, int days)
		{
			var provider    = DexcomDataProvider.Instance;
			var patientFile = provider.GetPatientFiles().FirstOrDefault(file => file.Id == id);
			if (patientFile == null) return null;

			var since  = DateTimeOffset.Now.AddDays(-days);
			var values = provider.GetReadings(patientFile)
				.Where(reading => reading.Time >= since)
				.Select(reading => reading.Value)
				.ToList();
			if (values.Count == 0) return null;

			return new SeveralDaysReport
			{
				PatientId = id,
				Days      = days,
				Count     = values.Count,
				Average   = values.Average(),
				Lowest    = values.Min(),
				Highest   = values.Max()
			};
		}
	}
}
