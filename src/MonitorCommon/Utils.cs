/*
 * Sets up file logging for each application. Lets one process ask another to shut down through a
 * named wait handle whose name joins the app name and a process id.
 */
using System;
using System.IO;
using System.Threading;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace MonitorCommon
{
	public static class Utils
	{
		public static void CreateLogFolder(string appName)
		{
			var folder = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appName, "Logs");
			Directory.CreateDirectory(folder);

			var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
			var appender = new FileAppender
			{
				File         = Path.Combine(folder, appName + ".log"),
				AppendToFile = true,
				Layout       = layout
			};
			layout.ActivateOptions();
			appender.ActivateOptions();
			BasicConfigurator.Configure(appender);
		}

		public static string GetShutdownEventName(string appName, int processId)
		{
			// For example, app Foo and process 1234 give FooShutdown1234, so the sender and the
			// waiter must agree on both parts.
			return appName + "Shutdown" + processId;
		}

		public static void SendShutdownEvent(string name)
		{
			using (var shutdown = new EventWaitHandle(false, EventResetMode.AutoReset, name))
				shutdown.Set();
		}

		/// <summary>
		/// Blocks until the named event is signalled, then exits the application as the tray's Exit does.
		/// </summary>
		public static void WaitShutdown(string name)
		{
			using (var shutdown = new EventWaitHandle(false, EventResetMode.AutoReset, name))
				shutdown.WaitOne();
			var form = ActOneForm.Singleton;
			// The wait runs on a thread other than the form's, so Exit is passed to the form's
			// thread with BeginInvoke.
			form.BeginInvoke(new Action(form.TrayIcon.Exit));
		}
	}
}
