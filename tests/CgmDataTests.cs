/*
 * Tests downloading a chosen patient's files from a local HTTP server into the temporary data
 * folder, and the choice of which listed patients to download. The first test serves canned files
 * from a background thread and drives the patient list through its button. The second compares
 * server times with local data files, where UTC offsets decide which is newer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MonitorCommon.Data;
using Xunit;

namespace ClinicianAOPC.Tests
{
	public class CgmDataTests
	{
		[Fact]
		public void ChosenPatientIsDownloadedIntoDataFolder()
		{
			using (var folders = new DexcomFolders())
			using (var server = new HttpListener())
			{
				var files = new Dictionary<string, string>
				{
					["/patients.xml"] = "<ArrayOfPatientInfo><PatientInfo><Id>55</Id><FirstName>Ada</FirstName>" +
					                    "<LastName>Lee</LastName><LastUpdate>2026-12-13T08:00:00+00:00</LastUpdate>" +
					                    "</PatientInfo></ArrayOfPatientInfo>",
					["/55.Patient.Context.xml"] = "<PatientContext />",
					["/55.Patient.AppData.xml"] = "<PatientAppData DateModified=\"2026-12-13T08:00:00+00:00\" />"
				};
				server.Prefixes.Add("http://localhost:8085/");
				server.Start();
				new Thread(() =>
				{
					// Answers exactly as many requests as there are canned files, then ends. A
					// path with no canned file gets a 404.
					for (var i = 0; i < files.Count; i++)
					{
						var context = server.GetContext();
						string file;
						if (files.TryGetValue(context.Request.Url.AbsolutePath, out file))
							context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(file), 0, Encoding.UTF8.GetByteCount(file));
						else
							context.Response.StatusCode = 404;
						context.Response.Close();
					}
				}) { IsBackground = true }.Start();
				var form = DexcomFolders.NewForm();

				form.ShowPatientList();
				var patientList = Application.OpenForms.OfType<PatientList>().Single();
				Assert.Equal("Ada Lee", patientList.list.Items.Cast<object>().Single().ToString());
				patientList.list.SelectedIndex = 0;
				patientList.Controls.OfType<Button>().Single(b => b.Text == "Download CGM Data").PerformClick();

				// The data file must arrive byte for byte and the context file must exist. The
				// downloaded patient must then leave the list.
				Assert.Equal(files["/55.Patient.AppData.xml"],
				             File.ReadAllText(Path.Combine(folders.Patients, "55.Patient.AppData.xml")));
				Assert.True(File.Exists(Path.Combine(folders.Patients, "55.Patient.Context.xml")));
				Assert.Empty(patientList.list.Items);
				patientList.Dispose();
			}
		}

		[Fact]
		public void SelectKeepsNamedPatientsThatAreNewOrNewer()
		{
			using (var folders = new DexcomFolders())
			{
				folders.WritePatient("local-a", "2026-12-13T08:00:00+00:00");
				folders.WritePatient("local-b", "2026-12-13T08:00:00+00:00");
				Func<string, string, string, PatientInfo> info = (id, firstName, lastUpdate) =>
					new PatientInfo { Id = id, FirstName = firstName, LastName = "X", LastUpdate = lastUpdate };

				// Select must drop the patient with an empty first name and the one whose local
				// file is newer. It must keep the patient with no local file, although that
				// patient's time is the oldest.
				var selected = new DataRetriever().Select(new List<PatientInfo>
				{
					info("unnamed", "", "2026-12-13T09:00:00+00:00"),
					info("remote", "Ann", "2026-12-01T09:00:00+00:00"),
					// 10:30+02:00 is 08:30 UTC, newer than the local 08:00 UTC.
					info("local-a", "Bea", "2026-12-13T10:30:00+02:00"),
					// 09:30+02:00 is 07:30 UTC, older than the local file although its clock reads later.
					info("local-b", "Cid", "2026-12-13T09:30:00+02:00")
				});

				// The expected order is the same as the input order.
				Assert.Equal(new[] { "remote", "local-a" }, selected.Select(p => p.Id));
			}
		}
	}
}
