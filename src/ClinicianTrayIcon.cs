/*
 * Builds the clinician tray icon. Its menu reaches the single ClinicianForm for the dashboard, a
 * Dexcom restart, the patient list and exit, and the inherited Notifications queue is drained on a
 * two-second schedule.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ComLib.Extensions;
using ComLib.Scheduling;
using log4net;
using MonitorCommon;

namespace ClinicianAOPC
{
	public class ClinicianTrayIcon: ActOneTrayIcon
		{
		protected bool NotificationShowed;
		private static readonly
			ILog   Log               = LogManager.GetLogger(typeof(ClinicianTrayIcon));

		public ClinicianTrayIcon() : base("ActOnePC - Clinician")
		{
			TrayIcon = new NotifyIcon
			{
				Icon = Properties.Resources.logo_final_forApplication_16x16,
				ContextMenu = new ContextMenu(new[]
				{
					new MenuItem("Dashboard",
						(sender, args) =>
						{
							ClinicianForm.GetMonitorApplication().OpenDashboard();
						}),
					new MenuItem("Relaunch Dexcom",
						(sender, args) =>
						{
							// RestartStudio runs on a thread-pool thread, so the menu click
							// returns at once.
							ThreadPool.QueueUserWorkItem(state =>
							{
								ClinicianForm.GetMonitorApplication().RestartStudio();
							});
						}),
					new MenuItem(Properties.Resources.GetCGMData,
						(sender, args) =>
						{
							ClinicianForm.GetMonitorApplication().ShowPatientList();
						}),
					new MenuItem("Exit", Exit)
				}),
				Visible = true
			};
			TrayIcon.BalloonTipClosed += (sender, args) =>
			{
				NotificationShowed = false;
			};
			TrayIcon.BalloonTipShown += (sender, args) =>
			{
				NotificationShowed = true;
			};

			TrayIcon.Text = Properties.Resources.TrayIconName;

			Scheduler.Schedule(
				"Notification",
				new Trigger().Every(2.Seconds()),
				() =>
				{
					try
					{
						// One queued action runs per tick, so five queued notifications take about
						// ten seconds to show; an exception is logged and the next tick carries
						// on.
						if (Notifications.IsEmpty) return;
						Action<NotifyIcon> action;
						Notifications.TryDequeue(out action);
						action(TrayIcon);
					}
					catch (Exception e)
					{
						Log.Error("Can't process notification", e);
					}
				});
		}

		protected override void Exit(object sender, EventArgs e)
		{
			// The form's exit preparation runs before the base exit.
			ClinicianForm.GetMonitorApplication().Exit();
			base.Exit(sender, e);
		}
	}
}
