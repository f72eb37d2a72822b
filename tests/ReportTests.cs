/*
 * Tests the week report end to end through the form's balloons, and checks the factory's day
 * window and its null results.
 */
using System;
using Dashboard;
using MonitorCommon;
using ReportNotification.Notification;
using Xunit;

namespace ClinicianAOPC.Tests
{
	public class ReportTests
	{
		[Fact]
		public void LoadAndProduceReportShowWeekFiguresAsBalloons()
		{
			using (var folders = new DexcomFolders())
			{
				folders.WritePatient("41", "2026-12-13T08:00:00+00:00", DexcomFolders.Reading(TimeSpan.FromHours(2), 77));
				var form = DexcomFolders.NewForm();
				var icon = form.TrayIcon.TrayIcon;

				form.Show();
				Assert.True(DexcomFolders.WaitFor(() => icon.BalloonTipText.Contains("Patient 41")));
				Assert.Equal("Week report", icon.BalloonTipTitle);

				// Readings of 100, 180 and 65 average 115, so the balloon must read average 115,
				// lowest 65, highest 180 and 3 readings.
				folders.WritePatient("42", "2026-12-13T08:00:00+00:00",
					DexcomFolders.Reading(TimeSpan.FromHours(1), 100),
					DexcomFolders.Reading(TimeSpan.FromDays(3), 180),
					DexcomFolders.Reading(TimeSpan.FromDays(6), 65));
				form.ProduceReport("42");
				Assert.True(DexcomFolders.WaitFor(() => icon.BalloonTipText.Contains("Patient 42")));
				Assert.Equal("Patient 42, last 7 days: average 115 mg/dL, lowest 65, highest 180 (3 readings)",
				             icon.BalloonTipText);
				form.Close();
			}
		}

		[Fact]
		public void ReportCoversOnlyTheLastDaysAndIsNullWithoutData()
		{
			using (var folders = new DexcomFolders())
			{
				// The factory reads patient files through the provider's delegate. No form is made
				// in this test, so the delegate is set here.
				DexcomDataProvider.Instance.GetPatientFiles = PatientFileService.GetPatientFileService().GetAllPatientFiles;
				// One reading is a minute inside the seven-day window and one a minute outside, so
				// only the 90 counts. "old" has no reading in the window and "missing" has no
				// file, so both must give null.
				folders.WritePatient("edge", "2026-12-13T08:00:00+00:00",
					DexcomFolders.Reading(TimeSpan.FromDays(7) - TimeSpan.FromMinutes(1), 90),
					DexcomFolders.Reading(TimeSpan.FromDays(7) + TimeSpan.FromMinutes(1), 300));
				folders.WritePatient("old", "2026-12-13T08:00:00+00:00",
					DexcomFolders.Reading(TimeSpan.FromDays(8), 120));
				var factory = new ReportFactory();

				var report = factory.CreateSeveralDaysReport("edge", 7);
				Assert.Equal(new[] { 1, 90, 90 }, new[] { report.Count, report.Lowest, report.Highest });
				Assert.Null(factory.CreateSeveralDaysReport("old", 7));
				Assert.Null(factory.CreateSeveralDaysReport("missing", 7));
			}
		}
	}
}
