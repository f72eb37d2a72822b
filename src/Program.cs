/*
 * Starts the clinician application once across all sessions, guarded by a global mutex, after
 * checking that Dexcom Studio and its patient data folder exist. The argument shutdown instead
 * signals every other process with the same name to exit and then returns; the argument dashboard
 * opens the dashboard at start. A background thread waits, through Utils.WaitShutdown, on the
 * event name that a shutdown run signals for this process id.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using log4net;
using MonitorCommon;
using MonitorCommon.Dexcom;
using ClinicianAOPC.Properties;

namespace ClinicianAOPC
{
	internal class Program
	{
		const string MutexName = "Global\\ClinicianAOPCMonitorMutex";
		public const string AppName = "ClinicianAOPC";

		private static readonly
			ILog Log = LogManager.GetLogger(typeof (Program));

		[STAThread]
		private static void Main(string[] arg)
		{
			bool isShowDashboard = false;

			Utils.CreateLogFolder(AppName);

	
			if (arg.Length > 0)
			{
				foreach (var par in arg)
				{
					// shutdown wins wherever it appears: the loop returns before the mutex is
					// touched, even if dashboard came earlier.
					if ("shutdown".Equals(par))
					{
						Log.Debug("Start shutdown.");
						foreach (var p in Process.GetProcessesByName(AppName))
						{
							if (p.Id != Process.GetCurrentProcess().Id)
							{
								Log.Info("Found active application. Shutdown it.");
								Utils.SendShutdownEvent(
									Utils.GetShutdownEventName(AppName, p.Id));
								// Each process gets 5000 ms, five seconds, to exit after the event
								// before it is killed.
								if (!p.WaitForExit(5000))
								{
									Log.Info("Can't gracefully close application.");
									p.Kill();
								}
							}
						}
						return;
					}
					if ("dashboard".Equals(par))
						isShowDashboard = true;
				}
			}

			var mutex = new Mutex(false, MutexName);
			try
			{
				// A zero timeout makes this a test without waiting: a second instance shows the
				// already-running message and quits.
				if (mutex.WaitOne(0, false))
				{
					// This fires for every thrown exception, caught ones too; a WebException is
					// logged by its message alone.
					AppDomain.CurrentDomain.FirstChanceException += (sender, args) =>
													{
														if (args.Exception is System.Net.WebException)
														{
															Log.Warn(args.Exception.Message);
															return;
														}
														Log.Warn("Unhandled exception", args.Exception);
													};
					if (!DexcomLauncher.CheckDexcomStudioIsInstalled())
					{
						Log.Warn(Resources.DexcomNotInstalled);
						MessageBox.Show(Resources.DexcomNotInstalled,
										Resources.ActOnePCClinician,
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
						Application.Exit();
						return;
					}
					if (DexcomLauncher.GetPatientDataFolder() == null)
					{
						MessageBox.Show(
							"Patient data folder not found",
							Resources.TrayIconName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						Application.Exit();
						return;
					}

					Log.Debug("Starting application. Dexcom is installed.");
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);

					AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
					{
						Log.Error("Unhandled exception",  args.ExceptionObject as Exception);
					};

					var form = ClinicianForm.GetMonitorApplication();

					var shutdownSyncThread = new Thread(() =>
						Utils.WaitShutdown(
							Utils.GetShutdownEventName(AppName, Process.GetCurrentProcess().Id)))
					{
						// As a background thread it does not keep the process alive after the
						// message loop ends.
						IsBackground = true
					};
					shutdownSyncThread.Start();

					if (isShowDashboard)
						form.OpenDashboard();

					Application.Run(form);
				}
				else
				{
					MessageBox.Show(Resources.AlreadyRunning,
						Resources.ActOnePCClinician,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
			finally
			{
				// Runs on every path, including the early returns after the message boxes.
				mutex.Close();
			}
		}
	}
}
