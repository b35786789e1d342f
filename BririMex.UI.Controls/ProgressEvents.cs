using System;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// Implemented by an object that does long work on a worker thread and reports it through
	/// Progress, so that a Progress dialog can show it.
	/// </summary>
	public interface IProgressUI
	{
		event ProgressMessageEventHandeler Progress;
	}

	public delegate void ProgressMessageEventHandeler(object sender, ProgressMessageEventArgs args);

	public delegate void ProgressNotificationEventHandeler(object sender, ProgressNotificationEventArgs args);

	/// <summary>
	/// One progress report: a message and a percentage, or the news that the work is finished.
	/// </summary>
	public class ProgressMessageEventArgs : EventArgs
	{
		private string message;
		private int percent;
		private bool finished;

		public ProgressMessageEventArgs(string message, int percent)
		{
			this.message = message;
			this.percent = percent;
		}

		public ProgressMessageEventArgs(bool finished)
		{
			this.finished = finished;
		}

		public string Message
		{
			get { return message; }
		}

		public int Percent
		{
			get { return percent; }
		}

		public bool Finished
		{
			get { return finished; }
		}
	}

	/// <summary>
	/// Raised by the Progress dialog when the user cancels.
	/// </summary>
	public class ProgressNotificationEventArgs : EventArgs
	{
	}
}
