using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// A dialog with a bar at the top holding Save and Cancel. Save calls OnSave, which each
	/// dialog overrides to check and keep its data and close; Cancel closes with
	/// DialogResult.Cancel. Subclasses place their controls below the bar (y >= 56) or dock
	/// them Fill at child index 0, so the bar is laid out first.
	/// </summary>
	public class BaseDialog : Form
	{
		private Panel panelBar;
		private Button btnSave;
		private Button btnCancel;

		public BaseDialog()
		{
			btnSave = new Button();
			btnSave.Text = "Save";
			btnSave.Location = new Point(8, 8);
			btnSave.Size = new Size(75, 24);
			btnSave.CausesValidation = false;
			btnSave.Click += new EventHandler(btnSave_Click);

			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(91, 8);
			btnCancel.Size = new Size(75, 24);
			btnCancel.CausesValidation = false;
			btnCancel.Click += new EventHandler(btnCancel_Click);

			panelBar = new Panel();
			panelBar.Dock = DockStyle.Top;
			panelBar.Height = 40;
			panelBar.BorderStyle = BorderStyle.FixedSingle;
			panelBar.BackColor = ColorManager.BackgroundColor;
			panelBar.Controls.Add(btnSave);
			panelBar.Controls.Add(btnCancel);

			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Controls.Add(panelBar);
		}

		/// <summary>
		/// Called by Save. The override keeps the dialog's data, sets DialogResult and closes, or
		/// leaves the dialog open when the data is not acceptable.
		/// </summary>
		protected virtual void OnSave()
		{
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			OnSave();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
