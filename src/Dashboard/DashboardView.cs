/*
 * Shows one row per patient file with its last update and latest glucose reading, rebuilt from the
 * data provider each time the window becomes visible. The provider gives the file list and parses
 * each file's readings. While IsPreventDispose holds, closing the window only hides it, so the
 * same instance is shown again until the application exits.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dashboard
{
	public class DashboardView : Form
	{
		private readonly DexcomDataProvider _dataProvider;
		internal ListView list;
		private ColumnHeader idColumn;
		private ColumnHeader updateColumn;
		private ColumnHeader glucoseColumn;
		private ColumnHeader readingTimeColumn;

		/// <summary>
		/// While true, closing only hides the window, so it can be opened again. The application
		/// sets it false on exit, so the window does not stop the exit.
		/// </summary>
		public bool IsPreventDispose { get; set; }

		public DashboardView(DexcomDataProvider dataProvider)
		{
			InitializeComponent();

			_dataProvider    = dataProvider;
			IsPreventDispose = true;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible) return;

			// Filled afresh each time it is shown, so patients added meanwhile are listed.
			list.Items.Clear();
			foreach (var patientFile in _dataProvider.GetPatientFiles())
			{
				// Sorting by Time picks the newest reading even when the file lists readings out
				// of order. A file with no readings gives null, which leaves the last two cells
				// blank.
				var latest = _dataProvider.GetReadings(patientFile).OrderBy(r => r.Time).LastOrDefault();
				list.Items.Add(new ListViewItem(new[]
				{
					patientFile.Id,
					patientFile.DataLastUpdate.ToLocalTime().ToString("g"),
					latest == null ? "" : latest.Value + " mg/dL",
					latest == null ? "" : latest.Time.ToLocalTime().ToString("g")
				}));
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (IsPreventDispose)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			list              = new ListView();
			idColumn          = new ColumnHeader();
			updateColumn      = new ColumnHeader();
			glucoseColumn     = new ColumnHeader();
			readingTimeColumn = new ColumnHeader();
			SuspendLayout();

			idColumn.Text           = "Patient";
			idColumn.Width          = 120;
			updateColumn.Text       = "Last update";
			updateColumn.Width      = 130;
			glucoseColumn.Text      = "Glucose";
			glucoseColumn.Width     = 80;
			readingTimeColumn.Text  = "Reading time";
			readingTimeColumn.Width = 130;

			list.Columns.AddRange(new[] { idColumn, updateColumn, glucoseColumn, readingTimeColumn });
			list.Dock          = DockStyle.Fill;
			list.FullRowSelect = true;
			list.Name          = "list";
			list.View          = View.Details;

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode       = AutoScaleMode.Font;
			ClientSize          = new Size(480, 300);
			Controls.Add(list);
			Name          = "DashboardView";
			StartPosition = FormStartPosition.CenterScreen;
			Text          = "Dashboard";
			ResumeLayout(false);
		}
	}
}
