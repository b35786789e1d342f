/*
 * Shows the stored colour scheme choice as two radio buttons and writes it back when the dialog is
 * saved. The constructor reads a flag from GeneralRegistry and checks Enhanced when it is true,
 * otherwise System colours. OnSave stores the Enhanced state, then closes with an OK result.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BririMex.UI.Controls ;

namespace BririMex.Observer
{
	/// <summary>
	/// Dialog for the user's colour scheme preference.
	/// </summary>
	public class Preferences : BaseDialog
	{
		private System.Windows.Forms.GroupBox gbColor;
		private System.Windows.Forms.RadioButton rbEnhanced;
		private System.Windows.Forms.RadioButton rbSystemColors;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Preferences()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			rbEnhanced.Checked = BririMex.UI.Controls.GeneralRegistry.GetColorScheme();
			// Setting the opposite value keeps one of the two buttons checked for either stored
			// flag.
			rbSystemColors.Checked = ! rbEnhanced.Checked ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		protected override void OnSave()
		{
			// Only the Enhanced state is stored; a false flag stands for System colours.
			BririMex.UI.Controls.GeneralRegistry.SetColorScheme(rbEnhanced.Checked);
			// Setting OK before Close lets code that showed the dialog with ShowDialog tell a save
			// from a cancel.
			DialogResult = DialogResult.OK ;
			Close() ;

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Preferences));
			this.gbColor = new System.Windows.Forms.GroupBox();
			this.rbSystemColors = new System.Windows.Forms.RadioButton();
			this.rbEnhanced = new System.Windows.Forms.RadioButton();
			this.gbColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbColor
			// 
			this.gbColor.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.rbSystemColors,
																				  this.rbEnhanced});
			this.gbColor.ForeColor = System.Drawing.SystemColors.Highlight;
			this.gbColor.Location = new System.Drawing.Point(16, 56);
			this.gbColor.Name = "gbColor";
			this.gbColor.Size = new System.Drawing.Size(288, 112);
			this.gbColor.TabIndex = 2;
			this.gbColor.TabStop = false;
			this.gbColor.Text = "Color Scheme";
			// 
			// rbSystemColors
			// 
			this.rbSystemColors.Location = new System.Drawing.Point(24, 64);
			this.rbSystemColors.Name = "rbSystemColors";
			this.rbSystemColors.Size = new System.Drawing.Size(168, 24);
			this.rbSystemColors.TabIndex = 1;
			this.rbSystemColors.Text = "Use System color scheme";
			// 
			// rbEnhanced
			// 
			this.rbEnhanced.Location = new System.Drawing.Point(24, 24);
			this.rbEnhanced.Name = "rbEnhanced";
			this.rbEnhanced.Size = new System.Drawing.Size(168, 24);
			this.rbEnhanced.TabIndex = 0;
			this.rbEnhanced.Text = "Use Enhanced color scheme";
			// 
			// Preferences
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 183);
			this.Controls.Add(this.gbColor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Preferences";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "User Preferences";
			this.Controls.SetChildIndex(this.gbColor, 0);
			this.gbColor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
