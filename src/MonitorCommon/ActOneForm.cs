using System.Windows.Forms;
using Dashboard;
using MonitorCommon.Data;
using MonitorCommon.Dexcom;

namespace MonitorCommon
{
	/// <summary>
	/// The hidden main form: it owns the tray icon and the dashboard, and produces the
	/// notifications for every patient file when it loads.
	/// </summary>
	public abstract class ActOneForm : Form
	{
		public static ActOneForm Singleton { get; set; }

		public ActOneTrayIcon TrayIcon  { get; protected set; }
		public DashboardView  Dashboard { get; protected set; }
		public new bool       Disposed  { get; protected set; }

		protected ActOneForm()
		{
			Load += (sender, args) =>
				PatientFileService.GetPatientFileService().GetAllPatientFiles().ForEach(ProduceNotifications);
			// Form's own disposal does not reach the Dispose(bool) below, so the application's
			// exit calls it to release the tray icon and the dashboard.
			Application.ApplicationExit += (sender, args) => Dispose(true);
		}

		public new virtual void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		protected abstract void ProduceNotifications(PatientFile patientFile);

		public void OpenDashboard()
		{
			Dashboard.Show();
			Dashboard.Activate();
		}

		public void RestartStudio()
		{
			DexcomLauncher.RestartDexcomStudio();
		}
	}
}
