using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// A small modal dialog that shows the latest message and percentage of an IProgressUI
	/// working on another thread, and closes itself when the work is finished.
	/// </summary>
	public class Progress : Form
	{
		private Label lblMessage;
		private ProgressBar pbPercent;
		private Button btnCancel;
		private IProgressUI ui;

		// The latest state, written by the worker thread and read by the UI thread under sync.
		private object sync = new object();
		private string message = "";
		private int percent;
		private bool finished;
		private bool pending;
		private bool closed;

		public event ProgressNotificationEventHandeler UINotification;

		public Progress(string caption, IProgressUI ui)
		{
			this.ui = ui;

			lblMessage = new Label();
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(336, 20);
			lblMessage.AutoEllipsis = true;

			pbPercent = new ProgressBar();
			pbPercent.Location = new Point(12, 36);
			pbPercent.Size = new Size(336, 20);

			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(273, 66);
			btnCancel.Size = new Size(75, 24);
			btnCancel.Click += new EventHandler(btnCancel_Click);

			Text = caption;
			ClientSize = new Size(360, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			CancelButton = btnCancel;
			Controls.Add(lblMessage);
			Controls.Add(pbPercent);
			Controls.Add(btnCancel);

			ui.Progress += new ProgressMessageEventHandeler(ui_Progress);
		}

		/// <summary>
		/// Runs on the worker thread: keeps the state and asks the UI thread to show it once the
		/// window exists; before that, OnLoad shows whatever came.
		/// </summary>
		private void ui_Progress(object sender, ProgressMessageEventArgs args)
		{
			lock(sync)
			{
				if(args.Finished)
				{
					finished = true;
				}
				else
				{
					message = args.Message;
					percent = Math.Max(0, Math.Min(100, args.Percent));
				}
				if(IsHandleCreated)
				{
					RequestApply();
				}
			}
		}

		/// <summary>
		/// Queues one ApplyState on the UI thread unless one is already waiting. Called under sync.
		/// </summary>
		private void RequestApply()
		{
			if(!pending && !closed)
			{
				pending = true;
				BeginInvoke(new MethodInvoker(ApplyState));
			}
		}

		private void ApplyState()
		{
			string msg;
			int prct;
			bool done;
			lock(sync)
			{
				pending = false;
				if(closed)
				{
					return;
				}
				msg = message;
				prct = percent;
				done = finished;
			}
			lblMessage.Text = msg;
			pbPercent.Value = prct;
			if(done)
			{
				Close();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			lock(sync)
			{
				RequestApply();
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			lock(sync)
			{
				closed = true;
				ui.Progress -= new ProgressMessageEventHandeler(ui_Progress);
			}
			base.OnClosed(e);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if(UINotification != null)
			{
				UINotification(this, new ProgressNotificationEventArgs());
			}
			Close();
		}
	}
}
