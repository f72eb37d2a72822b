/*
 * Formats a report as one line in the invariant culture. The 0 format rounds the average to a
 * whole number, so 114.33 shows as 114.
 */
using System.Globalization;

namespace ReportNotification.Notification
{
	public class WeekReportRenderer
	{
		public string Render(SeveralDaysReport report)
		{
			return string.Format(CultureInfo.InvariantCulture,
				"Patient {0}, last {1} days: average {2:0} mg/dL, lowest {3}, highest {4} ({5} readings)",
				report.PatientId, report.Days, report.Average, report.Lowest, report.Highest, report.Count);
		}
	}
}
