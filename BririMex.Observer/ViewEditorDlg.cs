/*
 * Lets the user build a pivot view by dragging cube dimensions and measures from two side lists
 * onto axes in a drawing panel, then writes the chosen names back to a LogicalView. Initialize
 * fills the side lists from Cube when the form loads and restores the axes already stored in
 * logicView, so both fields must be set before the dialog is shown. Three ArrayLists hold the
 * TaskItems placed on each axis. GetArray maps a drop or click on the panel to one of these lists
 * through the axis points. DrawTicks records each item's location so a later click can pick it up
 * again. OnSave turns the lists into names, and does so only when every axis has an item and the
 * view has a name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;                      
using BririMex.Observer.LogicLayer;
using BririMex.UI.Controls;
using BririMex.UI.Controls.XPExplorerBar;

namespace BririMex.Observer
{
	public partial class ViewEditorDlg : BaseDialog
	{
		#region Dimensioning data

			const float SMALLMARGIN = 0.1f;
			const float BIGMARGIN = 0.8f;
			const float MEDIUMMARGIN = 0.6f;
			const float INTERMARGIN = 0.75f;
			const float WIDTH =4.0f;
			const string FontName = @"Tahoma";
			const float FontSize =9.0f;
			const int COUNTADD = 2;
			/// <summary>
			/// Half the length, in pixels, of the tick drawn across an axis at each label.
			/// </summary>
			const int TICKSIZE = 5;
			/// <summary>
			/// Pixel distance a point may lie off an axis line and still count as on it in
			/// GetArray.
			/// </summary>
			const int ALLOWANCE = 5;
			/// <summary>
			/// Pixel distance, in each direction, within which a click selects a placed label.
			/// </summary>
			const int VALLOWANCE = 20;
		#endregion

		#region Windows Form Designer generated code

		private System.Windows.Forms.Panel panelMainArea;
		private System.Windows.Forms.Panel panelName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox tbxViewName;
		private System.Windows.Forms.Panel panelDims;
		private System.Windows.Forms.Splitter spltDims;
		private System.Windows.Forms.Panel panelDawing;
		private Expando expdoDimensions;
		private Expando expdoMeasuers;
		/// <summary>
		/// These three lists hold TaskItem controls, not names; SaveArray turns them into names at
		/// save time.
		/// </summary>
		private ArrayList Measuers;
		private ArrayList YDims;
		private ArrayList XDims;
		internal Cube Cube;
		private System.Windows.Forms.ImageList imIcons;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.StatusBar sbHelp;
		internal LogicalView logicView;
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// Axis points used by GetArray; CenterPt is the shared bound where the Measuers and XDims
		/// ranges start.
		/// </summary>
		Point CenterPt;
		Point XDimPt ;
		Point YDimPt ;
		Point ZDimPt ;
		
		public ViewEditorDlg()
		{
			InitializeComponent();

			Measuers = new ArrayList();
			YDims = new ArrayList();
			XDims = new ArrayList();

			spltDims.BackColor = ColorManager.BackgroundColor;
			
		}

		/// <summary>
		/// Replaces dest with the Text of each TaskItem in src, in order; entries that are not
		/// TaskItems are skipped.
		/// </summary>
		protected void SaveArray(ArrayList dest, ArrayList src)
		{
			TaskItem ti = null;
			dest.Clear();
			foreach(object obj in src)
			{
				ti = obj as TaskItem;
				if(ti!=null) dest.Add(ti.Text);
			}
		}

		protected override void OnSave()
		{
			// The dialog stays open until all three axes hold at least one item and the name is
			// filled in.
			if(this.Measuers.Count == 0 ||
				this.YDims.Count==0 ||
				this.XDims.Count ==0 ||
				this.tbxViewName.Text.Length ==0)
			{
				MessageBox.Show(this,"This view can not be saved in its current state. Please give the view a name ,drag and drop at least one dimension to the Y and X axes and on measuer to the measuers axes.",
					this.Text,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			if(this.logicView!=null)
			{
				this.SaveArray(this.logicView.Measuers,this.Measuers);
				this.SaveArray(this.logicView.YDims,this.YDims);
				this.SaveArray(this.logicView.XDims,this.XDims);
				this.logicView.Name = this.tbxViewName.Text;
				// The pivot layout kept from an earlier display is laid out again from the new axes.
				this.logicView.XmlData = null;

				// Every item listed in the Dimensions side list at save time becomes a page
				// dimension.
				this.logicView.PageDims.Clear();
				foreach(TaskItem ti in this.expdoDimensions.Items)
				{
					this.logicView.PageDims.Add(ti.Text);
				}

			}

			// Setting DialogResult to OK lets the caller tell a saved view from a cancelled one.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ViewEditorDlg_Load(
			object sender, System.EventArgs e)
		{
			this.Initialize();
		}

		private void ViewEditorDlg_Resize(
			object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Cancelling keeps focus in the name box while it has no text; the error icon is cleared
		/// once text is entered.
		/// </summary>
		private void tbxViewName_Validating(
			object sender, 
			System.ComponentModel.CancelEventArgs e)
		{
			if(this.tbxViewName.Text == String.Empty)
			{
				e.Cancel = true;
				if(this.errorProvider != null)
				{
					this.errorProvider.SetError(this.tbxViewName,"Please enter a value!");
				}
			}
			else
			{
				if(this.errorProvider != null)
				{
					this.errorProvider.SetError(this.tbxViewName,String.Empty);
				}
			}
		}

		/// <summary>
		/// Returns the first item in the list whose Text equals str, or null if none matches.
		/// </summary>
		private TaskItem FindTI(Expando expdo, string str)
		{
			TaskItem ti = null;

			foreach(object obj in expdo.Items)
			{
				TaskItem i = obj as TaskItem;
				if(i!=null && i.Text == str)
				{
					ti = i;
					break;
				}
			}

			return ti;
		}
		
		private void Initialize()
		{
			const int MARGIN =16;
			const int SEP = 24;
			// Items are stacked SEP pixels apart from (16, 8), so the third item sits at y = 56.
			Point ptLoc = new Point(MARGIN,SEP/3);

			if(this.Cube!=null)
			{
				Dimension dimMeasures = null;
				foreach(Dimension dim in this.Cube.Dimensions)
				{
					// The Measures dimension is not listed as a draggable dimension; its members
					// become the measure items instead.
					if(dim.Name == "Measures")
					{
						dimMeasures = dim;
						continue;
					}
					TaskItem ti =new TaskItem();
					ti.Text = dim.Name;
					ti.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					ti.BackColor = System.Drawing.Color.Transparent;
					ti.Expando = this.expdoDimensions;
					ti.ImageIndex = 0;
					ti.ImageList = this.imIcons;
					ti.Name = dim.Name;
					ti.TabIndex = 0;
					ti.MouseDown += new System.Windows.Forms.MouseEventHandler(it_MouseDown);
					ti.Location = ptLoc;
					// The Tag holds the DimType that the drag handlers check to decide which axis
					// or list may accept the item.
					ti.Tag = DimType.Dimension;
					this.expdoDimensions.Items.Add(ti);
					ptLoc.Y += SEP;
				}
				if(dimMeasures!=null)
				{
					// The measure list starts again at the top of its own side panel.
					ptLoc= new Point(MARGIN,SEP/3);
					// Measure items come from the first level of the first hierarchy of the
					// Measures dimension.
					Hierarchy hier = dimMeasures.Hierarchies[0] as Hierarchy;
					Level level = hier.Levels[0] as Level;
					foreach(Member member in level.Members)
					{
						TaskItem ti =new TaskItem();
						ti.Text = member.Name;
						ti.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						ti.BackColor = System.Drawing.Color.Transparent;
						ti.Expando = this.expdoMeasuers;
						ti.ImageIndex = 0;
						ti.ImageList = this.imIcons;
						ti.Name = member.Name;
						ti.Tag = DimType.Measuer;
						ti.TabIndex = 0;
						ti.MouseDown += new System.Windows.Forms.MouseEventHandler(it_MouseDown);
						ti.Location = ptLoc;
						this.expdoMeasuers.Items.Add(ti);
						ptLoc.Y += SEP;
					}
				}
			}
			if(this.logicView!=null)
			{
				this.tbxViewName.Text = this.logicView.Name;
				// Each saved name is looked up again in the side list; a name the cube no longer
				// has is left out.
				foreach(string x in this.logicView.XDims)
				{
					TaskItem ti = FindTI(this.expdoDimensions,x);
					if(ti==null) continue;
					this.XDims.Add(ti);
					// Restored items are moved into the drawing panel but hidden, as the panel
					// draws their names as axis labels.
					ti.Visible = false;
					this.panelDawing.Controls.Add(ti);
				}

				foreach(string x in this.logicView.YDims)
				{
					TaskItem ti = FindTI(this.expdoDimensions,x);
					if(ti==null) continue;
					this.YDims.Add(ti);
					ti.Visible = false;
					this.panelDawing.Controls.Add(ti);
				}

				foreach(string x in this.logicView.Measuers)
				{
					TaskItem ti = FindTI(this.expdoMeasuers,x);
					if(ti==null) continue;
					this.Measuers.Add(ti);
					ti.Visible = false;
					this.panelDawing.Controls.Add(ti);
				}

				this.panelDawing.Invalidate();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewEditorDlg));
			this.panelMainArea = new System.Windows.Forms.Panel();
			this.panelDawing = new System.Windows.Forms.Panel();
			this.sbHelp = new System.Windows.Forms.StatusBar();
			this.spltDims = new System.Windows.Forms.Splitter();
			this.panelDims = new System.Windows.Forms.Panel();
			this.expdoMeasuers = new BririMex.UI.Controls.XPExplorerBar.Expando();
			this.expdoDimensions = new BririMex.UI.Controls.XPExplorerBar.Expando();
			this.panelName = new System.Windows.Forms.Panel();
			this.tbxViewName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.imIcons = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.panelMainArea.SuspendLayout();
			this.panelDawing.SuspendLayout();
			this.panelDims.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expdoMeasuers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expdoDimensions)).BeginInit();
			this.panelName.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMainArea
			// 
			this.panelMainArea.Controls.Add(this.panelDawing);
			this.panelMainArea.Controls.Add(this.spltDims);
			this.panelMainArea.Controls.Add(this.panelDims);
			this.panelMainArea.Controls.Add(this.panelName);
			this.panelMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMainArea.Location = new System.Drawing.Point(0, 42);
			this.panelMainArea.Name = "panelMainArea";
			this.panelMainArea.Size = new System.Drawing.Size(752, 363);
			this.panelMainArea.TabIndex = 1;
			// 
			// panelDawing
			// 
			this.panelDawing.AllowDrop = true;
			this.panelDawing.Controls.Add(this.sbHelp);
			this.panelDawing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDawing.Location = new System.Drawing.Point(203, 40);
			this.panelDawing.Name = "panelDawing";
			this.panelDawing.Size = new System.Drawing.Size(549, 323);
			this.panelDawing.TabIndex = 3;
			this.panelDawing.Resize += new System.EventHandler(this.panelDawing_Resize);
			this.panelDawing.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDawing_DragEnter);
			this.panelDawing.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDawing_Paint);
			this.panelDawing.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDawing_DragDrop);
			this.panelDawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDawing_MouseDown);
			// 
			// sbHelp
			// 
			this.sbHelp.Dock = System.Windows.Forms.DockStyle.Top;
			this.sbHelp.Location = new System.Drawing.Point(0, 0);
			this.sbHelp.Name = "sbHelp";
			this.sbHelp.Size = new System.Drawing.Size(549, 22);
			this.sbHelp.TabIndex = 0;
			this.sbHelp.Text = "Drag Dimensions and Measures and drop them on the appropriate axis.";
			// 
			// spltDims
			// 
			this.spltDims.BackColor = System.Drawing.Color.Blue;
			this.spltDims.Location = new System.Drawing.Point(200, 40);
			this.spltDims.Name = "spltDims";
			this.spltDims.Size = new System.Drawing.Size(3, 323);
			this.spltDims.TabIndex = 2;
			this.spltDims.TabStop = false;
			// 
			// panelDims
			// 
			this.panelDims.Controls.Add(this.expdoMeasuers);
			this.panelDims.Controls.Add(this.expdoDimensions);
			this.panelDims.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDims.Location = new System.Drawing.Point(0, 40);
			this.panelDims.Name = "panelDims";
			this.panelDims.Size = new System.Drawing.Size(200, 323);
			this.panelDims.TabIndex = 1;
			// 
			// expdoMeasuers
			// 
			this.expdoMeasuers.AllowDrop = true;
			this.expdoMeasuers.AutoScrollMargin = new System.Drawing.Size(12, 10);
			this.expdoMeasuers.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expdoMeasuers.Location = new System.Drawing.Point(8, 200);
			this.expdoMeasuers.Name = "expdoMeasuers";
			this.expdoMeasuers.Size = new System.Drawing.Size(186, 100);
			this.expdoMeasuers.TabIndex = 2;
			this.expdoMeasuers.TaskPane = null;
			this.expdoMeasuers.Text = "Measuers";
			this.expdoMeasuers.DragDrop += new System.Windows.Forms.DragEventHandler(this.expdoMeasuers_DragDrop);
			this.expdoMeasuers.DragEnter += new System.Windows.Forms.DragEventHandler(this.expdoMeasuers_DragEnter);
			// 
			// expdoDimensions
			// 
			this.expdoDimensions.AllowDrop = true;
			this.expdoDimensions.AutoScrollMargin = new System.Drawing.Size(12, 10);
			this.expdoDimensions.ExpandedHeight = 176;
			this.expdoDimensions.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expdoDimensions.Location = new System.Drawing.Point(8, 8);
			this.expdoDimensions.Name = "expdoDimensions";
			this.expdoDimensions.Size = new System.Drawing.Size(186, 176);
			this.expdoDimensions.TabIndex = 1;
			this.expdoDimensions.TaskPane = null;
			this.expdoDimensions.Text = "Dimensions";
			this.expdoDimensions.DragDrop += new System.Windows.Forms.DragEventHandler(this.expdoDimensions_DragDrop);
			this.expdoDimensions.DragEnter += new System.Windows.Forms.DragEventHandler(this.expdoDimensions_DragEnter);
			// 
			// panelName
			// 
			this.panelName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelName.Controls.Add(this.tbxViewName);
			this.panelName.Controls.Add(this.lblName);
			this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelName.Location = new System.Drawing.Point(0, 0);
			this.panelName.Name = "panelName";
			this.panelName.Size = new System.Drawing.Size(752, 40);
			this.panelName.TabIndex = 0;
			// 
			// tbxViewName
			// 
			this.tbxViewName.Location = new System.Drawing.Point(88, 8);
			this.tbxViewName.Name = "tbxViewName";
			this.tbxViewName.Size = new System.Drawing.Size(392, 20);
			this.tbxViewName.TabIndex = 0;
			this.tbxViewName.Text = "";
			this.tbxViewName.Validating += new System.ComponentModel.CancelEventHandler(this.tbxViewName_Validating);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(24, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(48, 23);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name :";
			// 
			// imIcons
			// 
			this.imIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imIcons.ImageStream")));
			this.imIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// ViewEditorDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(752, 405);
			this.Controls.Add(this.panelMainArea);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ViewEditorDlg";
			this.Text = "View Editor";
			this.Resize += new System.EventHandler(this.ViewEditorDlg_Resize);
			this.Load += new System.EventHandler(this.ViewEditorDlg_Load);
			this.Controls.SetChildIndex(this.panelMainArea, 0);
			this.panelMainArea.ResumeLayout(false);
			this.panelDawing.ResumeLayout(false);
			this.panelDims.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expdoMeasuers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expdoDimensions)).EndInit();
			this.panelName.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starting from pt, moves XSep and YSep for each item, draws its label there and stores
		/// that point as the item's Location. For example, pt (100, 50) with XSep 30 and YSep 0
		/// puts two labels at (130, 50) and (160, 50). A tick 2 * TICKSIZE long is drawn at each
		/// point, vertical when Vertical is true and horizontal otherwise.
		/// </summary>
		private void DrawTicks(Point pt, int XSep, int YSep, 
			bool Vertical,ArrayList list, Font font, Brush brush, Graphics g)
		{
			StringFormat sf = new StringFormat();
			sf.FormatFlags = Vertical ? 
				StringFormatFlags.DirectionVertical : 
				StringFormatFlags.NoClip;

			Point ptStart = new Point(0,0), ptEnd= new Point(0,0);
			Pen pen = new Pen(ColorManager.ForegroundColor,WIDTH);
			foreach(object obj in list)
			{
				pt.Y += YSep;
				pt.X += XSep;
				TaskItem ti = obj as TaskItem;
				g.DrawString(ti.Text,font,brush,pt,sf);
				// The stored location is what panelDawing_MouseDown later tests clicks against.
				ti.Location = pt;

				if(Vertical)
				{
					ptStart.Y = pt.Y - TICKSIZE; ptStart.X = pt.X;
					ptEnd.Y = pt.Y + TICKSIZE; ptEnd.X = pt.X;
				}
				else
				{
					ptStart.Y = pt.Y;ptStart.X = pt.X- TICKSIZE;
					ptEnd.Y = pt.Y; ptEnd.X = pt.X+ TICKSIZE;
				}
				g.DrawLine(pen,ptStart,ptEnd);

			}
			pen.Dispose();
			sf.Dispose();

		}

		

		/// <summary>
		/// Returns the axis list for a panel point, or null. Near the vertical line through YDimPt
		/// between YDimPt.Y and CenterPt.Y it picks Measuers. Inside the box between ZDimPt and
		/// CenterPt it picks YDims. Near the horizontal line through XDimPt between CenterPt.X and
		/// XDimPt.X it picks XDims. The tests run in that order, so a later match overrides an
		/// earlier one.
		/// </summary>
		private ArrayList GetArray(int X, int Y)
		{
			ArrayList list = null;

			if(Math.Abs(this.YDimPt.X - X)<= ALLOWANCE &&
				Y>=this.YDimPt.Y && Y <= this.CenterPt.Y)
			{
				list = this.Measuers;
			}
			if(Y>= this.ZDimPt.Y && Y <= this.CenterPt.Y &&
				X <= this.ZDimPt.X && X >= this.CenterPt.X)
			{
				list = this.YDims;
			}
			if (Math.Abs(this.XDimPt.Y - Y)<=ALLOWANCE&&
				X <= this.XDimPt.X && X >= this.CenterPt.X)
			{
				list = this.XDims;
			}

			return list;
		}

		private void panelDawing_DragEnter(
			object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		private void panelDawing_DragDrop(
			object sender, System.Windows.Forms.DragEventArgs e)
		{

			TaskItem ti = e.Data.GetData(@"BririMex.UI.Controls.XPExplorerBar.TaskItem") as TaskItem;
			// Drag coordinates are in screen space and are converted to the panel's client space
			// before the hit test.
			Point pt = this.panelDawing.PointToClient(new Point(e.X,e.Y));

			ArrayList list = this.GetArray(pt.X,pt.Y);

			if(list!=null && ti!=null)
			{
				DimType dim = (DimType)ti.Tag;
				// Dimensions may go only on the X or Y axis and measures only on the Measuers
				// axis; any other drop does nothing.
				if((dim == DimType.Dimension && list != this.Measuers) ||
					(dim == DimType.Measuer && list == this.Measuers))
				{
					ti.Location = pt;
					list.Add(ti);
					ti.Visible =false;
					this.panelDawing.Controls.Add(ti);
					this.panelDawing.Invalidate();
				}
			}
		}

		private void panelDawing_Resize(
			object sender, System.EventArgs e)
		{
			this.panelDawing.Invalidate();
		}

		/// <summary>
		/// Picks up a placed label within VALLOWANCE of the click on both axes. It shows the item
		/// again, takes it off its axis list and then starts a move drag.
		/// </summary>
		private void panelDawing_MouseDown(
			object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ArrayList list = this.GetArray(e.X,e.Y);
			if(list!=null)
			{
				foreach(object obj in list)
				{
					TaskItem ti = obj as TaskItem;
					if(Math.Abs(ti.Location.X - e.X)<= VALLOWANCE)
					{
						if(Math.Abs(ti.Location.Y - e.Y)<= VALLOWANCE)
						{
							ti.Visible = true;
							list.Remove(ti);
							ti.DoDragDrop(ti,DragDropEffects.Move);
							// The loop must stop here because the list was changed during the
							// foreach.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts a move drag from an item in one of the side lists.
		/// </summary>
		private void it_MouseDown(
			object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			TaskItem ti = sender as TaskItem;
			if(ti!=null)
			{
				ti.Visible = true;
				ti.DoDragDrop(ti,DragDropEffects.Move);
			}

		}

		/// <summary>
		/// Only dimension items are accepted; for any other item the effect is left unset, so the
		/// drop is refused.
		/// </summary>
		private void expdoDimensions_DragEnter(
			object sender, 
			System.Windows.Forms.DragEventArgs e)
		{
			TaskItem ti = e.Data.GetData(@"BririMex.UI.Controls.XPExplorerBar.TaskItem") as TaskItem;
			// A drag carrying no TaskItem is not taken.
			if(ti==null) return;
			DimType dim = (DimType)ti.Tag;
			if(dim == DimType.Dimension)
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		private void expdoDimensions_DragDrop(
			object sender, 
			System.Windows.Forms.DragEventArgs e)
		{
			TaskItem ti = e.Data.GetData(@"BririMex.UI.Controls.XPExplorerBar.TaskItem") as TaskItem;
			// The item is placed where it was dropped, converted to the side list's client
			// coordinates.
			ti.Location = this.expdoDimensions.PointToClient(new Point(e.X,e.Y));
			expdoDimensions.Items.Add(ti);
		}

		private void expdoMeasuers_DragEnter(
			object sender, 
			System.Windows.Forms.DragEventArgs e)
		{
			TaskItem ti = e.Data.GetData(@"BririMex.UI.Controls.XPExplorerBar.TaskItem") as TaskItem;
			if(ti==null) return;
			// Only measure items are accepted here; dimension items get no drop effect.
			DimType dim = (DimType)ti.Tag;
			if(dim == DimType.Measuer)
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		private void expdoMeasuers_DragDrop(
			object sender, 
			System.Windows.Forms.DragEventArgs e)
		{
			TaskItem ti = e.Data.GetData(@"BririMex.UI.Controls.XPExplorerBar.TaskItem") as TaskItem;
			ti.Location = this.expdoMeasuers.PointToClient(new Point(e.X,e.Y));
			expdoMeasuers.Items.Add(ti);
		}

	}

	#region ViewEditor Type

	/// <summary>
	/// Stored in each TaskItem's Tag to tell dimension items from measure items during drag and
	/// drop.
	/// </summary>
	public enum DimType
	{
		Dimension,
		Measuer,
	}

	#endregion

	internal enum BoxItemType
	{
		Chart,
		Note,
		Table,
	};

	public enum NodeType
	{
		Root,
		Catalog,
		Cube,
		Notes,
		Note,
		Views,
		View,
	}

	public enum ToolBarButtonTags
	{
		NewDoc,
		OpenDoc,
		SaveDoc,
		Print,
		PrintPreview,
		PageSetup,
		NewConnection,
		Refresh,
		Help,
		About,
		Prefrences,
		Exit,
		New,
		Edit,
		PublishPDF,
		PublishRTF,
		Delete,
		Properties,
		OnLine,
	}

}
