/*
 * Shows a sorted list of patients and raises OnSelect with the chosen one when the user clicks
 * Download, presses Enter or double-clicks; the chosen item leaves the list first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MonitorCommon.Data;

using ClinicianAOPC.Properties;

namespace ClinicianAOPC
{
	public class PatientList : Form
	{
		private Button downloadButton;
		private Button cancelButton;
		internal ListBox list;
		private Label title;
		private IContainer components;

		public delegate void OnSelectEvent(PatientInfo patientInfo);
		/// <summary>
		/// Starts as an empty handler so it can be invoked with no subscribers.
		/// </summary>
		private OnSelectEvent _onSelect = info => { };

		public event OnSelectEvent OnSelect
		{
			add { _onSelect += value; }
			remove { _onSelect -= value; }
		}

		public PatientList()
		{
			InitializeComponent();

			Icon = Resources.logo_final_forApplication_16x16;

			downloadButton.Enabled = false;
			list.SelectedIndexChanged += (sender, args) =>
			{
				// The download button is enabled only while an item is selected.
				downloadButton.Enabled = list.SelectedItem != null;
			};
			// A close by the user is cancelled and the form only hidden, so the same instance can
			// be shown again. Any other close, such as the application's exit, goes through.
			FormClosing += (sender, args) =>
			{
				if (args.CloseReason != CloseReason.UserClosing) return;
				args.Cancel = true;
				Hide();
			};
			list.KeyUp += (sender, e) =>
			{
				if (e.KeyCode == Keys.Enter)
					SelectPatient();
			};
			list.MouseDoubleClick += (sender, args) =>
			{
				SelectPatient();
			};
		}

		public void SetItems(List<PatientInfo> patients)
		{
			// Replaces every item; the list box keeps them in ToString order.
			list.Items.Clear();
			patients.ForEach(info =>
			{
				list.Items.Add(new PatientItem(info));
			});
		}

		private void downloadButton_Click(object sender, EventArgs e)
		{
			SelectPatient();
		}

		private void SelectPatient()
		{
			var selectedItem = (PatientItem)list.SelectedItem;
			if (selectedItem != null)
			{
				// The item is removed before the handler runs, so it stays gone even if the
				// handler fails, until SetItems refills the list.
				list.Items.Remove(selectedItem);
				_onSelect(selectedItem.PatientInfo);
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			downloadButton = new Button();
			cancelButton   = new Button();
			list           = new ListBox();
			title          = new Label();
			SuspendLayout();

			downloadButton.Location                = new Point(29, 322);
			downloadButton.Name                    = "downloadButton";
			downloadButton.Size                    = new Size(116, 23);
			downloadButton.TabIndex                = 1;
			downloadButton.Text                    = "Download CGM Data";
			downloadButton.UseVisualStyleBackColor = true;
			downloadButton.Click                  += downloadButton_Click;

			cancelButton.Location                = new Point(175, 322);
			cancelButton.Name                    = "cancelButton";
			cancelButton.Size                    = new Size(75, 23);
			cancelButton.TabIndex                = 2;
			cancelButton.Text                    = "Close";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click                  += cancelButton_Click;

			list.FormattingEnabled = true;
			list.Location          = new Point(29, 28);
			list.Name              = "list";
			list.Size              = new Size(221, 277);
			list.Sorted            = true;
			list.TabIndex          = 3;

			title.AutoSize = true;
			title.Font     = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
			                          GraphicsUnit.Point, ((byte)(204)));
			title.Location = new Point(71, 9);
			title.Name     = "title";
			title.Size     = new Size(113, 16);
			title.TabIndex = 4;
			title.Text     = "Select the patient:";

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode       = AutoScaleMode.Font;
			ClientSize          = new Size(275, 357);
			Controls.Add(title);
			Controls.Add(list);
			Controls.Add(cancelButton);
			Controls.Add(downloadButton);
			MaximizeBox   = false;
			MinimizeBox   = false;
			Name          = "PatientList";
			StartPosition = FormStartPosition.CenterScreen;
			Text          = "CGM Data Retrieval";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
