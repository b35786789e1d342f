using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.Observer
{
	public partial class MainWindow
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainWindow());
		}

		/// <summary>
		/// Keeps where the tree was clicked, so the context menu opens for the node under the mouse.
		/// </summary>
		private void Projecttree_MouseDown(object sender, MouseEventArgs e)
		{
			mouseLocation = new Point(e.X, e.Y);
		}
	}
}
