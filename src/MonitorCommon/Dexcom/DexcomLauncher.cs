/*
 * Finds the studio's executable under ProgramFiles and its patient folder under ProgramData,
 * reading both environment variables on each call, and restarts the studio.
 */
using System;
using System.Diagnostics;
using System.IO;
using log4net;

namespace MonitorCommon.Dexcom
{
	public static class DexcomLauncher
	{
		private const string ProcessName = "DexcomStudio";

		private static readonly
			ILog Log = LogManager.GetLogger(typeof (DexcomLauncher));

		private static string StudioPath
		{
			get
			{
				return Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"),
				                    "Dexcom", "DexcomStudio", ProcessName + ".exe");
			}
		}

		public static bool CheckDexcomStudioIsInstalled()
		{
			return File.Exists(StudioPath);
		}

		/// <summary>
		/// Returns null when the folder does not exist, so callers can tell a missing folder apart.
		/// </summary>
		public static DirectoryInfo GetPatientDataFolder()
		{
			var folder = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("ProgramData"),
			                                            "Dexcom", "DexcomStudio", "Patients"));
			return folder.Exists ? folder : null;
		}

		public static void RestartDexcomStudio()
		{
			foreach (var process in Process.GetProcessesByName(ProcessName))
			{
				Log.Info("Stopping Dexcom Studio, process " + process.Id);
				process.Kill();
				// Each killed process is waited for, so the start below runs only after every old
				// instance has ended. With none running, the loop does nothing and the studio is
				// simply started.
				process.WaitForExit();
			}
			Process.Start(StudioPath);
		}
	}
}
