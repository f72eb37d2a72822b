/*
 * Hosts the clinician tray application in an invisible form. One lazily created instance wires up
 * the tray icon, the dashboard and a notification service, builds reports for patients, and
 * handles exit. When a patient is chosen in the patient list, it is downloaded through the shared
 * DataRetriever and then reported through ProduceReport, and the tray shows success or failure.
 * Exit must run before the process ends, both from the tray menu and when Windows asks to end the
 * session.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Dashboard;
using log4net;
using MonitorCommon;
using MonitorCommon.Data;
using ReportNotification.Notification;
using ReportNotification.Properties;

namespace ClinicianAOPC
{
	public class ClinicianForm: ActOneForm
	{
		private static readonly
			ILog Log                  = LogManager.GetLogger(typeof (ClinicianForm));
		private readonly NotificationService _notificationService;
		private readonly ReportFactory       _reportFactory;
		private readonly DataRetriever       _dataRetriever = new DataRetriever();
		private PatientList                  _patientList;
		private IContainer components;

		private ClinicianForm()
		{
			InitializeComponent();

			TrayIcon             = new ClinicianTrayIcon();
			Dashboard            = new DashboardView(DexcomDataProvider.Instance);
			_notificationService = new NotificationService(new WeekReportRenderer(),
			                                               Resources.ReportWeekTitle);
			// Points the shared data provider at this application's patient file service, so
			// anything reading patient files through the provider gets what PatientFileService
			// returns.
			DexcomDataProvider.Instance.GetPatientFiles = 
				PatientFileService.GetPatientFileService().GetAllPatientFiles;
			_reportFactory       = new ReportFactory();
			Log.Info("Started at " + DateTime.Now + " \n" + Environment.OSVersion);
		}

		public static ClinicianForm GetMonitorApplication()
		{
			// Creates the form on the first call and returns the same one afterwards; the cast
			// throws if Singleton already holds another ActOneForm type.
			return (ClinicianForm)(
				Singleton ?? (Singleton = new ClinicianForm()));
		}

		public void ProduceReport(string id)
		{
			var report = _reportFactory.CreateSeveralDaysReport(id, 7);
			// A null report means nothing is queued and nothing is logged.
			if (report == null) return;
			Log.Info("Report produced");

			_notificationService.AddReport(report);
		}

		/// <summary>
		/// Lists the server's patients that are new or newer than the local files; choosing one
		/// downloads its files. The same list window is shown each time.
		/// </summary>
		public void ShowPatientList()
		{
			if (_patientList == null)
			{
				_patientList = new PatientList();
				_patientList.OnSelect += DownloadPatient;
			}
			_patientList.SetItems(_dataRetriever.Select(_dataRetriever.GetPatients()));
			_patientList.Show();
			_patientList.Activate();
		}

		private void DownloadPatient(PatientInfo patientInfo)
		{
			// Only a WebException is caught here: the user gets the error balloon and no report is
			// made, while other exceptions reach the list's selection handler. The list item has
			// already been removed before this runs.
			try
			{
				_dataRetriever.Download(patientInfo.Id);
			}
			catch (WebException e)
			{
				Log.Warn("Can't download patient " + patientInfo.Id, e);
				ActOneTrayIcon.Notify(Properties.Resources.TrayIconName, Properties.Resources.UploadError);
				return;
			}
			ProduceReport(patientInfo.Id);
			ActOneTrayIcon.Notify(Properties.Resources.TrayIconName, Properties.Resources.UploadSuccess);
		}

		protected override void ProduceNotifications(PatientFile patientFile)
		{
			var report = _reportFactory.CreateSeveralDaysReport(patientFile.Id, 7);
			if (report == null) return;
			Log.Info("Report produced");

			_notificationService.AddReport(report);
		}

        public override void Dispose(bool disposing)
        {
            // A second call does nothing once Disposed is set.
            if (Disposed) return;
            if (disposing)
            {
                if( TrayIcon != null )
                {
                    TrayIcon.Dispose();
                }
                if( Dashboard != null )
                {
                    Dashboard.Dispose();
                }
            }
            Disposed = true;
        }

		public void Exit()
		{
			Dashboard.IsPreventDispose = false;
			_notificationService.PrepareExit();
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x0011)
			{
				// WM_QUERYENDSESSION
				Log.Debug("Query session ending. Shutdown application.");
				Exit();
				Application.Exit();
				// A nonzero result lets the session end; base.WndProc is skipped for this message.
				m.Result = new IntPtr(1);
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Zero size, zero opacity, the minimized state and no taskbar entry keep the form out of
		/// sight while it still receives window messages.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode       = AutoScaleMode.Font;
			ClientSize          = new Size(0, 0);
			FormBorderStyle     = FormBorderStyle.None;
			Name                = "HiddenForm";
			Text                = "HiddenForm";
			WindowState         = FormWindowState.Minimized;
			ShowInTaskbar       = false;
			ShowIcon            = false;
			TopMost             = true;
			Opacity             = 0D;
			ResumeLayout(false);
		}
	}
}
