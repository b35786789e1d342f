using System;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// Knows whether this copy is activated. Nothing activates it, so it never is; while it is
	/// not, a reminder says so every few minutes until StopNag.
	/// </summary>
	public class ActivationManager
	{
		private const int NAGINTERVAL = 5 * 60 * 1000;

		private static ActivationManager manager = new ActivationManager();

		private Timer timer;
		private string title;

		private ActivationManager()
		{
		}

		/// <summary>
		/// The one instance.
		/// </summary>
		public static ActivationManager Manager
		{
			get { return manager; }
		}

		/// <summary>
		/// There is no activation key and nothing marks the copy activated.
		/// </summary>
		internal bool Activated
		{
			get { return false; }
		}

		/// <summary>
		/// Starts the reminder on the calling (UI) thread; title names the application.
		/// </summary>
		internal void StartNag(string title)
		{
			this.title = title;
			if(timer == null)
			{
				timer = new Timer();
				timer.Interval = NAGINTERVAL;
				timer.Tick += new EventHandler(timer_Tick);
			}
			timer.Start();
		}

		/// <summary>
		/// Stops the reminder (on exit).
		/// </summary>
		public void StopNag()
		{
			if(timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Stopped while the message is up, so reminders never pile up.
			timer.Stop();
			MessageBox.Show("This copy of " + title + " is not activated.", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			if(timer != null)
			{
				timer.Start();
			}
		}
	}
}
