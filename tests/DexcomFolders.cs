using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonitorCommon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClinicianAOPC.Tests
{
	/// <summary>
	/// A Dexcom Studio laid out in a temporary folder, with ProgramFiles and ProgramData pointing at it.
	/// </summary>
	internal class DexcomFolders : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public string Studio   { get { return Path.Combine(Root, "ProgramFiles", "Dexcom", "DexcomStudio"); } }
		public string Patients { get { return Path.Combine(Root, "ProgramData", "Dexcom", "DexcomStudio", "Patients"); } }

		public DexcomFolders(bool installed = true, bool patients = true)
		{
			Environment.SetEnvironmentVariable("ProgramFiles", Path.Combine(Root, "ProgramFiles"));
			Environment.SetEnvironmentVariable("ProgramData", Path.Combine(Root, "ProgramData"));
			Directory.CreateDirectory(Studio);
			if (patients)
				Directory.CreateDirectory(Patients);
			if (!installed) return;
			var studio = Path.Combine(Studio, "DexcomStudio.exe");
			File.WriteAllText(studio, "#!/bin/sh\necho launched >> \"$(dirname \"$0\")/launches.log\"\n");
			Process.Start("chmod", "+x " + studio).WaitForExit();
		}

		public void WritePatient(string id, string modified, params Tuple<DateTimeOffset, int>[] readings)
		{
			File.WriteAllText(Path.Combine(Patients, id + ".Patient.Context.xml"), "<PatientContext />");
			File.WriteAllText(Path.Combine(Patients, id + ".Patient.AppData.xml"),
				"<PatientAppData DateModified=\"" + modified + "\">" +
				string.Concat(readings.Select(r => "<EGV DisplayTime=\"" + r.Item1.ToString("o") +
				                                   "\" Value=\"" + r.Item2 + "\" />")) +
				"</PatientAppData>");
		}

		public static Tuple<DateTimeOffset, int> Reading(TimeSpan ago, int value)
		{
			return Tuple.Create(DateTimeOffset.Now - ago, value);
		}

		/// <summary>
		/// A new application form, made on the calling thread, so its BeginInvoke runs there.
		/// </summary>
		public static ClinicianForm NewForm()
		{
			ActOneForm.Singleton = null;
			var form = ClinicianForm.GetMonitorApplication();
			_ = form.Handle;
			return form;
		}

		/// <summary>
		/// Runs the form's message loop until the application ends it, or ten seconds pass; true
		/// when the application ended it.
		/// </summary>
		public static bool Run(Form form)
		{
			var ended    = true;
			var deadline = new Timer { Interval = 10000, Enabled = true };
			deadline.Tick += (sender, args) =>
			{
				ended = false;
				Application.ExitThread();
			};
			Application.Run(form);
			deadline.Dispose();
			return ended;
		}

		/// <summary>
		/// Pumps the calling thread's messages until the condition holds or the seconds pass.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, int seconds = 10)
		{
			var until = DateTime.Now.AddSeconds(seconds);
			while (!condition() && DateTime.Now < until)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			return condition();
		}

		public void Dispose()
		{
			Directory.Delete(Root, true);
		}
	}
}
