/*
 * Lays out a one-page report layout in a form. A page of 600 by 552 holds a title panel above a
 * chart panel, and each panel is filled by a docked label or image. The constructor only runs
 * InitializeComponent, which creates the report object, page, panels and children, then resumes
 * layout once all children are added.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BririMex.Observer
{
	/// <summary>
	/// Page layout for process graph publishing.
	/// </summary>
	public class ReportDesigner : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the document properties, and its FileName starts as "default.pdf".
		/// </summary>
		private BririMex.PDFLIB.Report.SDReport sdReport1;
		private BririMex.PDFLIB.Report.SDPage pdfFirstPage;
		/// <summary>
		/// The title panel covers y 24 to 104. The chart panel starts at 104, so if the title
		/// height changes, the chart panel must move too.
		/// </summary>
		private BririMex.PDFLIB.Report.SDLayoutPanel lpTitle;
		/// <summary>
		/// Docked to fill lpTitle, so it draws right-aligned 54-point bold blue Times text across
		/// the full 560 by 80.
		/// </summary>
		private BririMex.PDFLIB.Report.SDLabel lblTitle;
		/// <summary>
		/// 104 + 416 = 520 on a page 552 high, which leaves 32 below the chart.
		/// </summary>
		private BririMex.PDFLIB.Report.SDLayoutPanel sdLayoutPanel1;
		/// <summary>
		/// Docked to fill its panel, so the picture takes the panel's 560 by 416.
		/// </summary>
		private BririMex.PDFLIB.Report.SDImage imgChart;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReportDesigner()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sdReport1 = new BririMex.PDFLIB.Report.SDReport();
			this.pdfFirstPage = new BririMex.PDFLIB.Report.SDPage();
			this.sdLayoutPanel1 = new BririMex.PDFLIB.Report.SDLayoutPanel();
			this.imgChart = new BririMex.PDFLIB.Report.SDImage();
			this.lpTitle = new BririMex.PDFLIB.Report.SDLayoutPanel();
			this.lblTitle = new BririMex.PDFLIB.Report.SDLabel();
			this.pdfFirstPage.SuspendLayout();
			this.sdLayoutPanel1.SuspendLayout();
			this.lpTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// sdReport1
			// 
			this.sdReport1.Author = null;
			this.sdReport1.CreationDate = new System.DateTime(2004, 12, 26, 21, 5, 28, 620);
			this.sdReport1.Creator = null;
			this.sdReport1.FileName = "default.pdf";
			this.sdReport1.Keywords = null;
			this.sdReport1.ModDate = new System.DateTime(0);
			this.sdReport1.Subject = null;
			this.sdReport1.Title = null;
			// 
			// pdfFirstPage
			// 
			this.pdfFirstPage.Controls.Add(this.sdLayoutPanel1);
			this.pdfFirstPage.Controls.Add(this.lpTitle);
			this.pdfFirstPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(162)));
			this.pdfFirstPage.Location = new System.Drawing.Point(32, 8);
			this.pdfFirstPage.Name = "pdfFirstPage";
			this.pdfFirstPage.Size = new System.Drawing.Size(600, 552);
			this.pdfFirstPage.TabIndex = 0;
			this.pdfFirstPage.Text = "sdPage1";
			// 
			// sdLayoutPanel1
			// 
			this.sdLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
			this.sdLayoutPanel1.Controls.Add(this.imgChart);
			this.sdLayoutPanel1.Location = new System.Drawing.Point(24, 104);
			this.sdLayoutPanel1.Name = "sdLayoutPanel1";
			this.sdLayoutPanel1.Size = new System.Drawing.Size(560, 416);
			this.sdLayoutPanel1.TabIndex = 1;
			this.sdLayoutPanel1.Text = "sdLayoutPanel1";
			// 
			// imgChart
			// 
			this.imgChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imgChart.Location = new System.Drawing.Point(0, 0);
			this.imgChart.Name = "imgChart";
			this.imgChart.Picture = null;
			this.imgChart.Size = new System.Drawing.Size(560, 416);
			this.imgChart.TabIndex = 0;
			this.imgChart.Text = "s";
			this.imgChart.Click += new System.EventHandler(this.imgChart_Click);
			// 
			// lpTitle
			// 
			this.lpTitle.BackColor = System.Drawing.SystemColors.Window;
			this.lpTitle.Controls.Add(this.lblTitle);
			this.lpTitle.Location = new System.Drawing.Point(24, 24);
			this.lpTitle.Name = "lpTitle";
			this.lpTitle.Size = new System.Drawing.Size(560, 80);
			this.lpTitle.TabIndex = 0;
			this.lpTitle.Text = "sdLayoutPanel1";
			// 
			// lblTitle
			// 
			this.lblTitle.Alignment = BririMex.PDFLIB.Report.SDAlignment.Right;
			this.lblTitle.CharSpace = 0F;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.FontBold = true;
			this.lblTitle.FontColor = System.Drawing.Color.MediumBlue;
			this.lblTitle.FontName = BririMex.PDFLIB.Report.SdFontName.TimesBold;
			this.lblTitle.FontSize = 54F;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 80);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "sdLabel1";
			this.lblTitle.WordSpace = 0F;
			// 
			// ReportDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(692, 573);
			this.Controls.Add(this.pdfFirstPage);
			this.Name = "ReportDesigner";
			this.Text = "ReportDesigner";
			this.pdfFirstPage.ResumeLayout(false);
			this.sdLayoutPanel1.ResumeLayout(false);
			this.lpTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void imgChart_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
