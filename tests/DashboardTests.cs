/*
 * Tests that the dashboard shows each patient's newest reading, and that closing it hides the
 * window until IsPreventDispose is cleared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ClinicianAOPC.Tests
{
	public class DashboardTests
	{
		[Fact]
		public void DashboardListsEachPatientWithLatestReading()
		{
			using (var folders = new DexcomFolders())
			{
				// Patient 7's readings are three hours and five minutes old, so the newer 98 must
				// win over 140. Patient 8 has only the two-day-old 201.
				folders.WritePatient("7", "2026-12-13T08:00:00+00:00",
					DexcomFolders.Reading(TimeSpan.FromHours(3), 140),
					DexcomFolders.Reading(TimeSpan.FromMinutes(5), 98));
				folders.WritePatient("8", "2026-12-13T08:00:00+00:00",
					DexcomFolders.Reading(TimeSpan.FromDays(2), 201));
				var form = DexcomFolders.NewForm();

				form.OpenDashboard();

				var rows = form.Dashboard.list.Items.Cast<ListViewItem>()
					.ToDictionary(row => row.Text, row => row.SubItems[2].Text);
				Assert.Equal("98 mg/dL", rows["7"]);
				Assert.Equal("201 mg/dL", rows["8"]);
				// Clearing the flag first lets Close dispose the window instead of hiding it.
				form.Dashboard.IsPreventDispose = false;
				form.Dashboard.Close();
			}
		}

		[Fact]
		public void ClosingHidesOnlyWhilePreventDispose()
		{
			using (var folders = new DexcomFolders())
			{
				folders.WritePatient("8", "2026-12-13T08:00:00+00:00", DexcomFolders.Reading(TimeSpan.FromHours(1), 120));
				var form = DexcomFolders.NewForm();
				form.OpenDashboard();
				form.Dashboard.Close();
				Assert.False(form.Dashboard.Visible);
				Assert.False(form.Dashboard.IsDisposed);

				// Shown again, it lists the patient added meanwhile.
				folders.WritePatient("9", "2026-12-13T08:00:00+00:00", DexcomFolders.Reading(TimeSpan.FromHours(1), 110));
				// Showing the window again refills the list, so the patient added while it was
				// hidden appears and there are two rows.
				form.OpenDashboard();
				Assert.Equal(2, form.Dashboard.list.Items.Count);

				form.Dashboard.IsPreventDispose = false;
				form.Dashboard.Close();
				Assert.True(form.Dashboard.IsDisposed);
			}
		}
	}
}
