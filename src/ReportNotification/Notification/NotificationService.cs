using MonitorCommon;

namespace ReportNotification.Notification
{
	public class NotificationService
	{
		private readonly WeekReportRenderer _renderer;
		private readonly string             _title;
		private bool                        _exiting;

		public NotificationService(WeekReportRenderer renderer, string title)
		{
			_renderer = renderer;
			_title    = title;
		}

		public void AddReport(SeveralDaysReport report)
		{
			if (_exiting) return;
			ActOneTrayIcon.Notify(_title, _renderer.Render(report));
		}

		/// <summary>
		/// Drops the reports that come after it, so no balloon is queued while the application exits.
		/// </summary>
		public void PrepareExit()
		{
			_exiting = true;
		}
	}
}
