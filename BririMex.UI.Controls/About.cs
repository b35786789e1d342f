/*
 * A fixed-size About dialog. The constructor places an icon box, a bold title, a version line and
 * an OK button at fixed pixel positions. The Title, Version and SplashIcon properties fill these
 * in after the dialog is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// The About box: the application's icon, name and version, and OK.
	/// </summary>
	public class About : Form
	{
		private PictureBox pbIcon;
		private Label lblTitle;
		private Label lblVersion;
		private Button btnOK;
		private Icon splashIcon;

		public About()
		{
			pbIcon = new PictureBox();
			pbIcon.Location = new Point(16, 16);
			pbIcon.Size = new Size(32, 32);
			pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;

			lblTitle = new Label();
			lblTitle.Location = new Point(64, 16);
			lblTitle.Size = new Size(256, 28);
			lblTitle.Font = new Font(Font.FontFamily, 14, FontStyle.Bold);

			lblVersion = new Label();
			lblVersion.Location = new Point(64, 52);
			lblVersion.Size = new Size(256, 20);

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(245, 88);
			btnOK.Size = new Size(75, 24);
			btnOK.DialogResult = DialogResult.OK;

			Text = "About";
			ClientSize = new Size(336, 124);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = btnOK;
			// OK is both the accept button and the cancel button, so Enter, Escape and a click on
			// it all close the dialog with DialogResult.OK.
			CancelButton = btnOK;
			Controls.Add(pbIcon);
			Controls.Add(lblTitle);
			Controls.Add(lblVersion);
			Controls.Add(btnOK);
		}

		public string Title
		{
			get { return lblTitle.Text; }
			set
			{
				lblTitle.Text = value;
				// The caption follows the title: a Title of "Observer" gives the caption "About
				// Observer".
				Text = "About " + value;
			}
		}

		public string Version
		{
			get { return lblVersion.Text; }
			set { lblVersion.Text = value; }
		}

		public Icon SplashIcon
		{
			get { return splashIcon; }
			set
			{
				splashIcon = value;
				// A null icon is stored, but the form icon and the picture keep what they had.
				if(value != null)
				{
					Icon = value;
					pbIcon.Image = value.ToBitmap();
				}
			}
		}
	}
}
