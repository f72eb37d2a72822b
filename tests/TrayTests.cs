/*
 * Tests the launcher's checks against temporary folders, the studio restart, and two ways the
 * application exits: the tray's Exit item and the named shutdown event. Each exit test runs the
 * form's message loop through DexcomFolders.Run, which reports whether the loop ended before its
 * deadline.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MonitorCommon;
using MonitorCommon.Dexcom;
using Xunit;

namespace ClinicianAOPC.Tests
{
	public class TrayTests
	{
		[Fact]
		public void StartChecksFindStudioAndPatientDataFolder()
		{
			// Neither the executable nor the patient folder is created, so both checks must report
			// them as absent.
			using (new DexcomFolders(installed: false, patients: false))
			{
				Assert.False(DexcomLauncher.CheckDexcomStudioIsInstalled());
				Assert.Null(DexcomLauncher.GetPatientDataFolder());
			}
			using (var folders = new DexcomFolders())
			{
				Assert.True(DexcomLauncher.CheckDexcomStudioIsInstalled());
				Assert.Equal(folders.Patients, DexcomLauncher.GetPatientDataFolder().FullName);
			}
		}

		[Fact]
		public void RelaunchStartsDexcomStudio()
		{
			using (var folders = new DexcomFolders())
			{
				var log = Path.Combine(folders.Studio, "launches.log");
				// The fake executable appends to launches.log when it starts, so the file's
				// appearance shows that a launch happened.
				ClinicianForm.GetMonitorApplication().RestartStudio();
				Assert.True(DexcomFolders.WaitFor(() => File.Exists(log)));
			}
		}

		[Fact]
		public void ExitWithDashboardAndPatientListOpenEndsRunAndHidesIcon()
		{
			using (new DexcomFolders())
			{
				var form = DexcomFolders.NewForm();
				var exit = form.TrayIcon.TrayIcon.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Exit");
				form.OpenDashboard();
				// The user's close only hides the patient list, which must not hold up the exit.
				var patientList = new PatientList();
				patientList.Show();
				patientList.Close();
				Assert.False(patientList.IsDisposed);
				// Exit is clicked only once the loop is running, so Application.Exit can end Run.
				// The dashboard and the hidden patient list must then be disposed, not just
				// hidden.
				form.Shown += (sender, args) => exit.PerformClick();
				Assert.True(DexcomFolders.Run(form));
				Assert.False(form.TrayIcon.TrayIcon.Visible);
				Assert.True(form.Dashboard.IsDisposed);
				Assert.True(patientList.IsDisposed);
			}
		}

		[Fact]
		public void ShutdownEventEndsRun()
		{
			using (new DexcomFolders())
			{
				var form = DexcomFolders.NewForm();
				// This name must match the one WaitShutdown waits on, built from the app name and
				// this process's id.
				var name = Utils.GetShutdownEventName(Program.AppName, Process.GetCurrentProcess().Id);
				var waiting = new Thread(() => Utils.WaitShutdown(name));
				waiting.Start();
				form.Shown += (sender, args) => ThreadPool.QueueUserWorkItem(state =>
				{
					// Signals until the waiting thread has seen it, since it may not wait yet.
					while (waiting.IsAlive)
					{
						Utils.SendShutdownEvent(name);
						Thread.Sleep(100);
					}
				});
				Assert.True(DexcomFolders.Run(form));
				Assert.False(form.TrayIcon.TrayIcon.Visible);
			}
		}
	}
}
