/*
 * Main window of a Windows Forms application that keeps a document of OLAP connections, shows it
 * as a tree, displays the selected node and saves, prints or publishes it. The tree always has the
 * shape root, catalog, cube, "Views", view, "Notes", note. The Get* helpers rely on that fixed
 * depth: they walk up from MenuNode to find the matching objects in the document's dictionaries.
 * Toolbar buttons, menu items and tree context-menu items all call the same action methods. Those
 * methods change the document, set Modified and finish with RefreshDisplay or PopulateTree. A view
 * node is shown in an OWC pivot table with a chart bound to it; every other node is written as
 * formatted text into rtbData.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using BririMex.Observer.LogicLayer ;
using BririMex.UI.Controls ;
using OWC11 ;
using msdatasrc ;
using Microsoft.ApplicationBlocks.ExceptionManagement ;
using System.Runtime.Serialization.Formatters.Binary ;
using System.IO ;
using BririMex.PDFLIB;

namespace BririMex.Observer
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Separator between the application name and the document name in the title; AppName
		/// splits on its first occurrence, and Astrik marks unsaved changes.
		/// </summary>
		private const string Sep = "-" ;
		private const string Astrik = "*" ;
		/// <summary>
		/// The chart and the pivot table are exported as gif files for printing and publishing,
		/// each ImageSize pixels wide and high.
		/// </summary>
		private const string ImageType = "gif" ;
		private const string HtmlType = "html" ;
		private const int ImageSize = 1200 ;
		private const string HelpFileName = "Observer.chm" ;
		private const string FontName = "Tahoma" ;
		/// <summary>
		/// Heading and body sizes used by AddH1, AddH2 and AddText; H3FontSize serves AddH3 and
		/// AddBulet and also the top offset of printed page titles.
		/// </summary>
		private const float HeadingFontSize = 14.0f ;
		private const float SubHeadingFontSize = 12.0f ;
		private const float RegularFontSize = 9.0f ;
		private const int LINESPACING = 10;
		private const int WIDTH = 2;  
		private const float H1FontSize = 14.0f ;
		private const float H2FontSize = 12.0f ;
		private const float H3FontSize = 10.0f ;
		private const float RFontSize = 9.0f ;
		/// <summary>
		/// RTF prefix for a note: it declares a Tahoma and Microsoft Sans Serif font table and one
		/// navy colour, then opens a centred, underlined, bold paragraph at 14 points (fs28 counts
		/// half points) for the note's name.
		/// </summary>
		private const string RTFHEADER = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Tahoma;}{\f1\fnil\fcharset0 Microsoft Sans Serif;}}{\colortbl ;\red0\green0\blue128;}\viewkind4\uc1\pard\qc\cf1\ul\b\f0\fs28 " ;
		/// <summary>
		/// Ends the title paragraph and switches to regular 8.5 point text (fs17) in the second
		/// font; callers append the note's own RTF from its font table onward, so the note's outer
		/// header is left out.
		/// </summary>
		private const string RTFEND = @"\par\pard\cf0\ulnone\b0\f1\fs17" ;
		/// <summary>
		/// Every view chart uses this type, set in DisplayView.
		/// </summary>
		private const ChartChartTypeEnum THREEDCHART = ChartChartTypeEnum.chChartTypeColumnClustered3D ;
		private System.Windows.Forms.Panel panelFull;
		private System.Windows.Forms.Panel panelTable;
		private System.Windows.Forms.Panel panelChart;
		private System.Windows.Forms.Splitter splitterTree;
		private System.Windows.Forms.Panel TreePanel;
		private System.Windows.Forms.TreeView Projecttree;
		private System.Windows.Forms.ContextMenu cmTree;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ImageList imageListTree;
		private AxOWC11.AxChartSpace axChartSpace;
		private System.ComponentModel.IContainer components;
		private AxOWC11.AxPivotTable axPivotTable;
		/// <summary>
		/// The model being edited; NewDocument and OpenDoc replace it, and its Modified flag drives
		/// the title asterisk and the save prompt.
		/// </summary>
		private Document document;
		/// <summary>
		/// The node that commands act on; it is set by tree selection, by the context menu popup
		/// and by RefreshDisplay, and DeleteCatalog clears it until the tree is rebuilt.
		/// </summary>
		private TreeNode MenuNode = null;
		/// <summary>
		/// Shows every non-view node as formatted text and also serves as the buffer for printed
		/// notes and published RTF, so those operations overwrite what it displays.
		/// </summary>
		private UI.Controls.RichTextBoxPrintCtrl rtbData;
		private System.Windows.Forms.ToolBarButton tbbNew;
		private System.Windows.Forms.ToolBarButton tbbOpen;
		private System.Windows.Forms.ToolBarButton tbbSave;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ToolBarButton tbbPreview;
		private System.Windows.Forms.ToolBarButton tbbsep1;
		private System.Windows.Forms.ToolBarButton tbbSep2;
		private System.Windows.Forms.ToolBarButton tbbHelp;
		private System.Windows.Forms.ToolBarButton tbbAbout;
		private System.Windows.Forms.ToolBarButton tbbExit;
		private System.Windows.Forms.ToolBar tbMain;
		private System.Windows.Forms.ToolBarButton tbbNewView;
		private System.Windows.Forms.ToolBarButton tbbEditView;
		private System.Windows.Forms.ToolBarButton tbbSepView1;
		private System.Windows.Forms.ToolBar tbDocument;
		private System.Windows.Forms.Splitter splitterView;
		private System.Windows.Forms.ToolBarButton tbbDBCON;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbProperties;
		private System.Windows.Forms.ToolBarButton tbbSepView2;
		private System.Windows.Forms.ToolBarButton tbbRefreshView;
		private System.Windows.Forms.ToolBarButton tbbConnect;
		private System.Windows.Forms.ImageList imageListSideToolBar;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.ToolBarButton tbbPageSetup;
		private System.Windows.Forms.ToolBarButton tbbNewConnection;
		private System.Windows.Forms.ToolBarButton tbbRefresh;
		private System.Windows.Forms.ToolBarButton tbbSep3;
		private System.Windows.Forms.ToolBarButton tbbSysProperties;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		/// <summary>
		/// Type of the node currently displayed; RefreshDisplay redraws according to it.
		/// </summary>
		private NodeType DisplayMode = NodeType.Root ;
		/// <summary>
		/// Set true the first time a view is shown and not cleared anywhere in this class; while
		/// DisplayMode is View it makes AfterSelect store the pivot layout before the display
		/// changes.
		/// </summary>
		private bool bViewDisplayed = false;
		/// <summary>
		/// View last loaded into the pivot table; SaveViewChanges writes the layout back into it,
		/// and view printing uses its name and notes.
		/// </summary>
		private LogicalView displayedView = null;
		private System.Windows.Forms.ToolBarButton tbbPublishPDF;
		/// <summary>
		/// Point that cmTree_Popup passes to GetNodeAt to find the node under the mouse; it starts
		/// at 0,0.
		/// </summary>
		private Point mouseLocation = new System.Drawing.Point();
		/// <summary>
		/// HTML of the pivot table, used only to estimate how many pages a view print needs.
		/// </summary>
		private string tempHTMLTable = null;
		/// <summary>
		/// Paths of the temporary gif exports; each export creates new ones, and the view print
		/// handler reads them while it draws pages.
		/// </summary>
		private string chartFileName = null;
		private string tableFileName = null;
		private System.Windows.Forms.ToolBarButton tbbRTFFile;
		/// <summary>
		/// Hidden helper box: AddNote loads a note's RTF here and copies it, so the formatted text
		/// can be pasted into rtbData.
		/// </summary>
		private UI.Controls.RichTextBoxPrintCtrl rtbSimple;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFile_NewProject;
		private System.Windows.Forms.MenuItem miFile_SaveProject;
		private System.Windows.Forms.MenuItem miFile_OpenFile;
		private System.Windows.Forms.MenuItem miFile_Separator1;
		private System.Windows.Forms.MenuItem miFile_Print;
		private System.Windows.Forms.MenuItem miFile_PrintPreview;
		private System.Windows.Forms.MenuItem miFile_PageSetup;
		private System.Windows.Forms.MenuItem miFile_Separator2;
		private System.Windows.Forms.MenuItem miFile_Prefrences;
		private System.Windows.Forms.MenuItem miFile_Separator3;
		private System.Windows.Forms.MenuItem miFile_Exit;
		private System.Windows.Forms.MenuItem miItem;
		private System.Windows.Forms.MenuItem miItem_NewItem;
		private System.Windows.Forms.MenuItem miItem_EditItem;
		private System.Windows.Forms.MenuItem miItem_Delete;
		private System.Windows.Forms.MenuItem miItem_Separator1;
		private System.Windows.Forms.MenuItem miItem_PDF;
		private System.Windows.Forms.MenuItem miItem_Separator2;
		private System.Windows.Forms.MenuItem miItem_Properties;
		private System.Windows.Forms.MenuItem miItem_Refresh;
		private System.Windows.Forms.MenuItem miDatabase;
		private System.Windows.Forms.MenuItem miDatabase_NewConnection;
		private System.Windows.Forms.MenuItem miDatabase_Properties;
		private System.Windows.Forms.MenuItem miDatabase_Refresh;
		private System.Windows.Forms.MenuItem miView;
		private System.Windows.Forms.MenuItem miView_MenuToolBar;
		private System.Windows.Forms.MenuItem miView_ItemToolbar;
		private System.Windows.Forms.MenuItem miView_Chart;
		private System.Windows.Forms.MenuItem miView_Table;
		private System.Windows.Forms.MenuItem miView_Separator1;
		private System.Windows.Forms.MenuItem miView_Separator2;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelp_Content;
		private System.Windows.Forms.MenuItem miHelp_About;
		private AxSHDocVw.AxWebBrowser axWebBrowser;
		private System.Windows.Forms.MenuItem miView_ProjectTree;

		/// <summary>
		/// Builds the controls, creates an empty document and styles it, then lays out the view
		/// panels hidden, tags the toolbar buttons and finally opens a new document so the tree and
		/// title exist.
		/// </summary>
		public MainWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// NewDocument calls ShouldSave, which reads document.Modified, so a document must
			// exist before that call.
			document = new Document();
			SetColors();
			// rtbData fills the part of panelFull the view panels leave free and is read-only, so
			// users can look at text but not change it.
			rtbData.Dock = DockStyle.Fill ;
			rtbData.Enabled = true ;
			rtbData.ReadOnly = true ;
 
			rtbSimple.Dock = DockStyle.Fill ;
			rtbSimple.Enabled = true ;
			rtbSimple.ReadOnly = true ;
			rtbSimple.Visible = false;
			// Chart on top, table filling the rest below it; all three parts stay hidden until
			// HideControls is given a view node.
			panelChart.Dock = DockStyle.Top ;
			panelTable.Dock = DockStyle.Fill ;
			axPivotTable.Dock = DockStyle.Fill ;
			panelTable.Visible = false ;
			panelChart.Visible = false ;
			splitterView.Visible = false ;

			// Both toolbar click handlers cast e.Button.Tag to ToolBarButtonTags, so every
			// clickable button must carry a tag from this enum.
			tbbNew.Tag = ToolBarButtonTags.NewDoc ;
			tbbOpen.Tag = ToolBarButtonTags.OpenDoc ;
			tbbSave.Tag = ToolBarButtonTags.SaveDoc ;
			tbbPrint.Tag = ToolBarButtonTags.Print ;
			tbbPreview.Tag = ToolBarButtonTags.PrintPreview ;
			tbbNewConnection.Tag = ToolBarButtonTags.NewConnection ;
			tbbRefresh.Tag = ToolBarButtonTags.Refresh ;

			tbbHelp.Tag = ToolBarButtonTags.Help ;
			tbbAbout.Tag = ToolBarButtonTags.About ;
			tbbSysProperties.Tag = ToolBarButtonTags.Prefrences ;
			tbbPageSetup.Tag = ToolBarButtonTags.PageSetup ;
			tbbExit.Tag = ToolBarButtonTags.Exit ;

			// Side toolbar buttons reuse NewConnection and Refresh from the main toolbar, so both
			// bars reach the same actions.
			tbbDBCON.Tag = ToolBarButtonTags.NewConnection ;
			tbbNewView.Tag = ToolBarButtonTags.New ;
			tbbEditView.Tag = ToolBarButtonTags.Edit ;
			tbbDelete.Tag = ToolBarButtonTags.Delete ;
			tbbProperties.Tag = ToolBarButtonTags.Properties ;
			tbbRefreshView.Tag = ToolBarButtonTags.Refresh ;
			tbbConnect.Tag = ToolBarButtonTags.OnLine ;

			tbbPublishPDF.Tag = ToolBarButtonTags.PublishPDF ;
			tbbRTFFile.Tag = ToolBarButtonTags.PublishRTF ;

			// The Online and RTF buttons are hidden, although tbDocument_ButtonClick still handles
			// their tags.
			tbbConnect.Visible = false ;
			tbbRTFFile.Visible = false ;
 
			Projecttree.MouseDown += new System.Windows.Forms.MouseEventHandler(Projecttree_MouseDown);

			//View menu item visibilty-Start

			miView_Chart.Visible = false;
			// The Chart and Table items in the View menu are hidden along with their separator.
			miView_Table.Visible = false ;
			miView_Separator1.Visible = false;

			//View menu item visibilty-End




			NewDocument();
			// Both OWC controls get handlers that cancel their built-in context menus.
			axChartSpace.BeforeContextMenu +=new IChartEvents_BeforeContextMenuEventHandler(axChartSpace_BeforeContextMenu);
			axPivotTable.BeforeContextMenu +=new IPivotControlEvents_BeforeContextMenuEventHandler(axPivotTable_BeforeContextMenu);
 		}

		/// <summary>
		/// Returns the title text before the first Sep; with none, or with Sep as the first
		/// character, the whole title is returned. For example, "Observer-Sales*" gives "Observer".
		/// </summary>
		internal string AppName()
		{
			int index = Text.IndexOf(Sep);
			if (index > 0)
			{
				return Text.Substring(0, index);
			}

			return Text;
		}

		/// <summary>
		/// Applies the ColorManager colours to the panels, splitters, main toolbar and text box; it
		/// runs at start-up and after the preferences dialog is accepted.
		/// </summary>
		private void SetColors()
		{
			panelChart.BackColor = ColorManager.BackgroundColor;
			panelTable.BackColor = ColorManager.BackgroundColor;
			splitterTree.BackColor = ColorManager.BackgroundColor;
			splitterView.BackColor = ColorManager.BackgroundColor;
			this.BackColor = ColorManager.BackgroundColor;
			tbMain.BackColor = ColorManager.BackgroundColor;
			rtbData.BackColor = ColorManager.BackgroundColor;
			rtbData.ForeColor = ColorManager.ForegroundColor;
			this.BackColor = ColorManager.BackgroundColor;
			panelFull.BackColor = ColorManager.BackgroundColor ;
			rtbData.Refresh();
		}

		/// <summary>
		/// Rebuilds the title as application name, Sep and document name, plus Astrik when
		/// modified, such as "Observer-Sales*". It also renames the tree root, so the tree must be
		/// populated first.
		/// </summary>
		protected void UpdateTitle()
		{
			// Starting from AppName removes the previous document name and asterisk, so the parts
			// are not added twice.
			Text = AppName();
			Text = Text + Sep + document.Name;
			Projecttree.Nodes[0].Text = document.Name;
			if (document.Modified)
			{
				Text += Astrik;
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



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.panelFull = new System.Windows.Forms.Panel();
			this.splitterView = new System.Windows.Forms.Splitter();
			this.rtbData = new BririMex.UI.Controls.RichTextBoxPrintCtrl();
			this.panelTable = new System.Windows.Forms.Panel();
			this.rtbSimple = new BririMex.UI.Controls.RichTextBoxPrintCtrl();
			this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.axPivotTable = new AxOWC11.AxPivotTable();
			this.panelChart = new System.Windows.Forms.Panel();
			this.axChartSpace = new AxOWC11.AxChartSpace();
			this.splitterTree = new System.Windows.Forms.Splitter();
			this.TreePanel = new System.Windows.Forms.Panel();
			this.Projecttree = new System.Windows.Forms.TreeView();
			this.cmTree = new System.Windows.Forms.ContextMenu();
			this.imageListTree = new System.Windows.Forms.ImageList(this.components);
			this.tbDocument = new System.Windows.Forms.ToolBar();
			this.tbbDBCON = new System.Windows.Forms.ToolBarButton();
			this.tbbSepView1 = new System.Windows.Forms.ToolBarButton();
			this.tbbNewView = new System.Windows.Forms.ToolBarButton();
			this.tbbEditView = new System.Windows.Forms.ToolBarButton();
			this.tbbPublishPDF = new System.Windows.Forms.ToolBarButton();
			this.tbbRTFFile = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbbSepView2 = new System.Windows.Forms.ToolBarButton();
			this.tbbProperties = new System.Windows.Forms.ToolBarButton();
			this.tbbRefreshView = new System.Windows.Forms.ToolBarButton();
			this.tbbConnect = new System.Windows.Forms.ToolBarButton();
			this.imageListSideToolBar = new System.Windows.Forms.ImageList(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tbbNew = new System.Windows.Forms.ToolBarButton();
			this.tbbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbbSave = new System.Windows.Forms.ToolBarButton();
			this.tbbPrint = new System.Windows.Forms.ToolBarButton();
			this.tbbPreview = new System.Windows.Forms.ToolBarButton();
			this.tbbsep1 = new System.Windows.Forms.ToolBarButton();
			this.tbbSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbbHelp = new System.Windows.Forms.ToolBarButton();
			this.tbbAbout = new System.Windows.Forms.ToolBarButton();
			this.tbbExit = new System.Windows.Forms.ToolBarButton();
			this.tbMain = new System.Windows.Forms.ToolBar();
			this.tbbSep3 = new System.Windows.Forms.ToolBarButton();
			this.tbbPageSetup = new System.Windows.Forms.ToolBarButton();
			this.tbbNewConnection = new System.Windows.Forms.ToolBarButton();
			this.tbbRefresh = new System.Windows.Forms.ToolBarButton();
			this.tbbSysProperties = new System.Windows.Forms.ToolBarButton();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miFile_NewProject = new System.Windows.Forms.MenuItem();
			this.miFile_OpenFile = new System.Windows.Forms.MenuItem();
			this.miFile_SaveProject = new System.Windows.Forms.MenuItem();
			this.miFile_Separator1 = new System.Windows.Forms.MenuItem();
			this.miFile_Print = new System.Windows.Forms.MenuItem();
			this.miFile_PrintPreview = new System.Windows.Forms.MenuItem();
			this.miFile_PageSetup = new System.Windows.Forms.MenuItem();
			this.miFile_Separator2 = new System.Windows.Forms.MenuItem();
			this.miFile_Prefrences = new System.Windows.Forms.MenuItem();
			this.miFile_Separator3 = new System.Windows.Forms.MenuItem();
			this.miFile_Exit = new System.Windows.Forms.MenuItem();
			this.miItem = new System.Windows.Forms.MenuItem();
			this.miItem_NewItem = new System.Windows.Forms.MenuItem();
			this.miItem_EditItem = new System.Windows.Forms.MenuItem();
			this.miItem_Delete = new System.Windows.Forms.MenuItem();
			this.miItem_Separator1 = new System.Windows.Forms.MenuItem();
			this.miItem_PDF = new System.Windows.Forms.MenuItem();
			this.miItem_Separator2 = new System.Windows.Forms.MenuItem();
			this.miItem_Properties = new System.Windows.Forms.MenuItem();
			this.miItem_Refresh = new System.Windows.Forms.MenuItem();
			this.miDatabase = new System.Windows.Forms.MenuItem();
			this.miDatabase_NewConnection = new System.Windows.Forms.MenuItem();
			this.miDatabase_Properties = new System.Windows.Forms.MenuItem();
			this.miDatabase_Refresh = new System.Windows.Forms.MenuItem();
			this.miView = new System.Windows.Forms.MenuItem();
			this.miView_MenuToolBar = new System.Windows.Forms.MenuItem();
			this.miView_ItemToolbar = new System.Windows.Forms.MenuItem();
			this.miView_Separator2 = new System.Windows.Forms.MenuItem();
			this.miView_ProjectTree = new System.Windows.Forms.MenuItem();
			this.miView_Separator1 = new System.Windows.Forms.MenuItem();
			this.miView_Chart = new System.Windows.Forms.MenuItem();
			this.miView_Table = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelp_Content = new System.Windows.Forms.MenuItem();
			this.miHelp_About = new System.Windows.Forms.MenuItem();
			this.panelFull.SuspendLayout();
			this.panelTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axPivotTable)).BeginInit();
			this.panelChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axChartSpace)).BeginInit();
			this.TreePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelFull
			// 
			this.panelFull.Controls.Add(this.splitterView);
			this.panelFull.Controls.Add(this.rtbData);
			this.panelFull.Controls.Add(this.panelTable);
			this.panelFull.Controls.Add(this.panelChart);
			this.panelFull.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFull.Location = new System.Drawing.Point(270, 43);
			this.panelFull.Name = "panelFull";
			this.panelFull.Size = new System.Drawing.Size(742, 370);
			this.panelFull.TabIndex = 12;
			// 
			// splitterView
			// 
			this.splitterView.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterView.Location = new System.Drawing.Point(0, 120);
			this.splitterView.Name = "splitterView";
			this.splitterView.Size = new System.Drawing.Size(742, 3);
			this.splitterView.TabIndex = 5;
			this.splitterView.TabStop = false;
			// 
			// rtbData
			// 
			this.rtbData.Enabled = false;
			this.rtbData.Location = new System.Drawing.Point(600, 88);
			this.rtbData.Name = "rtbData";
			this.rtbData.TabIndex = 4;
			this.rtbData.Text = "richTextBox1";
			// 
			// panelTable
			// 
			this.panelTable.Controls.Add(this.rtbSimple);
			this.panelTable.Controls.Add(this.axWebBrowser);
			this.panelTable.Controls.Add(this.axPivotTable);
			this.panelTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTable.Location = new System.Drawing.Point(0, 120);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(742, 250);
			this.panelTable.TabIndex = 2;
			this.panelTable.Visible = false;
			// 
			// rtbSimple
			// 
			this.rtbSimple.Enabled = false;
			this.rtbSimple.Location = new System.Drawing.Point(512, 40);
			this.rtbSimple.Name = "rtbSimple";
			this.rtbSimple.TabIndex = 5;
			this.rtbSimple.Text = "richTextBox1";
			// 
			// axWebBrowser
			// 
			this.axWebBrowser.ContainingControl = this;
			this.axWebBrowser.Enabled = true;
			this.axWebBrowser.Location = new System.Drawing.Point(632, 72);
			this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
			this.axWebBrowser.Size = new System.Drawing.Size(300, 150);
			this.axWebBrowser.TabIndex = 1;
			this.axWebBrowser.Visible = false;
			// 
			// axPivotTable
			// 
			this.axPivotTable.ContainingControl = this;
			this.axPivotTable.DataSource = null;
			this.axPivotTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axPivotTable.Enabled = true;
			this.axPivotTable.Location = new System.Drawing.Point(0, 0);
			this.axPivotTable.Name = "axPivotTable";
			this.axPivotTable.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axPivotTable.OcxState")));
			this.axPivotTable.Size = new System.Drawing.Size(502, 195);
			this.axPivotTable.TabIndex = 0;
			this.axPivotTable.Visible = false;
			// 
			// panelChart
			// 
			this.panelChart.Controls.Add(this.axChartSpace);
			this.panelChart.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelChart.Location = new System.Drawing.Point(0, 0);
			this.panelChart.Name = "panelChart";
			this.panelChart.Size = new System.Drawing.Size(742, 420);
			this.panelChart.TabIndex = 0;
			this.panelChart.Visible = false;
			this.panelChart.Paint += new System.Windows.Forms.PaintEventHandler(this.panelChart_Paint);
			// 
			// axChartSpace
			// 
			this.axChartSpace.ContainingControl = this;
			this.axChartSpace.DataSource = null;
			this.axChartSpace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axChartSpace.Enabled = true;
			this.axChartSpace.Location = new System.Drawing.Point(0, 0);
			this.axChartSpace.Name = "axChartSpace";
			this.axChartSpace.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axChartSpace.OcxState")));
			this.axChartSpace.Size = new System.Drawing.Size(742, 120);
			this.axChartSpace.TabIndex = 0;
			this.axChartSpace.Visible = false;
			// 
			// splitterTree
			// 
			this.splitterTree.Location = new System.Drawing.Point(267, 43);
			this.splitterTree.Name = "splitterTree";
			this.splitterTree.Size = new System.Drawing.Size(3, 370);
			this.splitterTree.TabIndex = 11;
			this.splitterTree.TabStop = false;
			// 
			// TreePanel
			// 
			this.TreePanel.Controls.Add(this.Projecttree);
			this.TreePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.TreePanel.Location = new System.Drawing.Point(67, 43);
			this.TreePanel.Name = "TreePanel";
			this.TreePanel.Size = new System.Drawing.Size(200, 370);
			this.TreePanel.TabIndex = 10;
			// 
			// Projecttree
			// 
			this.Projecttree.ContextMenu = this.cmTree;
			this.Projecttree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Projecttree.ImageList = this.imageListTree;
			this.Projecttree.Location = new System.Drawing.Point(0, 0);
			this.Projecttree.Name = "Projecttree";
			this.Projecttree.Size = new System.Drawing.Size(200, 370);
			this.Projecttree.TabIndex = 0;
			this.Projecttree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Projecttree_AfterSelect);
			// 
			// cmTree
			// 
			this.cmTree.Popup += new System.EventHandler(this.cmTree_Popup);
			// 
			// imageListTree
			// 
			this.imageListTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
			this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListSideToolBar
			// 
			this.imageListSideToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListSideToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSideToolBar.ImageStream")));
			this.imageListSideToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tbDocument
			// 
			this.tbDocument.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbDocument.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.tbbDBCON,
																						   this.tbbSepView1,
																						   this.tbbNewView,
																						   this.tbbEditView,
																						   this.tbbPublishPDF,
																						   this.tbbRTFFile,
																						   this.tbbDelete,
																						   this.tbbSepView2,
																						   this.tbbProperties,
																						   this.tbbRefreshView,
																						   this.tbbConnect});
			this.tbDocument.ButtonSize = new System.Drawing.Size(60, 36);
			this.tbDocument.Dock = System.Windows.Forms.DockStyle.Left;
			this.tbDocument.DropDownArrows = true;
			this.tbDocument.ImageList = this.imageListSideToolBar;
			this.tbDocument.Location = new System.Drawing.Point(0, 43);
			this.tbDocument.Name = "tbDocument";
			this.tbDocument.ShowToolTips = true;
			this.tbDocument.Size = new System.Drawing.Size(67, 370);
			this.tbDocument.TabIndex = 1;
			this.tbDocument.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbDocument_ButtonClick);
			// 
			// tbbDBCON
			// 
			this.tbbDBCON.ImageIndex = 0;
			this.tbbDBCON.Text = "DB";
			this.tbbDBCON.ToolTipText = "DB Connection";
			// 
			// tbbSepView1
			// 
			this.tbbSepView1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbNewView
			// 
			this.tbbNewView.ImageIndex = 1;
			this.tbbNewView.Text = "New";
			this.tbbNewView.ToolTipText = "New";
			// 
			// tbbEditView
			// 
			this.tbbEditView.ImageIndex = 2;
			this.tbbEditView.Text = "Edit";
			this.tbbEditView.ToolTipText = "Edit";
			// 
			// tbbPublishPDF
			// 
			this.tbbPublishPDF.ImageIndex = 7;
			this.tbbPublishPDF.Text = "PDF";
			this.tbbPublishPDF.ToolTipText = "Print to a PDF";
			// 
			// tbbRTFFile
			// 
			this.tbbRTFFile.ImageIndex = 8;
			this.tbbRTFFile.Text = "RTF";
			this.tbbRTFFile.ToolTipText = "Print to a Word compatible format";
			// 
			// tbbDelete
			// 
			this.tbbDelete.ImageIndex = 3;
			this.tbbDelete.Text = "Delete";
			this.tbbDelete.ToolTipText = "Delete";
			// 
			// tbbSepView2
			// 
			this.tbbSepView2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbProperties
			// 
			this.tbbProperties.ImageIndex = 4;
			this.tbbProperties.Text = "Properties";
			this.tbbProperties.ToolTipText = "Properties";
			// 
			// tbbRefreshView
			// 
			this.tbbRefreshView.ImageIndex = 5;
			this.tbbRefreshView.Text = "Refresh";
			this.tbbRefreshView.ToolTipText = "Refresh";
			// 
			// tbbConnect
			// 
			this.tbbConnect.ImageIndex = 6;
			this.tbbConnect.Pushed = true;
			this.tbbConnect.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbConnect.Text = "Online";
			this.tbbConnect.ToolTipText = "Connect to DB Online";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			this.printDialog.PrintToFile = true;
			// 
			// printDocument
			// 
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_EndPrint);
			this.printDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDocument_QueryPageSettings);
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Enabled = true;
			this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
			this.printPreviewDialog.Location = new System.Drawing.Point(752, 17);
			this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog.Visible = false;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "Observer Files|*.obs|All files|*.*";
			this.saveFileDialog.Title = "Open current Observer document";
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Observer Files|*.obs|All files|*.*";
			this.openFileDialog.Title = "Open an Observer document";
			// 
			// tbbNew
			// 
			this.tbbNew.ImageIndex = 0;
			this.tbbNew.Text = "New";
			this.tbbNew.ToolTipText = "New Document";
			// 
			// tbbOpen
			// 
			this.tbbOpen.ImageIndex = 1;
			this.tbbOpen.Text = "Open";
			this.tbbOpen.ToolTipText = "Open a document";
			// 
			// tbbSave
			// 
			this.tbbSave.ImageIndex = 2;
			this.tbbSave.Text = "Save";
			this.tbbSave.ToolTipText = "Save the current document";
			// 
			// tbbPrint
			// 
			this.tbbPrint.ImageIndex = 3;
			this.tbbPrint.Text = "Print";
			this.tbbPrint.ToolTipText = "Print ";
			// 
			// tbbPreview
			// 
			this.tbbPreview.ImageIndex = 4;
			this.tbbPreview.Text = "Print Preview";
			this.tbbPreview.ToolTipText = "Print Preview";
			// 
			// tbbsep1
			// 
			this.tbbsep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSep2
			// 
			this.tbbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbHelp
			// 
			this.tbbHelp.ImageIndex = 7;
			this.tbbHelp.Text = "Help";
			this.tbbHelp.ToolTipText = "Help Topics";
			// 
			// tbbAbout
			// 
			this.tbbAbout.ImageIndex = 8;
			this.tbbAbout.Text = "About";
			// 
			// tbbExit
			// 
			this.tbbExit.ImageIndex = 9;
			this.tbbExit.Text = "Exit";
			this.tbbExit.ToolTipText = "Exit the application";
			// 
			// tbMain
			// 
			this.tbMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbbNew,
																					   this.tbbOpen,
																					   this.tbbSave,
																					   this.tbbSep3,
																					   this.tbbPrint,
																					   this.tbbPreview,
																					   this.tbbPageSetup,
																					   this.tbbsep1,
																					   this.tbbNewConnection,
																					   this.tbbRefresh,
																					   this.tbbSep2,
																					   this.tbbSysProperties,
																					   this.tbbHelp,
																					   this.tbbAbout,
																					   this.tbbExit});
			this.tbMain.ButtonSize = new System.Drawing.Size(79, 36);
			this.tbMain.DropDownArrows = true;
			this.tbMain.ImageList = this.imageListToolBar;
			this.tbMain.Location = new System.Drawing.Point(0, 0);
			this.tbMain.Name = "tbMain";
			this.tbMain.ShowToolTips = true;
			this.tbMain.Size = new System.Drawing.Size(1012, 43);
			this.tbMain.TabIndex = 9;
			this.tbMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbMain_ButtonClick);
			// 
			// tbbSep3
			// 
			this.tbbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbPageSetup
			// 
			this.tbbPageSetup.ImageIndex = 10;
			this.tbbPageSetup.Text = "Page Setup";
			this.tbbPageSetup.ToolTipText = "Page Setup";
			// 
			// tbbNewConnection
			// 
			this.tbbNewConnection.ImageIndex = 5;
			this.tbbNewConnection.Text = "DB Connection";
			this.tbbNewConnection.ToolTipText = "New DB Connection";
			// 
			// tbbRefresh
			// 
			this.tbbRefresh.ImageIndex = 6;
			this.tbbRefresh.Text = "Refresh";
			this.tbbRefresh.ToolTipText = "Refresh DB Connection";
			// 
			// tbbSysProperties
			// 
			this.tbbSysProperties.ImageIndex = 11;
			this.tbbSysProperties.Text = "Preferences";
			this.tbbSysProperties.ToolTipText = "Use Preferences";
			// 
			// pageSetupDialog
			// 
			this.pageSetupDialog.Document = this.printDocument;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile,
																					 this.miItem,
																					 this.miDatabase,
																					 this.miView,
																					 this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miFile_NewProject,
																				   this.miFile_OpenFile,
																				   this.miFile_SaveProject,
																				   this.miFile_Separator1,
																				   this.miFile_Print,
																				   this.miFile_PrintPreview,
																				   this.miFile_PageSetup,
																				   this.miFile_Separator2,
																				   this.miFile_Prefrences,
																				   this.miFile_Separator3,
																				   this.miFile_Exit});
			this.miFile.Text = "&File";
			// 
			// miFile_NewProject
			// 
			this.miFile_NewProject.Index = 0;
			this.miFile_NewProject.Text = "&New";
			this.miFile_NewProject.Click += new System.EventHandler(this.miFile_NewProject_Click);
			// 
			// miFile_OpenFile
			// 
			this.miFile_OpenFile.Index = 1;
			this.miFile_OpenFile.Text = "&Open";
			this.miFile_OpenFile.Click += new System.EventHandler(this.miFile_OpenFile_Click);
			// 
			// miFile_SaveProject
			// 
			this.miFile_SaveProject.Index = 2;
			this.miFile_SaveProject.Text = "&Save";
			this.miFile_SaveProject.Click += new System.EventHandler(this.miFile_SaveProject_Click);
			// 
			// miFile_Separator1
			// 
			this.miFile_Separator1.Index = 3;
			this.miFile_Separator1.Text = "-";
			// 
			// miFile_Print
			// 
			this.miFile_Print.Index = 4;
			this.miFile_Print.Text = "&Print";
			this.miFile_Print.Click += new System.EventHandler(this.miFile_Print_Click);
			// 
			// miFile_PrintPreview
			// 
			this.miFile_PrintPreview.Index = 5;
			this.miFile_PrintPreview.Text = "Print Preview";
			this.miFile_PrintPreview.Click += new System.EventHandler(this.miFile_PrintPreview_Click);
			// 
			// miFile_PageSetup
			// 
			this.miFile_PageSetup.Index = 6;
			this.miFile_PageSetup.Text = "Page Setup";
			this.miFile_PageSetup.Click += new System.EventHandler(this.miFile_PageSetup_Click);
			// 
			// miFile_Separator2
			// 
			this.miFile_Separator2.Index = 7;
			this.miFile_Separator2.Text = "-";
			// 
			// miFile_Prefrences
			// 
			this.miFile_Prefrences.Index = 8;
			this.miFile_Prefrences.Text = "Preferences";
			this.miFile_Prefrences.Click += new System.EventHandler(this.miFile_Prefrences_Click);
			// 
			// miFile_Separator3
			// 
			this.miFile_Separator3.Index = 9;
			this.miFile_Separator3.Text = "-";
			// 
			// miFile_Exit
			// 
			this.miFile_Exit.Index = 10;
			this.miFile_Exit.Text = "&Exit";
			this.miFile_Exit.Click += new System.EventHandler(this.miFile_Exit_Click);
			// 
			// miItem
			// 
			this.miItem.Index = 1;
			this.miItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miItem_NewItem,
																				   this.miItem_EditItem,
																				   this.miItem_Delete,
																				   this.miItem_Separator1,
																				   this.miItem_PDF,
																				   this.miItem_Separator2,
																				   this.miItem_Properties,
																				   this.miItem_Refresh});
			this.miItem.Text = "&Item";
			// 
			// miItem_NewItem
			// 
			this.miItem_NewItem.Index = 0;
			this.miItem_NewItem.Text = "New ";
			this.miItem_NewItem.Click += new System.EventHandler(this.miItem_NewItem_Click);
			// 
			// miItem_EditItem
			// 
			this.miItem_EditItem.Index = 1;
			this.miItem_EditItem.Text = "Edit";
			this.miItem_EditItem.Click += new System.EventHandler(this.miItem_EditItem_Click);
			// 
			// miItem_Delete
			// 
			this.miItem_Delete.Index = 2;
			this.miItem_Delete.Text = "Delete";
			this.miItem_Delete.Click += new System.EventHandler(this.miItem_Delete_Click);
			// 
			// miItem_Separator1
			// 
			this.miItem_Separator1.Index = 3;
			this.miItem_Separator1.Text = "-";
			// 
			// miItem_PDF
			// 
			this.miItem_PDF.Index = 4;
			this.miItem_PDF.Text = "PDF Export";
			this.miItem_PDF.Click += new System.EventHandler(this.miItem_PDF_Click);
			// 
			// miItem_Separator2
			// 
			this.miItem_Separator2.Index = 5;
			this.miItem_Separator2.Text = "-";
			// 
			// miItem_Properties
			// 
			this.miItem_Properties.Index = 6;
			this.miItem_Properties.Text = "Properties";
			this.miItem_Properties.Click += new System.EventHandler(this.miItem_Properties_Click);
			// 
			// miItem_Refresh
			// 
			this.miItem_Refresh.Index = 7;
			this.miItem_Refresh.Text = "Refresh";
			this.miItem_Refresh.Click += new System.EventHandler(this.miItem_Refresh_Click);
			// 
			// miDatabase
			// 
			this.miDatabase.Index = 2;
			this.miDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miDatabase_NewConnection,
																					   this.miDatabase_Properties,
																					   this.miDatabase_Refresh});
			this.miDatabase.Text = "Database";
			// 
			// miDatabase_NewConnection
			// 
			this.miDatabase_NewConnection.Index = 0;
			this.miDatabase_NewConnection.Text = "New Connection";
			this.miDatabase_NewConnection.Click += new System.EventHandler(this.miDatabase_NewConnection_Click);
			// 
			// miDatabase_Properties
			// 
			this.miDatabase_Properties.Index = 1;
			this.miDatabase_Properties.Text = "Properties";
			this.miDatabase_Properties.Click += new System.EventHandler(this.miDatabase_Properties_Click);
			// 
			// miDatabase_Refresh
			// 
			this.miDatabase_Refresh.Index = 2;
			this.miDatabase_Refresh.Text = "Refresh";
			this.miDatabase_Refresh.Click += new System.EventHandler(this.miDatabase_Refresh_Click);
			// 
			// miView
			// 
			this.miView.Index = 3;
			this.miView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miView_MenuToolBar,
																				   this.miView_ItemToolbar,
																				   this.miView_Separator2,
																				   this.miView_ProjectTree,
																				   this.miView_Separator1,
																				   this.miView_Chart,
																				   this.miView_Table});
			this.miView.Text = "View";
			// 
			// miView_MenuToolBar
			// 
			this.miView_MenuToolBar.Checked = true;
			this.miView_MenuToolBar.Index = 0;
			this.miView_MenuToolBar.Text = "Top Toolbar";
			this.miView_MenuToolBar.Click += new System.EventHandler(this.miView_MenuToolBar_Click);
			// 
			// miView_ItemToolbar
			// 
			this.miView_ItemToolbar.Checked = true;
			this.miView_ItemToolbar.Index = 1;
			this.miView_ItemToolbar.Text = "Side Toolbar";
			this.miView_ItemToolbar.Click += new System.EventHandler(this.miView_ItemToolbar_Click);
			// 
			// miView_Separator2
			// 
			this.miView_Separator2.Index = 2;
			this.miView_Separator2.Text = "-";
			// 
			// miView_ProjectTree
			// 
			this.miView_ProjectTree.Checked = true;
			this.miView_ProjectTree.Index = 3;
			this.miView_ProjectTree.Text = "Project Tree";
			this.miView_ProjectTree.Click += new System.EventHandler(this.miView_ProjectTree_Click);
			// 
			// miView_Separator1
			// 
			this.miView_Separator1.Index = 4;
			this.miView_Separator1.Text = "-";
			// 
			// miView_Chart
			// 
			this.miView_Chart.Checked = true;
			this.miView_Chart.Index = 5;
			this.miView_Chart.Text = "Chart";
			this.miView_Chart.Click += new System.EventHandler(this.miView_Chart_Click);
			// 
			// miView_Table
			// 
			this.miView_Table.Checked = true;
			this.miView_Table.Index = 6;
			this.miView_Table.Text = "Table";
			this.miView_Table.Click += new System.EventHandler(this.miView_Table_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 4;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miHelp_Content,
																				   this.miHelp_About});
			this.miHelp.Text = "&Help";
			// 
			// miHelp_Content
			// 
			this.miHelp_Content.Index = 0;
			this.miHelp_Content.Text = "Contents";
			this.miHelp_Content.Click += new System.EventHandler(this.miHelp_Content_Click);
			// 
			// miHelp_About
			// 
			this.miHelp_About.Index = 1;
			this.miHelp_About.Text = "About Observer";
			this.miHelp_About.Click += new System.EventHandler(this.miHelp_About_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1012, 413);
			this.Controls.Add(this.panelFull);
			this.Controls.Add(this.splitterTree);
			this.Controls.Add(this.TreePanel);
			this.Controls.Add(this.tbDocument);
			this.Controls.Add(this.tbMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "MainWindow";
			this.Text = "Observer";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.panelFull.ResumeLayout(false);
			this.panelTable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axPivotTable)).EndInit();
			this.panelChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axChartSpace)).EndInit();
			this.TreePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region MainWindowSupport
		/// <summary>
		/// Shows the splash screen with the application name, product version, icon and product ID,
		/// and sets up the exception publisher with the application name. If the splash fails, the
		/// form is closed and the exception is rethrown.
		/// </summary>
		private void MainWindow_Load(object sender, System.EventArgs e)
		{
			SplashScreen splashScreen = new SplashScreen() ; 
			splashScreen.Title = AppName() ;
			DefaultPublisher.SetUp(AppName(), AppName());

			splashScreen.Version = "Version:" + Application.ProductVersion ;
			splashScreen.SplashIcon = Icon ;
			splashScreen.ProductID = "D6-00-FC-00-56-00-1D-20-04-00-CC-00-DF-00-C6-02-DC-00-26-00-B6-00-32-00-75-00-E7-00-BE-00-05-00-7D-01-FC-00-CD-00-12-00-30-00-51-00-56-00-C1-00-EE-00-0A-00-73-00-E1-00-65-00-70-00-F8-00-DF-00" ;
			splashScreen.Period = 5000 ;
 
			splashScreen.ApplicationForm = this ;
			try
			{ 
				splashScreen.Start() ;
			}
			catch(Exception ex)
			{ 
				Close();
				throw ex ;
			}
 		}

		/// <summary>
		/// Setting SelectedNode raises AfterSelect, which displays the node and updates MenuNode
		/// and DisplayMode.
		/// </summary>
		private void SelectNode(TreeNode node)
		{
			Projecttree.SelectedNode = node;
		}

		/// <summary>
		/// Adds a node at top level when parent is null, otherwise under parent. The TreeNodeData
		/// stored in Tag is what every lookup reads back, and the image index is the numeric
		/// NodeType, so the tree image list must follow the enum's order.
		/// </summary>
		private TreeNode AddNodeToTree(TreeNode parent, TreeNodeData node)
		{
			TreeNodeCollection controls = Projecttree.Nodes ;
			if (parent != null)
			{
				controls = parent.Nodes ;
			}

			TreeNode newNode = controls.Add(node.Title) ;

			newNode.Tag = node ;
			newNode.ImageIndex = (int)node.Type;

			return newNode ;
		}


		/// <summary>
		/// Rebuilds the whole tree from the document. Catalog and cube nodes take their dictionary
		/// keys as titles; view and note nodes take the objects' Name. The Get* helpers later look
		/// objects up by these titles, so keys and names must agree. Each cube gets exactly one
		/// "Views" child and each view exactly one "Notes" child, which NewView and NewNote find as
		/// Nodes[0]. The method ends with the root selected, MenuNode at the root and DisplayMode
		/// Root.
		/// </summary>
		protected void PopulateTree()
		{
			Projecttree.Nodes.Clear() ;
			TreeNodeData treeNodeData = new TreeNodeData(NodeType.Root, document.Name);
			TreeNode root = AddNodeToTree(null, treeNodeData) ;

			foreach(DictionaryEntry entry in document.Connections)
			{
				treeNodeData = new TreeNodeData(NodeType.Catalog, entry.Key.ToString());
				TreeNode catalogNode = AddNodeToTree(root, treeNodeData) ;
				OlapConnection connectionInfo = entry.Value as OlapConnection ; 
				foreach(DictionaryEntry entryCube in connectionInfo.Cubes)
				{
					treeNodeData = new TreeNodeData(NodeType.Cube, entryCube.Key.ToString());
					TreeNode cubeNode = AddNodeToTree(catalogNode, treeNodeData) ;

					treeNodeData = new TreeNodeData(NodeType.Views, "Views") ;
					TreeNode viewsNode = AddNodeToTree(cubeNode, treeNodeData) ; 

					Cube cube = entryCube.Value as Cube ;
					foreach(DictionaryEntry entryLogView in cube.Views)
					{
						LogicalView logView = entryLogView.Value as LogicalView ;				
						treeNodeData = new TreeNodeData(NodeType.View, logView.Name);
						TreeNode viewNode = AddNodeToTree(viewsNode, treeNodeData) ;

						treeNodeData = new TreeNodeData(NodeType.Notes, "Notes") ;
						TreeNode noteTopNode = AddNodeToTree(viewNode, treeNodeData) ; 

						foreach(DictionaryEntry entryKey in logView.Notes)
						{
							Note note = entryKey.Value as Note ;
							treeNodeData = new TreeNodeData(NodeType.Note, note.Name);
							AddNodeToTree(noteTopNode, treeNodeData) ;
						}
					}
				}
			}

			// Selecting the new root raises AfterSelect, which draws the root; the assignments
			// below then set MenuNode and DisplayMode to match.
			Projecttree.SelectedNode = Projecttree.Nodes[0] ;
			Projecttree.ExpandAll();

			MenuNode = Projecttree.SelectedNode;
			DisplayMode = NodeType.Root;
		}


		/// <summary>
		/// Update the status of the tool and menu buttons
		/// here because we don't know what was clicked, tree or tool button etc.
		/// </summary>
		private void Projecttree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Save the current view if it has changed
			if (DisplayMode == NodeType.View && bViewDisplayed == true)
			{
				// The pivot layout must be copied into displayedView before another node is shown,
				// or changes made in the pivot table are lost; the copy does not mark the document
				// modified.
				SaveViewChanges() ;
 			}

			// Every node is created by AddNodeToTree, so Tag always holds a TreeNodeData.
			TreeNodeData nodeData = e.Node.Tag as TreeNodeData ;
			MenuNode = e.Node;
			DisplayMode = nodeData.Type;

			// Buttons and Item menu entries are enabled for the newly selected node type before
			// its content is drawn.
			SideBarButtons(DisplayMode);
			switch (nodeData.Type)
			{
				case NodeType.Catalog:	
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Catalog ;
					DisplayCatalog() ;
					break ;
				}
				case NodeType.Cube:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Cube ;
					DisplayCube() ;
					break ;
				}
				case NodeType.Note:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Note ;
					DisplayNote() ;
					break ;
				}
				case NodeType.Notes:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Notes ;
					DisplayNotes() ;
					break ;
				}
				case NodeType.Root:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Root ;
					DisplayRoot() ;
					break ;
				}
				case NodeType.View:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.View ;
					DisplayView();
					bViewDisplayed = true ;
					break ;
				}
				case NodeType.Views:
				{
					Projecttree.SelectedImageIndex = (int)NodeType.Views ;
					DisplayViews() ;
					break ;
				}
			}
			
			// Runs after the display call, so the pivot and chart become visible only for a view
			// and rtbData only for the other types.
			HideControls(nodeData.Type) ;
		}

		/// <summary>
		/// A view shows the chart, the table and the splitter between them and hides rtbData; every
		/// other type does the opposite.
		/// </summary>
		protected void HideControls(NodeType type)
		{
			axChartSpace.Visible			= (type==NodeType.View)				? true : false ;
			axPivotTable.Visible			= (type==NodeType.View)				? true : false ;
			splitterView.Visible			= (type==NodeType.View)				? true : false ;
			panelChart.Visible				= (type==NodeType.View)				? true : false ;
			panelTable.Visible				= (type==NodeType.View)				? true : false ;
			rtbData.Visible				= (type==NodeType.View)				? false : true ;
		}

		/// <summary>
		/// Asks only when the document is modified. There is no Cancel choice: whatever the answer,
		/// the caller goes on with its action, and No discards the changes.
		/// </summary>
		private void ShouldSave()
		{
			// Tell the user about possible losses.
			if (document.Modified)
			{
				if ( MessageBox.Show(this, "You are going to lose your modifications. Do you want to save them before continuing?", "Save Modifications",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question)
						== DialogResult.Yes )
				{
					SaveDoc();
				}

			}		
		}

		/// <summary>
		/// Offers to save, replaces the document with an empty one, rebuilds the tree and title,
		/// and redraws with the root selected.
		/// </summary>
		private void NewDocument()
		{
			ShouldSave();

			document = new Document();
			PopulateTree();
			UpdateTitle();
			Projecttree.SelectedNode = Projecttree.Nodes[0];
			RefreshDisplay();
		}

		/// <summary>
		/// Offers to save, then reads a document with BinaryFormatter. The current document is
		/// replaced only when deserialisation succeeds; a failure is published and the old document
		/// stays. The tree, title and display are rebuilt even when the dialog is cancelled.
		/// </summary>
		private void OpenDoc()
		{
			ShouldSave();

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				Stream stream ;
				if ((stream = openFileDialog.OpenFile()) != null)
				{
					try
					{
						BinaryFormatter bf = new BinaryFormatter() ;
						// DocumentBinder decides which types the stream may resolve to during
						// deserialisation.
						bf.Binder = new DocumentBinder() ;
						document = (Document)bf.Deserialize(stream) ;
						// The name comes from the file, not from the stored data; "Sales.obs"
						// gives "Sales".
						document.Name = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
						document.Modified = false;
					}
					catch(Exception ex)
					{
						ExceptionManager.Publish(ex);
					}
					finally
					{
						stream.Close() ;
					}
				}
			}

			PopulateTree();
			UpdateTitle();
			RefreshDisplay();
		}

		/// <summary>
		/// Saves through the save dialog, which suggests the document name. The document takes the
		/// chosen file's name. Modified is cleared only after Serialize returns; if Serialize
		/// throws, the stream is closed, the exception propagates and Modified stays set.
		/// </summary>
		private void SaveDoc()
		{
			saveFileDialog.FileName = document.Name ;

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				Stream stream ;
				if ((stream = saveFileDialog.OpenFile()) != null)
				{
					// The rename happens before writing, so the saved stream already holds the new
					// name.
					document.Name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
					BinaryFormatter bf = new BinaryFormatter() ;
					try
					{
						bf.Serialize( stream, document) ;
					}
					finally
					{
						stream.Close() ;
					}
					document.Modified = false;
				}
			}

			UpdateTitle();
			RefreshDisplay();
			}

		/// <summary>
		/// Prints through the print dialog. For a view, it exports images, fills rtbData with the
		/// view's notes and uses the multi-page view handler; for other nodes, it prints rtbData's
		/// text. The PrintPage handler is attached only for this call and removed at the end, so
		/// repeated prints never stack handlers.
		/// </summary>
		private void Print()
		{
			// Display the print dialog box.
			printDocument.PrintController = new StandardPrintController() ;
			printDialog.PrinterSettings = printDocument.PrinterSettings ;
			PrintPageEventHandler printPageHandler;
			if (DisplayMode == NodeType.View)
			{
				// Prepare Images for printPage
				ViewPrintPrep() ;
				
				// The table HTML is read only to size the page count below.
				tempHTMLTable = axPivotTable.HTMLData ;

				// Estimates 80 characters per line and 50 lines per page, plus one page; 12000
				// characters give 12000/80 = 150 lines, 150/50 = 3, so 4 pages.
				printDocument.PrinterSettings.MaximumPage = 1 + ( (tempHTMLTable.Length / 80) / 50 ) ;

				printPageHandler = new PrintPageEventHandler(printDocument_ViewPrintPage) ;
				printDocument.PrintPage += printPageHandler ;
			}
			else 
			{
				// Same estimate without the extra page, using the text box length; 8000 characters
				// give 100 lines, so 2 pages.
				printDocument.PrinterSettings.MaximumPage = rtbData.TextLength / 80 / 50;
				printPageHandler = new PrintPageEventHandler(printDocument_PrintPage) ;
				printDocument.PrintPage += printPageHandler ;
			}
  			printDialog.AllowSelection = true ;
			printDialog.AllowSomePages= true ;
			if (printDialog.ShowDialog() == DialogResult.OK)
			{       
				printDocument.Print();
			}

			// Detaching here keeps the next Print or PrintPreview from also running this handler.
			printDocument.PrintPage -= printPageHandler ;
 		}

		/// <summary>
		/// Exports the chart and pivot table to new temporary gif files, then rebuilds rtbData as
		/// the notes of displayedView, each with its title. A view must have been displayed first,
		/// and each note's Data must contain a font table.
		/// </summary>
		private void ViewPrintPrep()
		{
			// GetTempFileName creates a .tmp file; ChangeExtension only changes the name, so the
			// gif is written to a path beside it.
			chartFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			tableFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			axChartSpace.ExportPicture( chartFileName , ImageType,	ImageSize, ImageSize );
			axPivotTable.ExportPicture( tableFileName, ImageType, ImageSize, ImageSize);
			rtbData.Clear();
			string rtfFile = string.Empty ;
			foreach(DictionaryEntry entry in displayedView.Notes)
			{
				Note noteData = entry.Value as Note ;
				// Keeps the note from its font table and leaves off its last 4 characters; a
				// 500-character note with the font table at 20 keeps characters 20 to 495.
				int index = noteData.Data.IndexOf(@"{\fonttbl");
				int length = (noteData.Data.Length - index) - 4 ;
				rtfFile = rtfFile + RTFHEADER + noteData.Name + RTFEND + noteData.Data.Substring(index, length) ;
			}
			// The notes are assigned in one step; rtbData is hidden while a view is shown, so only
			// the printout shows them.
			rtbData.Rtf = rtfFile ;

		}

		/// <summary>
		/// Does the same preparation as Print, but runs through the preview controller and preview
		/// dialog without a printer dialog. The page count always comes from rtbData's length,
		/// which for a view is the notes ViewPrintPrep just wrote.
		/// </summary>
		private void PrintPreview()
		{
			// Set the printer document property for the print preview dialog
			printPreviewDialog.Document = printDocument ;
			printDocument.PrintController = new PreviewPrintController() ;
			PrintPageEventHandler printPageHandler;
			if (DisplayMode == NodeType.View)
			{
				// Prepare Images for printPage
				ViewPrintPrep() ;
 			
				printPageHandler = new PrintPageEventHandler(printDocument_ViewPrintPage) ;
				printDocument.PrintPage += printPageHandler ;
			}
			else 
			{
				printPageHandler = new PrintPageEventHandler(printDocument_PrintPage) ;
				printDocument.PrintPage += printPageHandler ;
			}
			printDocument.PrinterSettings.MaximumPage = rtbData.TextLength / 80 / 50;
			printPreviewDialog.ShowDialog() ;

			printDocument.PrintPage -= printPageHandler ;
 		}

		/// <summary>
		/// The dialog edits printDocument's settings, so its choices apply to later printing and
		/// previewing.
		/// </summary>
		private void PageSetup()
		{
			pageSetupDialog.ShowDialog() ;
		}

		/// <summary>
		/// After OK, colours are reapplied and the content is redrawn, because AddH1 and the others
		/// write colours into the text when they add it.
		/// </summary>
		private void Prefrences()
		{
			Preferences dialog = new Preferences();
			if (dialog.ShowDialog()==DialogResult.OK)
			{
				SetColors() ;
				RefreshDisplay();
				Invalidate() ;
			}
		}

		/// <summary>
		/// Document.NewConnection reports whether a connection was added; only then is the tree
		/// rebuilt and the document marked modified. UpdateTitle runs last so the asterisk appears.
		/// </summary>
		private void NewConnection()
		{
			if (document.NewConnection() == true)
			{
				PopulateTree();
				document.Modified = true;
			}
			RefreshDisplay();
			UpdateTitle();
		}
 
		/// <summary>
		/// Refreshes the model object of MenuNode (one connection, one cube, the whole document or
		/// one view) and marks the document modified; other node types only cause a redraw.
		/// </summary>
		private void RefreshOp()
		{
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			switch (nodeData.Type)
			{
				case NodeType.Catalog:
				{
					OlapConnection catalog = GetMenuConnection() ;
					catalog.Refresh();
					document.Modified = true;
					break ;
				}
				case NodeType.Cube:
				{
					Cube cube = GetMenuCube() ;
					cube.Refresh() ;
					document.Modified = true;
					break ;
				}
				case NodeType.Root:
				{
					document.Refresh();
					document.Modified = true;
					break ;
				}
				case NodeType.View:
				{
					LogicalView logicalView = GetMenuView() ;
					logicalView.Refresh() ;
					document.Modified = true;
					break ;
				}
			}
			RefreshDisplay();
		}

		/// <summary>
		/// The help file is expected in the executable's folder.
		/// </summary>
		private void ShowHelp()
		{  
			String helpFileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), HelpFileName) ;
			Help.ShowHelp(this, helpFileName) ;
 		}

		private void About()
		{
			About dialog = new About() ;
			dialog.Title = AppName() ;
			dialog.Version = "Version:" + Application.ProductVersion ;
			dialog.SplashIcon = Icon ;
			dialog.ShowDialog() ;
			RefreshDisplay();
		}


		/// <summary>
		/// Offers to save, stops the activation nag, then closes the form.
		/// </summary>
		private void Exit()
		{
			ShouldSave();
			ActivationManager.Manager.StopNag() ;
			Close() ;
		}

		/// <summary>
		/// Creates a view under MenuNode, which is a cube or its "Views" node. The view goes into
		/// the cube's Views keyed by its name. A tree node and its "Notes" child are added directly
		/// instead of rebuilding the tree.
		/// </summary>
		private void NewView()
		{  
			ViewEditorDlg viewEditor = new ViewEditorDlg() ;
			TreeNode parentNode = MenuNode ;
			TreeNodeData parentData = parentNode.Tag as TreeNodeData ;

			if (parentData.Type == NodeType.Cube)
			{
				// For a cube, the first child is the "Views" node PopulateTree puts there.
				parentNode = MenuNode.Nodes[0];
			}
			viewEditor.Cube = GetMenuCube() ;
			viewEditor.logicView = new LogicalView() ;
			if (viewEditor.ShowDialog() == DialogResult.OK)
			{
				viewEditor.Cube.Views.Add(viewEditor.logicView.Name, viewEditor.logicView) ;
				TreeNodeData treeViewData = new TreeNodeData(NodeType.View, viewEditor.logicView.Name) ;
				// The view node gets its "Notes" child at once, so NewNote and the Get* helpers
				// find the usual shape.
				TreeNode node = AddNodeToTree(parentNode, treeViewData) ;
				node.EnsureVisible() ;
				treeViewData = new TreeNodeData(NodeType.Notes, "Notes") ;
				AddNodeToTree(node, treeViewData) ; 
				// Selecting the new node raises AfterSelect, which displays the new view.
				SelectNode(node) ;
 				document.Modified = true;
			}
			RefreshDisplay();
		}

	
		/// <summary>
		/// Edits the selected view in place. On OK, the entry under the old title is removed and
		/// the view is stored under its possibly new name, so renaming "Q1" to "Q1 Sales" moves the
		/// entry from key "Q1" to "Q1 Sales".
		/// </summary>
		private void EditView()
		{
			ViewEditorDlg viewEditor = new ViewEditorDlg() ;
			TreeNode parentNode = MenuNode ;
			TreeNodeData nodeData = parentNode.Tag as TreeNodeData ;
			if (nodeData.Type == NodeType.Cube)
			{
				parentNode = MenuNode.Nodes[0];
			}
			viewEditor.Cube = GetMenuCube() ;
			viewEditor.logicView = GetMenuView() ;
	
			if (viewEditor.ShowDialog() == DialogResult.OK)
			{
				viewEditor.Cube.Views.Remove(nodeData.Title) ;
				viewEditor.Cube.Views[viewEditor.logicView.Name] = viewEditor.logicView  ;
				// Update the title
				nodeData.Title = viewEditor.logicView.Name ;
				// For a view node, parentNode is the view node itself, so its label follows the
				// rename.
				parentNode.Text = nodeData.Title ;
				document.Modified = true;
			}
			RefreshDisplay();
		}

		/// <summary>
		/// Removes the selected view from the tree and from its cube, marks the document modified
		/// and rebuilds the tree, which ends with the root selected.
		/// </summary>
		private void DeleteView()
		{
			// Get the parent 
			TreeNode node = MenuNode ;
			// The cube and view are found before node.Remove, because the lookups walk up through
			// Parent and a removed node no longer has one.
			Cube cube = GetMenuCube() ;
			LogicalView logicalView = GetMenuView() ;
			node.Remove() ;
        
			// Remove the view
			cube.Views.Remove(logicalView.Name) ;
 
			// Update the caption
			document.Modified = true;
 		
			// Rebuild the view
			PopulateTree();
		}

		/// <summary>
		/// Loads the gif, puts it on the clipboard and pastes it into rtbData at the caret, then
		/// adds a line break. This replaces the clipboard contents. A failure, such as an
		/// unreadable file, is published and not rethrown.
		/// </summary>
		private void AddImage(string filename)
		{
			try
			{
				Image myImage = new Bitmap(filename) ;
				Clipboard.SetDataObject(myImage) ;
				rtbData.Paste(DataFormats.GetFormat(DataFormats.Bitmap));
				AddText("\n") ;
			}          
			catch (Exception ex)
			{
				ExceptionManager.Publish(ex);
			}

		}
		/// <summary>
		/// Writes the note name as a subheading, then loads the note's RTF into rtbSimple, copies
		/// all of it and pastes it into rtbData as RTF, so its formatting is kept. This goes
		/// through the clipboard.
		/// </summary>
		private void AddNote(Note note)
		{
			AddH2(note.Name + "\n");
			rtbSimple.Visible = true ;
			rtbSimple.Rtf = note.Data ;
			rtbSimple.SelectAll();
			rtbSimple.Copy() ;
			rtbSimple.Invalidate() ;
			rtbData.Paste(DataFormats.GetFormat(DataFormats.Rtf));
			AddText("\n") ;
		}

		/// <summary>
		/// Builds a report in rtbData: new chart and table images are exported, the title becomes a
		/// main heading, and each checked item is appended in list order. Chart and Table items
		/// insert the matching image; Note items insert that note of the selected view. A copy is
		/// then saved in the temporary folder.
		/// </summary>
		private void PrepareRTF(System.Windows.Forms.CheckedListBox.CheckedItemCollection CheckedItems, string reportTitle)
		{
			// Prepare Images for printPage
			chartFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			tableFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			axChartSpace.ExportPicture( chartFileName , ImageType,	ImageSize, ImageSize );
			axPivotTable.ExportPicture( tableFileName, ImageType, ImageSize, ImageSize);
			LogicalView logicalView = GetMenuView() ;

			rtbData.Clear();
			AddH1(reportTitle + "\n") ;
  			foreach (object item in CheckedItems)
			{
				BoxItem boxItem = item as BoxItem ;
				switch (boxItem.type)
				{
				case BoxItemType.Chart :
					AddImage(chartFileName);
					break;
				case BoxItemType.Note :
					// boxItem.item is the note's key in the selected view's Notes.
					AddNote(logicalView.Notes[boxItem.item] as Note);
					break;
				case BoxItemType.Table :
					AddImage(tableFileName);
					break;
				}
 			}

			// Save a temporary file of the RTB
			rtbData.SaveFile( Path.Combine(Path.GetTempPath(), "Testing.rtf") );
		}
		/// <summary>
		/// The dialog lists what the selected view offers; on OK, the report is built and saved to
		/// the file name entered in the dialog.
		/// </summary>
		private void PublishRTF()
		{
			PublishingDlg publisher = new PublishingDlg(GetMenuView(), PublishingDlgType.RTF);
			if (publisher.ShowDialog() == DialogResult.OK)
			{
				PrepareRTF(publisher.clbNotes.CheckedItems, publisher.tbReportTitle.Text);
				rtbData.SaveFile(publisher.tbFileName.Text);
			}
 		}

		/// <summary>
		/// Exports the current chart and table to new temporary gifs and passes their paths, with
		/// the selected cube and view, to the PDF dialog. The button is enabled only on a view
		/// node, where the controls show that view.
		/// </summary>
		private void PublishPDF()
		{
			// Prepare Images for printPage
			chartFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			tableFileName = Path.ChangeExtension( Path.GetTempFileName() , ImageType ) ;
			axChartSpace.ExportPicture( chartFileName , ImageType,	ImageSize, ImageSize );
			axPivotTable.ExportPicture( tableFileName, ImageType, ImageSize, ImageSize);

			// The dialog does the rest of the PDF work; this method does nothing after it closes.
			PDFPublishDlg publisher = new PDFPublishDlg() ;
			publisher.Cube = GetMenuCube() ;
			publisher.logicView = GetMenuView() ;
			publisher.chartFileName = chartFileName;
			publisher.tableFileName = tableFileName;

			publisher.ShowDialog() ;
		}

		/// <summary>
		/// Creates a note under MenuNode, which is a "Notes" node or a view. The note goes into the
		/// view's Notes keyed by its name, and a tree node is added and selected.
		/// </summary>
		private void NewNote()
		{
			NoteEditorDlg noteEditor = new NoteEditorDlg() ;
			LogicalView logicalView = GetMenuView() ;

			noteEditor.noteData = new Note() ;
			TreeNode parentNode = MenuNode ;
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData ;

			// For a view, the first child is its "Notes" node.
			if (nodeData.Type == NodeType.View)
			{
				parentNode = MenuNode.Nodes[0];
			}
			if (noteEditor.ShowDialog() == DialogResult.OK)
			{
   
				logicalView.Notes.Add(noteEditor.noteData.Name, noteEditor.noteData);
				TreeNodeData treeViewData = new TreeNodeData(NodeType.Note, noteEditor.noteData.Name) ;
				TreeNode node = AddNodeToTree(parentNode, treeViewData) ;
				SelectNode(node) ;
				document.Modified = true;
			}
			RefreshDisplay();
		}
		/// <summary>
		/// Edits the selected note. On OK, it moves the entry from the old title to the note's
		/// current name and renames the tree node to match, just as EditView does.
		/// </summary>
		private void EditNote()
		{
			NoteEditorDlg noteEditor = new NoteEditorDlg() ;
			LogicalView logicalView = GetMenuView() ;
			noteEditor.noteData = GetMenuNote() ;

			TreeNode parentNode = MenuNode ;
			TreeNodeData treeData = MenuNode.Tag as TreeNodeData ;

			if (noteEditor.ShowDialog() == DialogResult.OK)
			{
				logicalView.Notes.Remove(treeData.Title) ;
				logicalView.Notes[noteEditor.noteData.Name] = noteEditor.noteData  ;
				// update title
				treeData.Title = noteEditor.noteData.Name ;
				parentNode.Text = treeData.Title ;
				document.Modified = true;
			}
			RefreshDisplay();
		}

		/// <summary>
		/// Removes the selected note from its view by name, drops its node, marks the document
		/// modified and rebuilds the tree.
		/// </summary>
		private void DeleteNote()
		{
			LogicalView logicalView = GetMenuView() ;
			Note note = GetMenuNote() ;
			logicalView.Notes.Remove(note.Name) ;
			TreeNode node = MenuNode ;
			node.Nodes.Clear();
			node.Remove();
			document.Modified = true;
			// PopulateTree sets DisplayMode to Root again, so the redraw shows the root.
			DisplayMode = NodeType.Notes ;
			PopulateTree();
			RefreshDisplay();
		}

		/// <summary>
		/// Removes the selected connection from the document by its name, drops its node and
		/// redraws, then rebuilds the tree.
		/// </summary>
		private void DeleteCatalog()
		{
			TreeNode node = MenuNode ;
			OlapConnection olapConnection = GetMenuConnection() ;
			document.Modified = true;
			document.Connections.Remove(olapConnection.Name) ;
			node.Nodes.Clear();
			node.Remove();
			MenuNode = null;
			DisplayMode = NodeType.Root ;
			RefreshDisplay();
			PopulateTree();
			document.Modified = true;
  		}


		/// <summary>
		/// New picks what to create from the node type: cube or "Views" creates a view, "Notes"
		/// creates a note, and any other type does nothing.
		/// </summary>
		private void New()
		{
			// What is selected?
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
 			switch (nodeData.Type)
			{
				default:
					return;
				case NodeType.Cube:
					NewView();
					return ;
				case NodeType.Notes:
					NewNote();
					return ;
				case NodeType.Views:
					NewView();
					return ;
			}
		}
 
		/// <summary>
		/// Only note and view nodes can be edited; other types return without action.
		/// </summary>
		private void Edit()
		{
			// What is selected?
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
 			switch (nodeData.Type)
			{
				default:
					return;
				case NodeType.Note:
					EditNote();
					return ;
				case NodeType.View:
					EditView();
					return ;
			}
 		}

		/// <summary>
		/// Asks for confirmation first; only catalog, note and view nodes are then deleted.
		/// </summary>
		private void Delete()
		{
			// What is selected?
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			if ( MessageBox.Show(this, "Are you sure you want to delete this item?", "Confirm Delete",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				== DialogResult.Yes )
			{
				switch (nodeData.Type)
				{
					default:
						return;
					case NodeType.Catalog:
						DeleteCatalog();
						return ;
					case NodeType.Note:
						DeleteNote();
						return ;
					case NodeType.View:
						DeleteView();
						return ;
				}
			}
		}
				
		private void OnLine()
		{

		}

		private void Properties()
		{
			// What is selected?
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			switch (nodeData.Type)
			{
				default:
					return;
				case NodeType.Catalog:
					// For a catalog, the connection string of the matching connection is edited in
					// place.
					OlapConnection database = GetMenuConnection();
					if (database != null)
					{
						database.EditConnectionString();
					}
					return ;
				case NodeType.Notes:
					DeleteNote();
					return ;
				case NodeType.View:
					DeleteView();
					return ;
			}
		}

		/// <summary>
		/// Handlers for the items cmTree_Popup builds; they act on the MenuNode set when the menu
		/// opened.
		/// </summary>
		private void mnNote_New_Click(object sender, System.EventArgs e)
		{
			NewNote();
		}

		private void mnNote_Edit_Click(object sender, System.EventArgs e)
		{
			EditNote();
		}

		private void mnView_New_Click(object sender, System.EventArgs e)
		{
			NewView() ;
		}

		private void mnView_Edit_Click(object sender, System.EventArgs e)
		{
			EditView();
		}

		/// <summary>
		/// Dispatches on the button's tag; tags not listed here are ignored.
		/// </summary>
		private void tbMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch ((ToolBarButtonTags)e.Button.Tag)
			{
				case ToolBarButtonTags.About:
				{
					About();
					break;
				}
				case ToolBarButtonTags.Help:
				{
					ShowHelp();
					break;
				}
				case ToolBarButtonTags.NewConnection:
				{
					NewConnection();
					break;
				}
				case ToolBarButtonTags.NewDoc:
				{
					NewDocument();
					break;
				}
				case ToolBarButtonTags.OpenDoc:
				{
					OpenDoc();
					break;
				}
				case ToolBarButtonTags.Print:
				{
					Print() ;
					break;
				}
				case ToolBarButtonTags.PrintPreview:
				{
					PrintPreview();
					break;
				}
				case ToolBarButtonTags.PageSetup:
				{
					PageSetup();
					break;
				}
				case ToolBarButtonTags.Refresh:
				{
					RefreshOp();
					break;
				}
				case ToolBarButtonTags.SaveDoc:
				{
					SaveDoc();
					break;
				}
				case ToolBarButtonTags.Prefrences:
				{
					Prefrences();
					break;
				}
				case ToolBarButtonTags.Exit:
				{
					Exit();
					break;
				}
			}
		}

		/// <summary>
		/// Finds the connection for MenuNode by going up to the catalog node. Tree depths are root
		/// 0, catalog 1, cube 2, "Views" 3, view 4, "Notes" 5 and note 6. A note therefore goes up
		/// five levels, and a catalog node uses itself. The root gives null. MenuNode must not be
		/// null.
		/// </summary>
		private OlapConnection GetMenuConnection()
		{
			OlapConnection connectionInfo = null;
			// Get note name and text
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			TreeNodeData databaseData = nodeData ;
			switch (nodeData.Type)
			{
				case NodeType.Root:
				{
					databaseData = null;
					break;
				}
				case NodeType.Cube:
				{
					databaseData = MenuNode.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Notes:
				{
					// A "Notes" node at depth 5 reaches the catalog after four Parent steps.
					databaseData = MenuNode.Parent.Parent.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Note:
				{
					databaseData = MenuNode.Parent.Parent.Parent.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Views:
				{
					databaseData = MenuNode.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.View:
				{
					databaseData = MenuNode.Parent.Parent.Parent.Tag as TreeNodeData;
					break;
				}
			}
			if (databaseData != null)
			{
				// Catalog node titles are keys of document.Connections, as PopulateTree sets them.
				connectionInfo = document.Connections[databaseData.Title] as OlapConnection;
			}
			return connectionInfo ;
			}
		/// <summary>
		/// Finds the cube at depth 2 above MenuNode and looks it up in the connection from
		/// GetMenuConnection. Root and catalog give null, and a cube node uses itself; a view goes
		/// up two levels.
		/// </summary>
		private Cube GetMenuCube()
		{
			Cube cubeData = null;
  			// Get note name and text
			OlapConnection olapConnection = GetMenuConnection();
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			TreeNodeData cubeNodeData = nodeData ;
			switch (nodeData.Type)
			{
				case NodeType.Root:
				{
					cubeNodeData = null;
					break;
				}
				case NodeType.Catalog:
				{
					cubeNodeData = null;
					break;
				}
				case NodeType.Notes:
				{
					cubeNodeData = MenuNode.Parent.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Note:
				{
					cubeNodeData = MenuNode.Parent.Parent.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Views:
				{
					cubeNodeData = MenuNode.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.View:
				{
					cubeNodeData = MenuNode.Parent.Parent.Tag as TreeNodeData;
					break;
				}
			}
			if (cubeNodeData != null)
			{

				// Cube node titles are keys of the connection's Cubes.
				cubeData = olapConnection.Cubes[cubeNodeData.Title] as Cube ;
			}
			return cubeData ;
		}

		/// <summary>
		/// Finds the view at depth 4: a "Notes" node uses its parent, a note its grandparent and a
		/// view itself. Anything higher gives null.
		/// </summary>
		private LogicalView GetMenuView()
		{
			LogicalView logicalView = null;
  			// Get note name and text
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			Cube cubeData = GetMenuCube();
			TreeNodeData viewNodeData = nodeData ;
			switch (nodeData.Type)
			{
				case NodeType.Root:
				{
					viewNodeData = null;
					break;
				}
				case NodeType.Catalog:
				{
					viewNodeData = null;
					break;
				}
				case NodeType.Cube:
				{
					viewNodeData = null;
					break;
				}
				case NodeType.Notes:
				{
					viewNodeData = MenuNode.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Note:
				{
					viewNodeData = MenuNode.Parent.Parent.Tag as TreeNodeData;
					break;
				}
				case NodeType.Views:
				{
					viewNodeData = null;
					break;
				}
				case NodeType.View:
				{
					viewNodeData = MenuNode.Tag as TreeNodeData;
					break;
				}
			}
			if (viewNodeData  != null )
			{

				// The cube found above is used without a null check; no type that reaches here has
				// a null cube.
				logicalView = cubeData.Views[viewNodeData.Title] as LogicalView ;
			}
			return logicalView ;


		}

		/// <summary>
		/// Only a note node yields a note, looked up by its title in the Notes of its view; every
		/// other type gives null.
		/// </summary>
		private Note GetMenuNote()
		{
			Note noteData = null;
  			// Get note name and text
			LogicalView logicalView = GetMenuView();
			TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
			TreeNodeData noteNodeData = nodeData ;
			switch (nodeData.Type)
			{
				case NodeType.Root:
				{
					noteNodeData = null;
					break;
				}
				case NodeType.Catalog:
				{
					noteNodeData = null;
					break;
				}
				case NodeType.Cube:
				{
					noteNodeData = null;
					break;
				}
				case NodeType.Notes:
				{
					noteNodeData = null;
					break;
				}
				case NodeType.Note:
				{
					noteNodeData = MenuNode.Tag as TreeNodeData;
					break;
				}
				case NodeType.Views:
				{
					noteNodeData = null;
					break;
				}
				case NodeType.View:
				{
					noteNodeData = null;
					break;
				}
			}
			if (noteNodeData  != null )
			{

				noteData = logicalView.Notes[noteNodeData.Title] as Note ;
			}
			return noteData ;

		}

		/// <summary>
		/// Rebuilds the context menu each time it opens, from the type of the node under
		/// mouseLocation. MenuNode becomes that node even when it is not the selected one, and the
		/// buttons follow its type.
		/// </summary>
		private void cmTree_Popup(object sender, System.EventArgs e)
		{
			// Over no node, the menu stays empty and MenuNode keeps the node it named.
			TreeNode node = Projecttree.GetNodeAt(mouseLocation);
			// Clearing first drops the previous popup's items and their handlers, so each opening
			// starts empty.
			cmTree.MenuItems.Clear() ;
			if (node != null)
			{
				MenuNode = node;
				TreeNodeData nodeData = MenuNode.Tag as TreeNodeData;
 				SideBarButtons(nodeData.Type);
				MenuItem mnuItem  ;
				switch(nodeData.Type)
				{
					case NodeType.Catalog:
					{
						break;
					}
					case NodeType.Cube:
					{
						mnuItem = new MenuItem("New View") ;    
						mnuItem.Click += new System.EventHandler(mnView_New_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break ;
					}
					case NodeType.Note:
					{
						mnuItem = new MenuItem("Edit") ;    
						mnuItem.Click += new System.EventHandler(mnNote_Edit_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break;
					}
					case NodeType.Notes:
					{
						mnuItem = new MenuItem("New Note") ;    
						mnuItem.Click += new System.EventHandler(mnNote_New_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break ;
					}
					case NodeType.Root:
					{
						mnuItem = new MenuItem("Save") ;    
						mnuItem.Click += new System.EventHandler(miFile_SaveProject_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						mnuItem = new MenuItem("New DBConnection");    
						mnuItem.Click += new System.EventHandler(miDatabase_NewConnection_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break ;
					}
					case NodeType.View:
					{
						mnuItem = new MenuItem("Edit") ;    
						mnuItem.Click += new System.EventHandler(mnView_Edit_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						mnuItem = new MenuItem("New Note") ;    
						mnuItem.Click += new System.EventHandler(mnNote_New_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break ;
					}
					case NodeType.Views:
					{
						mnuItem = new MenuItem("New View") ;    
						mnuItem.Click += new System.EventHandler(mnView_New_Click);
						cmTree.MenuItems.Add(mnuItem) ;
						break ;
					}

				}

			}
		}


		private void panelChart_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Enables side toolbar buttons for the given node type. New works on cube, "Views" and
		/// "Notes"; Edit on view and note; PDF on view only; Delete wherever Edit is enabled and on
		/// catalogs; Properties on catalog and cube. The Item and Database menu entries copy these
		/// states, and both Refresh entries follow Properties.
		/// </summary>
		private void SideBarButtons(NodeType Node)
		{
			tbbNewView.Enabled	= ((Node==NodeType.Catalog) || (Node == NodeType.Root) || (Node == NodeType.View) || (Node == NodeType.Note))	? false : true ;
			tbbEditView.Enabled	= ((Node==NodeType.View) || (Node == NodeType.Note))			? true : false ;
			tbbPublishPDF.Enabled = ((Node == NodeType.View))	? true : false ;
			// This reads tbbEditView.Enabled, so that line must come first.
			tbbDelete.Enabled	= ((tbbEditView.Enabled==true) || (Node == NodeType.Catalog))	? true : false ;
			tbbProperties.Enabled = ((Node == NodeType.Catalog) || (Node == NodeType.Cube))	? true : false ;

			miItem_NewItem.Enabled = tbbNewView.Enabled ;
			miItem_EditItem.Enabled = tbbEditView.Enabled ;
			miItem_Delete.Enabled = tbbDelete.Enabled ;
			miItem_PDF.Enabled = tbbPublishPDF.Enabled ;
			miItem_Properties.Enabled = tbbProperties.Enabled ;
			miItem_Refresh.Enabled = tbbProperties.Enabled ;

			miDatabase_Properties.Enabled = tbbProperties.Enabled ;
			miDatabase_Refresh.Enabled = tbbProperties.Enabled ;
		}

		#region ToolBars
		// Document tool bar
		private void tbDocument_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches the side toolbar by tag; every action uses MenuNode.
			switch ((ToolBarButtonTags)e.Button.Tag)
			{
				case ToolBarButtonTags.NewConnection:
				{
					NewConnection();
					break ;
				}
				case ToolBarButtonTags.New:
				{
					New();
					break ;
				}
				case ToolBarButtonTags.Edit:
				{
					Edit();
					break;
				}
				case ToolBarButtonTags.Delete:
				{
					Delete();
					break;
				}
				case ToolBarButtonTags.Refresh:
				{
					RefreshOp();
					break;
				}
				case ToolBarButtonTags.OnLine:
				{
					OnLine();

					break ;
				}
				case ToolBarButtonTags.Properties:
				{
					Properties();
 					break;
				}
				case ToolBarButtonTags.PublishPDF:
				{
					PublishPDF();
					break;
				}
				case ToolBarButtonTags.PublishRTF:
				{
					PublishRTF();
					break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Appends a main heading at the caret: Tahoma 14 point, bold, underlined, centred and in
		/// the heavy foreground colour.
		/// </summary>
		protected void AddH1(string Text)
		{
			Font fontParm = new Font(FontName, 
										HeadingFontSize, 
										FontStyle.Bold | FontStyle.Underline,
										GraphicsUnit.Point,
										((byte)(0))) ;

			// A zero-length selection makes the font, alignment and colour apply to the text
			// inserted next, without replacing selected text.
			rtbData.SelectionLength = 0 ;
			rtbData.SelectionFont = fontParm ;
			rtbData.SelectionAlignment = HorizontalAlignment.Center ;
			rtbData.SelectionColor = ColorManager.HeavyForegroundColor ;
			// Appending to the empty selection inserts Text at the caret with the attributes just
			// set.
			rtbData.SelectedText += Text ;

		}

		/// <summary>
		/// Appends a subheading: 12 point bold italic, left-aligned, in the normal foreground
		/// colour.
		/// </summary>
		protected void AddH2(string Text)
		{
			Font fontParm = new Font(FontName, 
										SubHeadingFontSize, 
										FontStyle.Italic | FontStyle.Bold,
										GraphicsUnit.Point,
										((byte)(0))) ;

			rtbData.SelectionLength = 0 ;
			rtbData.SelectionFont = fontParm ;
			rtbData.SelectionAlignment = HorizontalAlignment.Left;
			rtbData.SelectionColor = ColorManager.ForegroundColor ;
			rtbData.SelectedText += Text ;
		}

		/// <summary>
		/// Appends a minor heading: 10 point bold, left-aligned.
		/// </summary>
		protected void AddH3(string Text)
		{
			Font fontParm = new Font(FontName, 
										H3FontSize, 
										FontStyle.Bold,
										GraphicsUnit.Point,
										((byte)(0))) ;

			rtbData.SelectionLength = 0 ;
			rtbData.SelectionFont = fontParm ;
			rtbData.SelectionAlignment = HorizontalAlignment.Left;
			rtbData.SelectionColor = ColorManager.ForegroundColor ;
			rtbData.SelectedText += Text ;
 		}

		/// <summary>
		/// Appends 10 point bold text as a bulleted paragraph.
		/// </summary>
		protected void AddBulet(string Text)
		{
			Font fontParm = new Font(FontName, 
			H3FontSize, 
			FontStyle.Bold,
			GraphicsUnit.Point,
			((byte)(0))) ;

			rtbData.SelectionLength = 0 ;
			rtbData.SelectionFont = fontParm ;
			rtbData.SelectionAlignment = HorizontalAlignment.Left;
			rtbData.SelectionColor = ColorManager.ForegroundColor ;
			rtbData.SelectionBullet = true;
			rtbData.SelectedText += Text ;
			rtbData.SelectionLength = 0 ;
			// Bulleting is turned off again so text added later is not bulleted.
			rtbData.SelectionBullet = false;

		}
 
		/// <summary>
		/// Appends body text: 9 point regular, left-aligned, then collapses the selection after it.
		/// </summary>
		protected void AddText(string Text)
		{
			Font fontParm = new Font(FontName, 
										RegularFontSize, 
										FontStyle.Regular,
										GraphicsUnit.Point,
										((byte)(0))) ;

			rtbData.SelectionLength = 0 ;
			rtbData.SelectionFont = fontParm ;
			rtbData.SelectionAlignment = HorizontalAlignment.Left;
			rtbData.SelectionColor = ColorManager.ForegroundColor ;
			rtbData.SelectedText += Text ;
			rtbData.SelectionLength = 0 ;
		}      
		
		/// <summary>
		/// Redraws the content for DisplayMode with the matching Display method. Control visibility
		/// is left as HideControls last set it.
		/// </summary>
		protected void RefreshDisplay()
		{ 
			// What is shown is the selected node, also where a context menu named another, and
			// the commands go back to it.
			MenuNode = Projecttree.SelectedNode;
			// Buttons are updated for the selected node, replacing any state a context menu set.
			SideBarButtons(DisplayMode);
			switch (DisplayMode)
			{
				default:
					return ;
				case NodeType.Root:
					DisplayRoot();
					return ;
				case NodeType.Catalog:
					DisplayCatalog() ;
					return ;
				case NodeType.Cube:
					DisplayCube();
					return ;
				case NodeType.Views:
					DisplayViews()	; 
					return ;
				case NodeType.View:
					DisplayView();
					return ;
				case NodeType.Notes:
					DisplayNotes() ;
					return ;
				case NodeType.Note:
					DisplayNote();
					return ;
			}

		}

		/// <summary>
		/// Writes the document name, then a "Connections:" heading only when there is at least one
		/// connection, and a bullet for each connection name.
		/// </summary>
		protected void DisplayRoot()
		{
			rtbData.Clear() ;
			AddH1(document.Name + "\n");
			if (document.Connections.Count > 0 )
			{
				AddH2("Connections: \n");
			}

			foreach (DictionaryEntry entry in document.Connections)
			{
				OlapConnection olapConnection = entry.Value as OlapConnection ;
				AddBulet(olapConnection.Name + "\n");

			}
 		}

		/// <summary>
		/// Writes the catalog name and a bullet for each of its cubes.
		/// </summary>
		protected void DisplayCatalog()
		{
			OlapConnection olapConnection = GetMenuConnection();
			rtbData.Clear() ;
			AddH1(olapConnection.Name + "\n");
 			AddH2("Cubes: \n");

			foreach (DictionaryEntry entry in olapConnection.Cubes)
			{
				Cube cube= entry.Value as Cube ;
				AddBulet(cube.Name + "\n");
			}
		}

		/// <summary>
		/// Writes the cube name, then each dimension as a subheading, each named hierarchy and
		/// level as a minor heading, and each level's members on one line. For a level "Region"
		/// with members "North" and "South", this gives "Region: " and then "North South \n". A
		/// failure is published, and an error heading follows whatever was already written.
		/// </summary>
		protected void DisplayCube()
		{
			Cube cube = GetMenuCube();
			rtbData.Clear() ;

			AddH1(cube.Name + "\n");

			try
			{
				foreach (Dimension dimension in cube.Dimensions)
				{
					AddH2(dimension.Name + "\n");
					StringBuilder sb = new StringBuilder();
					foreach (Hierarchy hierarchy in dimension.Hierarchies)
					{
 						if (hierarchy.Name != string.Empty)
						{
							AddH3(hierarchy.Name + ": \n");
  						}
						foreach (Level level in hierarchy.Levels)
						{
							// The builder is cleared for each level so every line holds only that
							// level's members.
							sb.Remove(0, sb.Length) ;
  							if (level.Name != string.Empty)
							{
								AddH3(level.Name + ": ");
							}
 							foreach (Member member in level.Members)
							{
								sb.Append(member.Name);
								sb.Append(" ");
							}
							AddText(sb.ToString() + "\n") ;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);
				AddH1("ERROR could not load cube data\n");
			}
		}

		protected void DisplayNotes()
		{
			LogicalView logicalView = GetMenuView();
			rtbData.Clear() ;
			AddH1(logicalView.Name + " Notes\n");

			foreach (DictionaryEntry entry in logicalView.Notes)
			{
				Note note = entry.Value as Note ;
				AddH3(note.Name + "\n");
			}
		}
		
		/// <summary>
		/// Shows one note: RTFHEADER and the name form the centred title, RTFEND ends it, and the
		/// note's own RTF from its font table follows.
		/// </summary>
		protected void DisplayNote()
		{
			Note note = GetMenuNote();
			rtbData.Clear() ;
			// The search fixes where the note body starts; the outer RTF header before it is
			// replaced by RTFHEADER.
			int index = note.Data.IndexOf(@"{\fonttbl");
			string rtfTemp = RTFHEADER + note.Name + RTFEND + note.Data.Substring(index) ;

			rtbData.Rtf =  rtfTemp ;
 			rtbData.Invalidate() ;
 		}

		/// <summary>
		/// Writes the cube name and the name of each view as minor headings.
		/// </summary>
		protected void DisplayViews()
		{
			Cube cube = GetMenuCube();
			rtbData.Clear() ;
			AddH1(cube.Name + " Viewes \n");
			foreach (DictionaryEntry entry in cube.Views)
			{
				LogicalView logicalView = entry.Value as LogicalView ;
 				AddH3(logicalView.Name + "\n");
			}
		}

		/// <summary>
		/// Points the pivot table at the connection and cube of the selected view. A stored XML
		/// layout is restored whole. Without one, the layout is built from the view's lists: YDims
		/// go on columns, XDims on rows, PageDims in the filter and Measuers as totals, each found
		/// by name. The chart is then bound to the pivot table. A failure is published, and the
		/// controls keep whatever state they reached.
		/// </summary>
		protected void DisplayView()
		{
			try
			{

				OlapConnection olapConnection = GetMenuConnection();
				Cube cube = GetMenuCube();

 				// The connection string and data member must be set before the layout, because the
 				// field sets below come from that cube.
 				axPivotTable.ConnectionString = olapConnection.ConnectionString;
				axPivotTable.DataMember = cube.Name;
				axPivotTable.DisplayOfficeLogo = false;
				axPivotTable.DisplayToolbar = false;
				axPivotTable.AllowPropertyToolbox = false;
				axPivotTable.AutoFit = false;
 				// displayedView is set here, so SaveViewChanges later writes to this view.
 				LogicalView logicalView = displayedView = GetMenuView() ; 

				// Both a null and an empty XmlData mean the view has no saved layout.
				if (logicalView.XmlData != null && logicalView.XmlData != string.Empty)
				{
					axPivotTable.XMLData = logicalView.XmlData ;
 				}
				else
				{
					PivotView pivotView = axPivotTable.ActiveView ;
					pivotView.TitleBar.Visible = false ;
					PivotGroupAxis columnAxis = pivotView.ColumnAxis ;

					foreach(string dimension in logicalView.YDims)
					{
						columnAxis.InsertFieldSet(pivotView.FieldSets[dimension],null, true) ;
					}
					PivotGroupAxis rowAxis = pivotView.RowAxis ;
					foreach(string dimension in logicalView.XDims)
					{
	 					rowAxis.InsertFieldSet(pivotView.FieldSets[dimension],null, true) ;
					}
					PivotFilterAxis filterAxis = pivotView.FilterAxis ;
					foreach(string dimension in logicalView.PageDims)
					{
 						filterAxis.InsertFieldSet(pivotView.FieldSets[dimension],null, true) ; 
}
					PivotDataAxis dataAxis = pivotView.DataAxis ;
					foreach(string measuer in logicalView.Measuers)
					{
 						dataAxis.InsertTotal(pivotView.Totals[measuer], null ) ; 
					}
				}

 				
				axChartSpace.Clear() ;
				// Binding the chart to the pivot control makes it plot whatever layout the pivot
				// shows.
				axChartSpace.DataSource = (DataSource)axPivotTable.GetOcx() ;

				axChartSpace.PlotAllAggregates = ChartPlotAggregatesEnum.chPlotAggregatesSeries  ;
				axChartSpace.AllowLayoutEvents = true ;
				axChartSpace.HasChartSpaceLegend = true ;
				axChartSpace.HasMultipleCharts = false;
				// With HasMultipleCharts false, the chart space has a single chart at index 0.
				axChartSpace.Charts[0].HasLegend = true ;
 				axChartSpace.Charts[0].Type = THREEDCHART ;

				panelTable.Invalidate() ;
 			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}

		/// <summary>
		/// Stores the pivot table's current XML layout in the displayed view; DisplayView restores
		/// it next time. The document is not marked modified.
		/// </summary>
		protected void SaveViewChanges()
		{
			displayedView.XmlData = axPivotTable.XMLData ;
 		}

		/// <summary>
		/// Character offset in rtbData where the next printed page starts.
		/// </summary>
		private int checkPrint = 0;
		/// <summary>
		/// 0 until the first view page (title and chart) is printed, then 1.
		/// </summary>
		private int pageNo = 0 ;
		/// <summary>
		/// True while notes remain to be printed on view pages.
		/// </summary>
		private bool printNotes = true ;



		/// <summary>
		/// Resets the print state at the start of every print or preview, so a preview followed by
		/// a print starts again from the first page.
		/// </summary>
		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			checkPrint = 0;
			pageNo = 0 ;
			printNotes = true ;
		}

		private void printDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
		}

		/// <summary>
		/// Prints rtbData from checkPrint; the returned offset becomes the next start, and pages
		/// continue while it is below the text length.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			checkPrint = rtbData.Print(checkPrint, rtbData.TextLength, e);
			if (checkPrint < rtbData.TextLength)  
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Makes the browser control visible and asks it to print or preview its current page:
		/// preview uses default options, print runs without prompting. A failure is published.
		/// </summary>
		private void PrintBrowser(bool bPreview)
		{
			object empty = string.Empty ;
			object empty2 = string.Empty ;

			try
			{

				axWebBrowser.Visible = true ;
 				axWebBrowser.ExecWB(bPreview == true ? SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW : SHDocVw.OLECMDID.OLECMDID_PRINT , bPreview == true ? SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT : SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref empty, ref empty2);
 			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}

		/// <summary>
		/// Draws view pages in sequence. The first page has the view name and the chart image.
		/// Middle pages hold the notes from rtbData until they are all printed. The last page has a
		/// "Table" title and the pivot image. Notes fitting on one page give three pages: chart,
		/// notes, table.
		/// </summary>
		private void printDocument_ViewPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
 			if (pageNo == 0)
			{
				// Print the first page with the ChartSpace 
				Graphics graphics = e.Graphics ;
				Font titleFont = new Font(FontName, HeadingFontSize, FontStyle.Underline | FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
 				SizeF textSize = graphics.MeasureString(displayedView.Name, titleFont) ;

				// Centres the title within the margin width; with a margin width of 700 and text
				// 200 wide, x is 250. The top offset reuses H3FontSize, which is 10.
				float x = (e.MarginBounds.Width - textSize.Width)/2 ;
 				float y = H3FontSize;
 				Brush brush = new SolidBrush(ColorManager.ForegroundColor) ;
				graphics.DrawString(displayedView.Name, titleFont, brush, x , y );
				// The image starts 20 units below the title.
				y += textSize.Height + 20 ;
				
				Image pictureImage = new Bitmap(chartFileName);
 				// The image is scaled into a rectangle the size of the margins, starting below the
 				// title.
 				Rectangle dest = new Rectangle( e.MarginBounds.X , (int)y , e.MarginBounds.Width , e.MarginBounds.Height ) ;
				graphics.DrawImage(pictureImage, dest);
				pictureImage.Dispose();
				titleFont.Dispose();
				brush.Dispose();

				e.HasMorePages = true ;
				pageNo = 1;


			}
			else if ((pageNo == 1) && (printNotes == true))
			{
				// Even with empty notes, one call is made here: the offset 0 already reaches the
				// length 0, so printNotes is cleared and the table page follows.
				checkPrint = rtbData.Print(checkPrint, rtbData.TextLength, e);
				if (checkPrint >= rtbData.TextLength)  
				{
					printNotes = false ;
				}
 				// More pages are always requested here, because the table page still follows the
 				// notes.
 				e.HasMorePages = true ;
 			}
			else 
			{
				// Print the last page with the PivotTable
				Graphics graphics = e.Graphics ;
				Font titleFont = new Font(FontName, HeadingFontSize, FontStyle.Underline | FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
				string titleTable = "Table" ;
 				SizeF textSize = graphics.MeasureString(titleTable, titleFont) ;

				float x = (e.MarginBounds.Width - textSize.Width)/2 ;
 				float y = H3FontSize;
 				Brush brush = new SolidBrush(ColorManager.ForegroundColor) ;
				graphics.DrawString(titleTable, titleFont, brush, x , y );
				y += textSize.Height + 20 ;
				
				Image pictureTable = new Bitmap(tableFileName);
 				Rectangle destTable = new Rectangle( e.MarginBounds.X , (int)y , e.MarginBounds.Width , e.MarginBounds.Height ) ;
				graphics.DrawImage(pictureTable, destTable);
				pictureTable.Dispose();
				titleFont.Dispose();
				brush.Dispose();

				// The table page is the last one.
				e.HasMorePages = false ;



			}
		}

		private void printDocument_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
		{
		}

		/// <summary>
		/// Cancels the chart's built-in context menu; this event's cancel flag takes an integer.
		/// </summary>
		private void axChartSpace_BeforeContextMenu(object sender, AxOWC11.IChartEvents_BeforeContextMenuEvent e)
		{
			e.cancel.Value = 1 ;
		}

		/// <summary>
		/// Cancels the pivot table's built-in context menu; this event's cancel flag takes a
		/// boolean.
		/// </summary>
		private void axPivotTable_BeforeContextMenu(object sender, AxOWC11.IPivotControlEvents_BeforeContextMenuEvent e)
		{
			e.cancel.Value = true ;
		}
		#region Menu Items

		#region File
		/// <summary>
		/// File menu handlers call the same actions as the main toolbar.
		/// </summary>
		private void miFile_NewProject_Click(object sender, System.EventArgs e)
		{
			NewDocument();
		}

		private void miFile_OpenFile_Click(object sender, System.EventArgs e)
		{
			OpenDoc();
		}

		private void miFile_SaveProject_Click(object sender, System.EventArgs e)
		{
			SaveDoc();		
		}

		private void miFile_Print_Click(object sender, System.EventArgs e)
		{
			Print();
		}

		private void miFile_PrintPreview_Click(object sender, System.EventArgs e)
		{
			PrintPreview();
		}

		private void miFile_PageSetup_Click(object sender, System.EventArgs e)
		{
			PageSetup();
		}

		private void miFile_Prefrences_Click(object sender, System.EventArgs e)
		{
			Prefrences();
		}

		private void miFile_Exit_Click(object sender, System.EventArgs e)
		{
			Exit();
		}
		#endregion

		#region Item
		private void miItem_NewItem_Click(object sender, System.EventArgs e)
		{
			New();		
		}

		private void miItem_EditItem_Click(object sender, System.EventArgs e)
		{
			Edit();		
		}

		private void miItem_Delete_Click(object sender, System.EventArgs e)
		{
			Delete();		
		}

		private void miItem_PDF_Click(object sender, System.EventArgs e)
		{
			PublishPDF();		
		}

		private void miItem_Properties_Click(object sender, System.EventArgs e)
		{
			Properties();		
		}

		private void miItem_Refresh_Click(object sender, System.EventArgs e)
		{
			RefreshOp();		
		}
		#endregion


		#region Database
		private void mnDatabase_Close_Click(object sender, System.EventArgs e)
		{
			UpdateTitle();
		}

		private void miDatabase_NewConnection_Click(object sender, System.EventArgs e)
		{
			NewConnection();
		}

		private void miDatabase_Properties_Click(object sender, System.EventArgs e)
		{
			Properties();
		}

		private void miDatabase_Refresh_Click(object sender, System.EventArgs e)
		{
			RefreshOp();
		}
		#endregion

		#region View
		/// <summary>
		/// The three View toggles flip a part's visibility and set the check mark from the result.
		/// </summary>
		private void miView_MenuToolBar_Click(object sender, System.EventArgs e)
		{
			if (tbMain.Visible == true)
			{
				tbMain.Visible = false;
			}
			else
			{
				tbMain.Visible = true;
			}

			miView_MenuToolBar.Checked = tbMain.Visible ;
		}

		private void miView_ItemToolbar_Click(object sender, System.EventArgs e)
		{
			if (tbDocument.Visible == true)
			{
				tbDocument.Visible = false;
			}
			else
			{
				tbDocument.Visible = true;
			}
			miView_ItemToolbar.Checked = tbDocument.Visible ;			
		}

		private void miView_ProjectTree_Click(object sender, System.EventArgs e)
		{
			if (TreePanel.Visible)
			{
				TreePanel.Visible = false ;
			}
			else
			{
				TreePanel.Visible = true ;
			}
			miView_ProjectTree.Checked = TreePanel.Visible ;
		}

		private void miView_Chart_Click(object sender, System.EventArgs e)
		{
		
		}

		private void miView_Table_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		#region Help
		private void miHelp_Content_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		private void miHelp_About_Click(object sender, System.EventArgs e)
		{
			About() ;
		}
		#endregion

		#endregion



		#endregion

		/// <summary>
		/// Runs Exit, which offers to save and stops the nag before closing.
		/// </summary>
		private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Exit();
		}




	}
}
