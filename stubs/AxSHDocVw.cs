// Stands in for AxSHDocVw, the Windows Forms wrapper of the web browser control: an empty control.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>
	/// A plain control with the designer's properties; ExecWB does nothing.
	/// </summary>
	public class AxWebBrowser : Stubs.AxControl
	{
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
		}
	}
}

namespace Stubs
{
	/// <summary>
	/// What the stand-ins for ActiveX wrappers share: a plain control with the properties and
	/// ISupportInitialize that the designer's code sets.
	/// </summary>
	public abstract class AxControl : Control, ISupportInitialize
	{
		private AxHost.State ocxState;
		private ContainerControl containingControl;

		public AxHost.State OcxState
		{
			get
			{
				return ocxState;
			}
			set
			{
				ocxState = value;
			}
		}

		public ContainerControl ContainingControl
		{
			get
			{
				return containingControl;
			}
			set
			{
				containingControl = value;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
