using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// A borderless window shown over the application's main form for Period milliseconds with
	/// the icon, title, version and product ID. Starting it also starts the activation reminder
	/// when this copy is not activated.
	/// </summary>
	public class SplashScreen : Form
	{
		private string title = "";
		private string version = "";
		private string productID = "";
		private Icon splashIcon;
		private int period;
		private Form applicationForm;
		private Timer timer;

		public SplashScreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackColor = Color.White;
			ClientSize = new Size(440, 200);
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		public Icon SplashIcon
		{
			get { return splashIcon; }
			set { splashIcon = value; }
		}

		/// <summary>
		/// Shown as given.
		/// </summary>
		public string ProductID
		{
			get { return productID; }
			set { productID = value; }
		}

		/// <summary>
		/// How long the splash stays, in milliseconds.
		/// </summary>
		public int Period
		{
			get { return period; }
			set { period = value; }
		}

		/// <summary>
		/// The form the splash is centred over and stays above.
		/// </summary>
		public Form ApplicationForm
		{
			get { return applicationForm; }
			set { applicationForm = value; }
		}

		/// <summary>
		/// Shows the splash without blocking, closes it after Period, and starts the activation
		/// reminder.
		/// </summary>
		public void Start()
		{
			// A maximized form still has its restored bounds while it loads, so its screen is used.
			Rectangle area = applicationForm.Bounds;
			if(applicationForm.WindowState == FormWindowState.Maximized)
			{
				area = Screen.FromControl(applicationForm).WorkingArea;
			}
			Location = new Point(area.X + (area.Width - Width) / 2, area.Y + (area.Height - Height) / 2);
			Owner = applicationForm;

			timer = new Timer();
			timer.Interval = period;
			timer.Tick += new EventHandler(timer_Tick);
			Show();
			timer.Start();

			if(!ActivationManager.Manager.Activated)
			{
				ActivationManager.Manager.StartNag(title);
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			timer.Stop();
			timer.Dispose();
			// Mono ignores Close on a form while another's modal dialog is up; Dispose closes it.
			Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle frame = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			g.FillRectangle(new SolidBrush(ColorManager.BackgroundColor), 0, 0, ClientSize.Width, 56);
			g.DrawRectangle(SystemPens.ControlDark, frame);

			int x = 16;
			if(splashIcon != null)
			{
				g.DrawIcon(splashIcon, new Rectangle(16, 12, 32, 32));
				x = 60;
			}
			Font titleFont = new Font(Font.FontFamily, 16, FontStyle.Bold);
			Brush brush = new SolidBrush(ColorManager.ForegroundColor);
			g.DrawString(title, titleFont, brush, x, 14);
			g.DrawString(version, Font, Brushes.Black, 16, 72);
			g.DrawString("Product ID:", Font, Brushes.Black, 16, 100);
			g.DrawString(productID, Font, Brushes.Black, new RectangleF(16, 118, ClientSize.Width - 32, ClientSize.Height - 126));
			titleFont.Dispose();
			brush.Dispose();
		}
	}
}
