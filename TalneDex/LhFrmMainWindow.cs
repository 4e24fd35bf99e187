/*
 * Runs the main window of a cell counting program. It loads images as thumbnails, lets the user
 * pick a count mode from the menu or the toolbar, runs the count through the wrapper classes and
 * writes the results into labels. A toolbar click first updates the toggle buttons and countType
 * in lhEnableDissableToolBarButtonsAndSetCountType, then calls the same handler the matching menu
 * item uses, so both paths share one set of rules. The mode handlers record the chosen mode in
 * countCategory and in the menu item's Checked state, and menuItemStartCount_Click later reads
 * countCategory to pick a differential, automated standard or interactive standard count.
 * Interactive mode keeps its own state on the form: bitmaps of the current file, the clicked
 * centres in guiCenters with noOfCells, and the bounds of a selected square. Raw values go to the
 * per-mode tabs and calculated values to the full results tab, which getFinalResult reads back.
 */
namespace TalneDex
{
	using System;
	using System.Drawing ;
	using System.Drawing.Imaging ;
	using System.Drawing.Printing ;
	using System.Collections ;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO ;

	/// <summary>
	/// Main form that holds the state of one counting session. It is used through its menu, toolbar
	/// and mouse handlers, and through the public fields and methods that other forms receive with
	/// the form itself.
	/// </summary>
	public class LhFrmMainWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem mnuItemFile;
		private System.Windows.Forms.MenuItem mnuItemOpen;
		/// <summary>
		/// Thumbnail strip of the loaded images. It is built with the main picture box so that
		/// selecting a thumbnail can show that image there.
		/// </summary>
		private TalneDex.LhImagePanel lhImagePanel;		 		
		private System.Windows.Forms.ToolBar lhToolBar;
		/// <summary>
		/// Shows the current image, the interactive click marks and square, and the image returned
		/// by a count. AutoSize shows the image at its own size, so mouse coordinates on it are
		/// image pixel coordinates. Its Tag holds the index of the thumbnail on show.
		/// </summary>
		private System.Windows.Forms.PictureBox lhPicBoxMainImageHolder;
		private System.Windows.Forms.MainMenu lhMnuMainMenu;
		private System.Windows.Forms.ImageList lhToolBarImageList;
		private System.Windows.Forms.OpenFileDialog lhOpenFileDialog;
		private System.Windows.Forms.StatusBarPanel stsBarPnlStatus;
		private System.Windows.Forms.StatusBarPanel stsBarPnl1;
		private System.Windows.Forms.StatusBarPanel stsBarPnl2;
		private System.Windows.Forms.Panel lhMainPicBoxHolderPanel;
		private System.Windows.Forms.TabControl lhResultsTab;
		private System.Windows.Forms.TabPage lhTabPageFullResult;
		private System.Windows.Forms.TabPage lhTabPageStandardCount;
		private System.Windows.Forms.TabPage lhTabPageDiffCount;
		private System.Windows.Forms.Panel lhTabPanelHolder;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.GroupBox groupBoxStdCount;
		private System.Windows.Forms.GroupBox groupBoxDifferentialCount;
		private System.Windows.Forms.Label lblRBC;
		private System.Windows.Forms.Label lblWBC;
		private System.Windows.Forms.Label lblPLT;
		private System.Windows.Forms.Label lblStdCountType;
		private System.Windows.Forms.Label lblNEU;
		private System.Windows.Forms.Label lblEOS;
		private System.Windows.Forms.Label lblBASO;
		private System.Windows.Forms.Label lblLYM;
		private System.Windows.Forms.Label lblRBCVal;
		private System.Windows.Forms.Label lblWBCVal;
		private System.Windows.Forms.Label lblPLTVal;
		private System.Windows.Forms.Label lblStdCountTypeVal;
		private System.Windows.Forms.Label lblMONO;
		private System.Windows.Forms.Label lblTotCellsCounted;
		private System.Windows.Forms.Label lblTotCellsCountedVal;
		private System.Windows.Forms.Label lblLYMVal;
		private System.Windows.Forms.Label lblBASOVal;
		private System.Windows.Forms.Label lblEOSVal;
		private System.Windows.Forms.Label lblNEUVal;
		private System.Windows.Forms.Label lblMONOVal;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblRBCStdVal;
		private System.Windows.Forms.Label lblWBCStdVal;
		private System.Windows.Forms.Label lblPLTSTDVal;
		private System.Windows.Forms.Label lblStdCountTypeStdVal;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblTotCellsCountedDifVal;
		private System.Windows.Forms.Label lblLYMDifVal;
		private System.Windows.Forms.Label lblBASODifVal;
		private System.Windows.Forms.Label lblEOSDifVal;
		private System.Windows.Forms.Label lblNEUDifVal;
		private System.Windows.Forms.Label lblMONODifVal;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblNumberOfSelectedCellsVal;
		private System.Windows.Forms.Button btnResetStdCountParams;
		private System.Windows.Forms.Button btnStartInteractiveStdCount;
		/// <summary>
		/// Item 0 is the "-Select-" placeholder and items 1 to 25 show their own index as text, so
		/// SelectedIndex &gt; 0 is the test for "a square is chosen" throughout the form.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbNumSquaresVal;
		private System.Windows.Forms.PrintDialog lhPrintDialog;
		/// <summary>
		/// Printed through documentPrintPage, which is attached in menuItemPrint_Click.
		/// </summary>
		private System.Drawing.Printing.PrintDocument docToPrint;
		private System.Windows.Forms.ToolBarButton toolBarButtonNewCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonResetCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep1;
		private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		private System.Windows.Forms.ToolBarButton toolBarButtonSave;
		private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep2;
		private System.Windows.Forms.ToolBarButton toolBarButtonDiffCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonStdCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep3;
		private System.Windows.Forms.ToolBarButton toolBarButtonStdRBC;
		private System.Windows.Forms.ToolBarButton toolBarButtonStdWBC;
		private System.Windows.Forms.ToolBarButton toolBarButtonStdPLT;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep4;
		private System.Windows.Forms.ToolBarButton toolBarButtonReport;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep5;
		private System.Windows.Forms.ToolBarButton toolBarButtonHelp;
		private System.Windows.Forms.MenuItem mnuItemSave;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemCountParams;
		private System.Windows.Forms.MenuItem menuItemLabDetails;
		private System.Windows.Forms.MenuItem menuItemCount;
		private System.Windows.Forms.MenuItem menuItemNewCount;
		private System.Windows.Forms.MenuItem menuItemResetCount;
		private System.Windows.Forms.MenuItem menuItemCountType;
		private System.Windows.Forms.MenuItem menuItemIntrStdCount;
		private System.Windows.Forms.MenuItem menuItemAutoStdCount;
		private System.Windows.Forms.MenuItem menuItemDiffCount;
		private System.Windows.Forms.MenuItem menuItemReport;
		private System.Windows.Forms.MenuItem menuItemGenerateReport;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemContents;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.ToolBarButton toolBarButtonIntrStdCount;
		private System.Windows.Forms.SaveFileDialog lhSaveFileDialog;
		private System.Windows.Forms.ToolBarButton toolBarButtonStartCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonSep6;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemStartCount;
		private System.Windows.Forms.StatusBar lhStatusBar;
		private System.ComponentModel.IContainer components;

		//Constants for count type - toolbar buttons
		const int BTN_NEW_COUNT = 0;
		/// <summary>
		/// These values are positions in lhToolBar.Buttons, counting the separators at 2, 7, 11,
		/// 15, 17 and 19. Adding or moving a button in InitializeComponent shifts every index after
		/// it, so these must change with it.
		/// </summary>
		const int BTN_RESET = 1;
		const int BTN_OPEN = 3;
		const int BTN_SAVE = 4;
		const int BTN_DELETE = 5;
		const int BTN_PRINT = 6;
		const int BTN_DIFF_COUNT = 8;
		const int BTN_STD_COUNT = 9;
		const int BTN_STD_ITR_COUNT = 10;
		const int BTN_RBC_COUNT = 12;
		const int BTN_WBC_COUNT = 13;
		const int BTN_PLT_COUNT = 14;
		const int BTN_START_COUNT = 16;
		const int BTN_REPORT = 18;
		const int BTN_HELP = 20;

		//Constants for type of count
		const int DIFF_COUNT = 1;
		/// <summary>
		/// Values stored in countCategory; 0 means that no mode is active.
		/// </summary>
		const int STD_INTR_COUNT = 2;
		const int STD_COUNT = 3;

		/// <summary>
		/// Slots of the five-element array filled by lhCountAndIdentifyWBC. This order differs from
		/// the order the labels are read in getFinalResult.
		/// </summary>
		const int NEUTROPHILS = 0;
		const int BASOPHILS = 1;
		const int EOSINOPHILS = 2;
		const int LYMPHOCYTES = 3;
		const int MONOCYTES = 4;

		/// <summary>
		/// Holds a BTN_ index: BTN_RBC_COUNT, BTN_WBC_COUNT, BTN_PLT_COUNT or BTN_DIFF_COUNT, or
		/// BTN_NEW_COUNT for none. displayCountResults uses it to choose which result labels to
		/// fill.
		/// </summary>
		private int countType = BTN_NEW_COUNT;
		/// <summary>
		/// 0, DIFF_COUNT, STD_INTR_COUNT or STD_COUNT; set by the three mode handlers and read by
		/// menuItemStartCount_Click.
		/// </summary>
		private int countCategory = 0;

		/// <summary>
		/// Path of the image the count modes work on. mnuItemOpen_Click sets it to the last file
		/// picked. While it is empty the mode handlers do nothing apart from an error message.
		/// </summary>
		public string fileName = "";
		/// <summary>
		/// Number of clicks recorded in guiCenters during an interactive count; it also marks the
		/// next free row.
		/// </summary>
		public int noOfCells;
		/// <summary>
		/// One row per clicked cell: column 0 is x and column 1 is y, in image pixels.
		/// </summary>
		public int [,] guiCenters;
		/// <summary>
		/// Set to 1 when interactive mode is entered. Clicks on the image, square drawing and the
		/// interactive count only act while it is 1.
		/// </summary>
		public int countMode = 0; 
		/// <summary>
		/// Bounds of the chosen square in image pixels, taken from the wrapper in
		/// cmbNumSquaresVal_SelectedIndexChanged and drawn by paintSquare.
		/// </summary>
		public int squareX;
		public int squareY;
		public int squareWidth;
		private int squareHeight;
		/// <summary>
		/// Wrapper stored by cmbNumSquaresVal_SelectedIndexChanged and used by paintSquare to copy
		/// the image, so a square must be chosen in interactive mode before paintSquare runs.
		/// </summary>
		private LhStandardCountWrapper stdCountWrapper;

		/// <summary>
		/// bitMap is the unmarked image of the current file and bitMapCopy collects the click
		/// marks. A non-null bitMap is the test that interactive mode has loaded an image.
		/// </summary>
		private Bitmap bitMap;
		private Bitmap bitMapCopy;
		private Bitmap bitMapSqr;

		/// <summary>
		/// Builds all controls. The toolbar buttons are only disabled later, in the Load handler.
		/// </summary>
		public LhFrmMainWindow()
		{			
			InitializeComponent();							
		}
		
		/// <summary>
		/// Disposes the components container, which holds the toolbar image list, and then the form
		/// and its child controls.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LhFrmMainWindow));
			this.docToPrint = new System.Drawing.Printing.PrintDocument();
			this.lhPicBoxMainImageHolder = new System.Windows.Forms.PictureBox();
			this.mnuItemFile = new System.Windows.Forms.MenuItem();
			this.mnuItemOpen = new System.Windows.Forms.MenuItem();
			this.mnuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.lhMnuMainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemCountParams = new System.Windows.Forms.MenuItem();
			this.menuItemLabDetails = new System.Windows.Forms.MenuItem();
			this.menuItemCount = new System.Windows.Forms.MenuItem();
			this.menuItemNewCount = new System.Windows.Forms.MenuItem();
			this.menuItemResetCount = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItemCountType = new System.Windows.Forms.MenuItem();
			this.menuItemIntrStdCount = new System.Windows.Forms.MenuItem();
			this.menuItemAutoStdCount = new System.Windows.Forms.MenuItem();
			this.menuItemDiffCount = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemStartCount = new System.Windows.Forms.MenuItem();
			this.menuItemReport = new System.Windows.Forms.MenuItem();
			this.menuItemGenerateReport = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemContents = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.lhToolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonNewCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonResetCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDiffCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStdCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonIntrStdCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStdRBC = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStdWBC = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStdPLT = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStartCount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonReport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSep5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.lhToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.lhOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.stsBarPnlStatus = new System.Windows.Forms.StatusBarPanel();
			this.stsBarPnl1 = new System.Windows.Forms.StatusBarPanel();
			this.stsBarPnl2 = new System.Windows.Forms.StatusBarPanel();
			this.lhStatusBar = new System.Windows.Forms.StatusBar();
			this.lhMainPicBoxHolderPanel = new System.Windows.Forms.Panel();
			this.lhResultsTab = new System.Windows.Forms.TabControl();
			this.lhTabPageFullResult = new System.Windows.Forms.TabPage();
			this.groupBoxDifferentialCount = new System.Windows.Forms.GroupBox();
			this.lblNEU = new System.Windows.Forms.Label();
			this.lblEOS = new System.Windows.Forms.Label();
			this.lblBASO = new System.Windows.Forms.Label();
			this.lblLYM = new System.Windows.Forms.Label();
			this.lblMONO = new System.Windows.Forms.Label();
			this.lblTotCellsCounted = new System.Windows.Forms.Label();
			this.lblTotCellsCountedVal = new System.Windows.Forms.Label();
			this.lblLYMVal = new System.Windows.Forms.Label();
			this.lblBASOVal = new System.Windows.Forms.Label();
			this.lblEOSVal = new System.Windows.Forms.Label();
			this.lblNEUVal = new System.Windows.Forms.Label();
			this.lblMONOVal = new System.Windows.Forms.Label();
			this.groupBoxStdCount = new System.Windows.Forms.GroupBox();
			this.lblRBC = new System.Windows.Forms.Label();
			this.lblWBC = new System.Windows.Forms.Label();
			this.lblPLT = new System.Windows.Forms.Label();
			this.lblStdCountType = new System.Windows.Forms.Label();
			this.lblRBCVal = new System.Windows.Forms.Label();
			this.lblWBCVal = new System.Windows.Forms.Label();
			this.lblPLTVal = new System.Windows.Forms.Label();
			this.lblStdCountTypeVal = new System.Windows.Forms.Label();
			this.lhTabPageStandardCount = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnResetStdCountParams = new System.Windows.Forms.Button();
			this.cmbNumSquaresVal = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblNumberOfSelectedCellsVal = new System.Windows.Forms.Label();
			this.btnStartInteractiveStdCount = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbl = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblRBCStdVal = new System.Windows.Forms.Label();
			this.lblWBCStdVal = new System.Windows.Forms.Label();
			this.lblPLTSTDVal = new System.Windows.Forms.Label();
			this.lblStdCountTypeStdVal = new System.Windows.Forms.Label();
			this.lhTabPageDiffCount = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lhImagePanel = new TalneDex.LhImagePanel(this.lhPicBoxMainImageHolder);
			this.lblTotCellsCountedDifVal = new System.Windows.Forms.Label();
			this.lblLYMDifVal = new System.Windows.Forms.Label();
			this.lblBASODifVal = new System.Windows.Forms.Label();
			this.lblEOSDifVal = new System.Windows.Forms.Label();
			this.lblNEUDifVal = new System.Windows.Forms.Label();
			this.lblMONODifVal = new System.Windows.Forms.Label();
			this.lhTabPanelHolder = new System.Windows.Forms.Panel();
			this.lhPrintDialog = new System.Windows.Forms.PrintDialog();
			this.lhSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnlStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnl2)).BeginInit();
			this.lhMainPicBoxHolderPanel.SuspendLayout();
			this.lhResultsTab.SuspendLayout();
			this.lhTabPageFullResult.SuspendLayout();
			this.groupBoxDifferentialCount.SuspendLayout();
			this.groupBoxStdCount.SuspendLayout();
			this.lhTabPageStandardCount.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.lhTabPageDiffCount.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.lhTabPanelHolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// lhPicBoxMainImageHolder
			// 
			this.lhPicBoxMainImageHolder.Location = new System.Drawing.Point(0, 0);
			this.lhPicBoxMainImageHolder.Name = "lhPicBoxMainImageHolder";
			this.lhPicBoxMainImageHolder.Size = new System.Drawing.Size(624, 368);
			// Under Mono a 24-bit image that covers the whole box is not drawn; the border keeps it
			// from covering the box's window.
			this.lhPicBoxMainImageHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lhPicBoxMainImageHolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.lhPicBoxMainImageHolder.TabIndex = 0;
			this.lhPicBoxMainImageHolder.TabStop = false;
			this.lhPicBoxMainImageHolder.Tag = "-1";
			this.lhPicBoxMainImageHolder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lhPicBoxMainImageHolder_MouseDown);
			// 
			// mnuItemFile
			// 
			this.mnuItemFile.Index = 0;
			this.mnuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuItemOpen,
																						 this.mnuItemSave,
																						 this.menuItemDelete,
																						 this.menuItemPrint,
																						 this.menuItem6,
																						 this.menuItemExit});
			this.mnuItemFile.Text = "&File";
			// 
			// mnuItemOpen
			// 
			this.mnuItemOpen.Index = 0;
			this.mnuItemOpen.Text = "&Open Image";
			this.mnuItemOpen.Click += new System.EventHandler(this.mnuItemOpen_Click);
			// 
			// mnuItemSave
			// 
			this.mnuItemSave.Index = 1;
			this.mnuItemSave.Text = "&Save Image";
			this.mnuItemSave.Click += new System.EventHandler(this.mnuItemSave_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 2;
			this.menuItemDelete.Text = "&Delete Image";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Index = 3;
			this.menuItemPrint.Text = "&Print Image";
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 5;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.mnuItemExit_Click);
			// 
			// lhMnuMainMenu
			// 
			this.lhMnuMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuItemFile,
																						  this.menuItemEdit,
																						  this.menuItemCount,
																						  this.menuItemReport,
																						  this.menuItemHelp});
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemCountParams,
																						 this.menuItemLabDetails});
			this.menuItemEdit.Text = "&Edit";
			// 
			// menuItemCountParams
			// 
			this.menuItemCountParams.Index = 0;
			this.menuItemCountParams.Text = "Coun&t Parameters";
			this.menuItemCountParams.Click += new System.EventHandler(this.menuItemCountParams_Click);
			// 
			// menuItemLabDetails
			// 
			this.menuItemLabDetails.Index = 1;
			this.menuItemLabDetails.Text = "&Lab Details";
			this.menuItemLabDetails.Click += new System.EventHandler(this.menuItemLabDetails_Click);
			// 
			// menuItemCount
			// 
			this.menuItemCount.Index = 2;
			this.menuItemCount.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemNewCount,
																						   this.menuItemResetCount,
																						   this.menuItem13,
																						   this.menuItemCountType,
																						   this.menuItem1,
																						   this.menuItemStartCount});
			this.menuItemCount.Text = "&Count";
			// 
			// menuItemNewCount
			// 
			this.menuItemNewCount.Index = 0;
			this.menuItemNewCount.Text = "&New Count";
			this.menuItemNewCount.Click += new System.EventHandler(this.menuItemNewCount_Click);
			// 
			// menuItemResetCount
			// 
			this.menuItemResetCount.Index = 1;
			this.menuItemResetCount.Text = "&Reset Count";
			this.menuItemResetCount.Click += new System.EventHandler(this.menuItemResetCount_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "-";
			// 
			// menuItemCountType
			// 
			this.menuItemCountType.Index = 3;
			this.menuItemCountType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemIntrStdCount,
																							   this.menuItemAutoStdCount,
																							   this.menuItemDiffCount});
			this.menuItemCountType.Text = "Count Type";
			// 
			// menuItemIntrStdCount
			// 
			this.menuItemIntrStdCount.Index = 0;
			this.menuItemIntrStdCount.Text = "Interactive Standard Count";
			this.menuItemIntrStdCount.Click += new System.EventHandler(this.menuItemIntrStdCount_Click);
			// 
			// menuItemAutoStdCount
			// 
			this.menuItemAutoStdCount.Index = 1;
			this.menuItemAutoStdCount.Text = "Automated Standard Count";
			this.menuItemAutoStdCount.Click += new System.EventHandler(this.menuItemAutoStdCount_Click);
			// 
			// menuItemDiffCount
			// 
			this.menuItemDiffCount.Index = 2;
			this.menuItemDiffCount.Text = "Differential Count";
			this.menuItemDiffCount.Click += new System.EventHandler(this.menuItemDiffCount_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// menuItemStartCount
			// 
			this.menuItemStartCount.Index = 5;
			this.menuItemStartCount.Text = "&Start Count";
			this.menuItemStartCount.Click += new System.EventHandler(this.menuItemStartCount_Click);
			// 
			// menuItemReport
			// 
			this.menuItemReport.Index = 3;
			this.menuItemReport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemGenerateReport});
			this.menuItemReport.Text = "&Report";
			// 
			// menuItemGenerateReport
			// 
			this.menuItemGenerateReport.Index = 0;
			this.menuItemGenerateReport.Text = "&Generate Report";
			this.menuItemGenerateReport.Click += new System.EventHandler(this.menuItemGenerateReport_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 4;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemContents,
																						 this.menuItemAbout});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemContents
			// 
			this.menuItemContents.Index = 0;
			this.menuItemContents.Text = "&Contents";
			this.menuItemContents.Click += new System.EventHandler(this.menuItemContents_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 1;
			this.menuItemAbout.Text = "&About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// lhToolBar
			// 
			this.lhToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.lhToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.toolBarButtonNewCount,
																						 this.toolBarButtonResetCount,
																						 this.toolBarButtonSep1,
																						 this.toolBarButtonOpen,
																						 this.toolBarButtonSave,
																						 this.toolBarButtonDelete,
																						 this.toolBarButtonPrint,
																						 this.toolBarButtonSep2,
																						 this.toolBarButtonDiffCount,
																						 this.toolBarButtonStdCount,
																						 this.toolBarButtonIntrStdCount,
																						 this.toolBarButtonSep3,
																						 this.toolBarButtonStdRBC,
																						 this.toolBarButtonStdWBC,
																						 this.toolBarButtonStdPLT,
																						 this.toolBarButtonSep6,
																						 this.toolBarButtonStartCount,
																						 this.toolBarButtonSep4,
																						 this.toolBarButtonReport,
																						 this.toolBarButtonSep5,
																						 this.toolBarButtonHelp});
			this.lhToolBar.DropDownArrows = true;
			this.lhToolBar.ImageList = this.lhToolBarImageList;
			this.lhToolBar.Location = new System.Drawing.Point(0, 0);
			this.lhToolBar.Name = "lhToolBar";
			this.lhToolBar.ShowToolTips = true;
			this.lhToolBar.Size = new System.Drawing.Size(1030, 28);
			this.lhToolBar.TabIndex = 1;
			this.lhToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.lhToolBar_ButtonClick);
			// 
			// toolBarButtonNewCount
			// 
			this.toolBarButtonNewCount.ImageIndex = 3;
			this.toolBarButtonNewCount.ToolTipText = "Start New Count";
			// 
			// toolBarButtonResetCount
			// 
			this.toolBarButtonResetCount.ImageIndex = 11;
			this.toolBarButtonResetCount.ToolTipText = "Reset Current Count";
			// 
			// toolBarButtonSep1
			// 
			this.toolBarButtonSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonOpen
			// 
			this.toolBarButtonOpen.ImageIndex = 4;
			this.toolBarButtonOpen.ToolTipText = "Open Image";
			// 
			// toolBarButtonSave
			// 
			this.toolBarButtonSave.ImageIndex = 10;
			this.toolBarButtonSave.ToolTipText = "Save Selected Image";
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.ImageIndex = 0;
			this.toolBarButtonDelete.ToolTipText = "Delete Selected Image";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 6;
			this.toolBarButtonPrint.ToolTipText = "Print Selected Image";
			// 
			// toolBarButtonSep2
			// 
			this.toolBarButtonSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonDiffCount
			// 
			this.toolBarButtonDiffCount.ImageIndex = 1;
			this.toolBarButtonDiffCount.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonDiffCount.ToolTipText = "Differential Count Mode";
			// 
			// toolBarButtonStdCount
			// 
			this.toolBarButtonStdCount.ImageIndex = 14;
			this.toolBarButtonStdCount.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonStdCount.ToolTipText = "Automated Std Count Mode";
			// 
			// toolBarButtonIntrStdCount
			// 
			this.toolBarButtonIntrStdCount.ImageIndex = 15;
			this.toolBarButtonIntrStdCount.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonIntrStdCount.ToolTipText = "Interactive Std Count Mode";
			// 
			// toolBarButtonSep3
			// 
			this.toolBarButtonSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonStdRBC
			// 
			this.toolBarButtonStdRBC.ImageIndex = 8;
			this.toolBarButtonStdRBC.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonStdRBC.ToolTipText = "Standard Count RBC";
			// 
			// toolBarButtonStdWBC
			// 
			this.toolBarButtonStdWBC.ImageIndex = 13;
			this.toolBarButtonStdWBC.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonStdWBC.ToolTipText = "Standard Count WBC";
			// 
			// toolBarButtonStdPLT
			// 
			this.toolBarButtonStdPLT.ImageIndex = 5;
			this.toolBarButtonStdPLT.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonStdPLT.ToolTipText = "Standard Count PLT";
			// 
			// toolBarButtonSep6
			// 
			this.toolBarButtonSep6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonStartCount
			// 
			this.toolBarButtonStartCount.ImageIndex = 16;
			this.toolBarButtonStartCount.ToolTipText = "Start Count";
			// 
			// toolBarButtonSep4
			// 
			this.toolBarButtonSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonReport
			// 
			this.toolBarButtonReport.ImageIndex = 9;
			this.toolBarButtonReport.ToolTipText = "Generate Report";
			// 
			// toolBarButtonSep5
			// 
			this.toolBarButtonSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 2;
			this.toolBarButtonHelp.ToolTipText = "Get Help";
			// 
			// lhToolBarImageList
			// 
			this.lhToolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.lhToolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lhToolBarImageList.ImageStream")));
			this.lhToolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lhOpenFileDialog
			// 
			this.lhOpenFileDialog.Filter = "Image Files (*.BMP; *.JPG)|*.BMP;*.JPG|All files (*.*)|*.*";
			this.lhOpenFileDialog.Multiselect = true;
			// 
			// stsBarPnlStatus
			// 
			this.stsBarPnlStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stsBarPnlStatus.Width = 830;
			// 
			// lhStatusBar
			// 
			this.lhStatusBar.Location = new System.Drawing.Point(0, 633);
			this.lhStatusBar.Name = "lhStatusBar";
			this.lhStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							this.stsBarPnlStatus,
																							this.stsBarPnl1,
																							this.stsBarPnl2});
			this.lhStatusBar.ShowPanels = true;
			this.lhStatusBar.Size = new System.Drawing.Size(1030, 22);
			this.lhStatusBar.SizingGrip = false;
			this.lhStatusBar.TabIndex = 2;
			// 
			// lhMainPicBoxHolderPanel
			// 
			this.lhMainPicBoxHolderPanel.AutoScroll = true;
			this.lhMainPicBoxHolderPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lhMainPicBoxHolderPanel.Controls.Add(this.lhPicBoxMainImageHolder);
			this.lhMainPicBoxHolderPanel.Location = new System.Drawing.Point(0, 32);
			this.lhMainPicBoxHolderPanel.Name = "lhMainPicBoxHolderPanel";
			this.lhMainPicBoxHolderPanel.Size = new System.Drawing.Size(800, 426);
			this.lhMainPicBoxHolderPanel.TabIndex = 5;
			// 
			// lhResultsTab
			// 
			this.lhResultsTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.lhResultsTab.Controls.Add(this.lhTabPageFullResult);
			this.lhResultsTab.Controls.Add(this.lhTabPageStandardCount);
			this.lhResultsTab.Controls.Add(this.lhTabPageDiffCount);
			this.lhResultsTab.Location = new System.Drawing.Point(8, 8);
			this.lhResultsTab.Name = "lhResultsTab";
			this.lhResultsTab.SelectedIndex = 0;
			this.lhResultsTab.Size = new System.Drawing.Size(328, 422);
			this.lhResultsTab.TabIndex = 6;
			// 
			// lhTabPageFullResult
			// 
			this.lhTabPageFullResult.AutoScroll = true;
			this.lhTabPageFullResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lhTabPageFullResult.Controls.Add(this.groupBoxDifferentialCount);
			this.lhTabPageFullResult.Controls.Add(this.groupBoxStdCount);
			this.lhTabPageFullResult.Location = new System.Drawing.Point(4, 25);
			this.lhTabPageFullResult.Name = "lhTabPageFullResult";
			this.lhTabPageFullResult.Size = new System.Drawing.Size(320, 393);
			this.lhTabPageFullResult.TabIndex = 0;
			this.lhTabPageFullResult.Text = "Full Count Results";
			this.lhTabPageFullResult.ToolTipText = "Full Count Results";
			// 
			// groupBoxDifferentialCount
			// 
			this.groupBoxDifferentialCount.Controls.Add(this.lblNEU);
			this.groupBoxDifferentialCount.Controls.Add(this.lblEOS);
			this.groupBoxDifferentialCount.Controls.Add(this.lblBASO);
			this.groupBoxDifferentialCount.Controls.Add(this.lblLYM);
			this.groupBoxDifferentialCount.Controls.Add(this.lblMONO);
			this.groupBoxDifferentialCount.Controls.Add(this.lblTotCellsCounted);
			this.groupBoxDifferentialCount.Controls.Add(this.lblTotCellsCountedVal);
			this.groupBoxDifferentialCount.Controls.Add(this.lblLYMVal);
			this.groupBoxDifferentialCount.Controls.Add(this.lblBASOVal);
			this.groupBoxDifferentialCount.Controls.Add(this.lblEOSVal);
			this.groupBoxDifferentialCount.Controls.Add(this.lblNEUVal);
			this.groupBoxDifferentialCount.Controls.Add(this.lblMONOVal);
			this.groupBoxDifferentialCount.Location = new System.Drawing.Point(8, 200);
			this.groupBoxDifferentialCount.Name = "groupBoxDifferentialCount";
			this.groupBoxDifferentialCount.Size = new System.Drawing.Size(288, 240);
			this.groupBoxDifferentialCount.TabIndex = 1;
			this.groupBoxDifferentialCount.TabStop = false;
			this.groupBoxDifferentialCount.Text = "Differential Count";
			// 
			// lblNEU
			// 
			this.lblNEU.Location = new System.Drawing.Point(16, 32);
			this.lblNEU.Name = "lblNEU";
			this.lblNEU.Size = new System.Drawing.Size(112, 16);
			this.lblNEU.TabIndex = 3;
			this.lblNEU.Text = "Neutrophils";
			// 
			// lblEOS
			// 
			this.lblEOS.Location = new System.Drawing.Point(16, 64);
			this.lblEOS.Name = "lblEOS";
			this.lblEOS.Size = new System.Drawing.Size(112, 16);
			this.lblEOS.TabIndex = 4;
			this.lblEOS.Text = "Eosinophils";
			// 
			// lblBASO
			// 
			this.lblBASO.Location = new System.Drawing.Point(16, 96);
			this.lblBASO.Name = "lblBASO";
			this.lblBASO.Size = new System.Drawing.Size(112, 16);
			this.lblBASO.TabIndex = 1;
			this.lblBASO.Text = "Basophils";
			// 
			// lblLYM
			// 
			this.lblLYM.Location = new System.Drawing.Point(16, 128);
			this.lblLYM.Name = "lblLYM";
			this.lblLYM.Size = new System.Drawing.Size(112, 16);
			this.lblLYM.TabIndex = 2;
			this.lblLYM.Text = "Lymphocytes";
			// 
			// lblMONO
			// 
			this.lblMONO.Location = new System.Drawing.Point(16, 160);
			this.lblMONO.Name = "lblMONO";
			this.lblMONO.Size = new System.Drawing.Size(112, 16);
			this.lblMONO.TabIndex = 2;
			this.lblMONO.Text = "Monocytes";
			// 
			// lblTotCellsCounted
			// 
			this.lblTotCellsCounted.Location = new System.Drawing.Point(16, 210);
			this.lblTotCellsCounted.Name = "lblTotCellsCounted";
			this.lblTotCellsCounted.Size = new System.Drawing.Size(112, 16);
			this.lblTotCellsCounted.TabIndex = 2;
			this.lblTotCellsCounted.Text = "Total Cells Counted";
			// 
			// lblTotCellsCountedVal
			// 
			this.lblTotCellsCountedVal.Location = new System.Drawing.Point(144, 210);
			this.lblTotCellsCountedVal.Name = "lblTotCellsCountedVal";
			this.lblTotCellsCountedVal.Size = new System.Drawing.Size(128, 16);
			this.lblTotCellsCountedVal.TabIndex = 2;
			// 
			// lblLYMVal
			// 
			this.lblLYMVal.Location = new System.Drawing.Point(144, 128);
			this.lblLYMVal.Name = "lblLYMVal";
			this.lblLYMVal.Size = new System.Drawing.Size(128, 16);
			this.lblLYMVal.TabIndex = 2;
			// 
			// lblBASOVal
			// 
			this.lblBASOVal.Location = new System.Drawing.Point(144, 96);
			this.lblBASOVal.Name = "lblBASOVal";
			this.lblBASOVal.Size = new System.Drawing.Size(128, 16);
			this.lblBASOVal.TabIndex = 1;
			// 
			// lblEOSVal
			// 
			this.lblEOSVal.Location = new System.Drawing.Point(144, 64);
			this.lblEOSVal.Name = "lblEOSVal";
			this.lblEOSVal.Size = new System.Drawing.Size(128, 16);
			this.lblEOSVal.TabIndex = 4;
			// 
			// lblNEUVal
			// 
			this.lblNEUVal.Location = new System.Drawing.Point(144, 32);
			this.lblNEUVal.Name = "lblNEUVal";
			this.lblNEUVal.Size = new System.Drawing.Size(128, 16);
			this.lblNEUVal.TabIndex = 3;
			// 
			// lblMONOVal
			// 
			this.lblMONOVal.Location = new System.Drawing.Point(144, 160);
			this.lblMONOVal.Name = "lblMONOVal";
			this.lblMONOVal.Size = new System.Drawing.Size(128, 16);
			this.lblMONOVal.TabIndex = 2;
			// 
			// groupBoxStdCount
			// 
			this.groupBoxStdCount.Controls.Add(this.lblRBC);
			this.groupBoxStdCount.Controls.Add(this.lblWBC);
			this.groupBoxStdCount.Controls.Add(this.lblPLT);
			this.groupBoxStdCount.Controls.Add(this.lblStdCountType);
			this.groupBoxStdCount.Controls.Add(this.lblRBCVal);
			this.groupBoxStdCount.Controls.Add(this.lblWBCVal);
			this.groupBoxStdCount.Controls.Add(this.lblPLTVal);
			this.groupBoxStdCount.Controls.Add(this.lblStdCountTypeVal);
			this.groupBoxStdCount.Location = new System.Drawing.Point(8, 16);
			this.groupBoxStdCount.Name = "groupBoxStdCount";
			this.groupBoxStdCount.Size = new System.Drawing.Size(288, 177);
			this.groupBoxStdCount.TabIndex = 0;
			this.groupBoxStdCount.TabStop = false;
			this.groupBoxStdCount.Text = "Standard Count";
			// 
			// lblRBC
			// 
			this.lblRBC.Location = new System.Drawing.Point(16, 32);
			this.lblRBC.Name = "lblRBC";
			this.lblRBC.Size = new System.Drawing.Size(112, 16);
			this.lblRBC.TabIndex = 0;
			this.lblRBC.Text = "RBC Count";
			// 
			// lblWBC
			// 
			this.lblWBC.Location = new System.Drawing.Point(16, 64);
			this.lblWBC.Name = "lblWBC";
			this.lblWBC.Size = new System.Drawing.Size(112, 16);
			this.lblWBC.TabIndex = 0;
			this.lblWBC.Text = "WBC Count";
			// 
			// lblPLT
			// 
			this.lblPLT.Location = new System.Drawing.Point(16, 96);
			this.lblPLT.Name = "lblPLT";
			this.lblPLT.Size = new System.Drawing.Size(112, 16);
			this.lblPLT.TabIndex = 0;
			this.lblPLT.Text = "PLT Count";
			// 
			// lblStdCountType
			// 
			this.lblStdCountType.Location = new System.Drawing.Point(16, 148);
			this.lblStdCountType.Name = "lblStdCountType";
			this.lblStdCountType.Size = new System.Drawing.Size(112, 16);
			this.lblStdCountType.TabIndex = 0;
			this.lblStdCountType.Text = "STD Count Type";
			// 
			// lblRBCVal
			// 
			this.lblRBCVal.Location = new System.Drawing.Point(144, 32);
			this.lblRBCVal.Name = "lblRBCVal";
			this.lblRBCVal.Size = new System.Drawing.Size(128, 16);
			this.lblRBCVal.TabIndex = 0;
			// 
			// lblWBCVal
			// 
			this.lblWBCVal.Location = new System.Drawing.Point(144, 64);
			this.lblWBCVal.Name = "lblWBCVal";
			this.lblWBCVal.Size = new System.Drawing.Size(128, 16);
			this.lblWBCVal.TabIndex = 0;
			// 
			// lblPLTVal
			// 
			this.lblPLTVal.Location = new System.Drawing.Point(144, 96);
			this.lblPLTVal.Name = "lblPLTVal";
			this.lblPLTVal.Size = new System.Drawing.Size(128, 16);
			this.lblPLTVal.TabIndex = 0;
			// 
			// lblStdCountTypeVal
			// 
			this.lblStdCountTypeVal.Location = new System.Drawing.Point(144, 148);
			this.lblStdCountTypeVal.Name = "lblStdCountTypeVal";
			this.lblStdCountTypeVal.Size = new System.Drawing.Size(128, 16);
			this.lblStdCountTypeVal.TabIndex = 0;
			// 
			// lhTabPageStandardCount
			// 
			this.lhTabPageStandardCount.AutoScroll = true;
			this.lhTabPageStandardCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lhTabPageStandardCount.Controls.Add(this.groupBox3);
			this.lhTabPageStandardCount.Controls.Add(this.groupBox1);
			this.lhTabPageStandardCount.Location = new System.Drawing.Point(4, 25);
			this.lhTabPageStandardCount.Name = "lhTabPageStandardCount";
			this.lhTabPageStandardCount.Size = new System.Drawing.Size(320, 393);
			this.lhTabPageStandardCount.TabIndex = 1;
			this.lhTabPageStandardCount.Text = "Standard Count";
			this.lhTabPageStandardCount.ToolTipText = "Standard Count Results";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnResetStdCountParams);
			this.groupBox3.Controls.Add(this.cmbNumSquaresVal);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.lblNumberOfSelectedCellsVal);
			this.groupBox3.Controls.Add(this.btnStartInteractiveStdCount);
			this.groupBox3.Location = new System.Drawing.Point(16, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(288, 137);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Interactive Mode : Input Parameters";
			// 
			// btnResetStdCountParams
			// 
			this.btnResetStdCountParams.Location = new System.Drawing.Point(207, 104);
			this.btnResetStdCountParams.Name = "btnResetStdCountParams";
			this.btnResetStdCountParams.Size = new System.Drawing.Size(72, 24);
			this.btnResetStdCountParams.TabIndex = 3;
			this.btnResetStdCountParams.Text = "&Reset";
			this.btnResetStdCountParams.Click += new System.EventHandler(this.btnResetStdCountParams_Click);
			// 
			// cmbNumSquaresVal
			// 
			this.cmbNumSquaresVal.Items.AddRange(new object[] {
																  "-Select-",
																  "1",
																  "2",
																  "3",
																  "4",
																  "5",
																  "6",
																  "7",
																  "8",
																  "9",
																  "10",
																  "11",
																  "12",
																  "13",
																  "14",
																  "15",
																  "16",
																  "17",
																  "18",
																  "19",
																  "20",
																  "21",
																  "22",
																  "23",
																  "24",
																  "25"});
			this.cmbNumSquaresVal.Location = new System.Drawing.Point(176, 32);
			this.cmbNumSquaresVal.Name = "cmbNumSquaresVal";
			this.cmbNumSquaresVal.Size = new System.Drawing.Size(80, 21);
			this.cmbNumSquaresVal.TabIndex = 2;
			this.cmbNumSquaresVal.Text = "-Select-";
			this.cmbNumSquaresVal.SelectedIndexChanged += new System.EventHandler(this.cmbNumSquaresVal_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(24, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 21);
			this.label10.TabIndex = 1;
			this.label10.Text = "Square Number";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(24, 72);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(136, 21);
			this.label11.TabIndex = 1;
			this.label11.Text = "Number of Selected Cells";
			// 
			// lblNumberOfSelectedCellsVal
			// 
			this.lblNumberOfSelectedCellsVal.Location = new System.Drawing.Point(176, 72);
			this.lblNumberOfSelectedCellsVal.Name = "lblNumberOfSelectedCellsVal";
			this.lblNumberOfSelectedCellsVal.Size = new System.Drawing.Size(48, 21);
			this.lblNumberOfSelectedCellsVal.TabIndex = 1;
			// 
			// btnStartInteractiveStdCount
			// 
			this.btnStartInteractiveStdCount.Location = new System.Drawing.Point(128, 104);
			this.btnStartInteractiveStdCount.Name = "btnStartInteractiveStdCount";
			this.btnStartInteractiveStdCount.Size = new System.Drawing.Size(72, 24);
			this.btnStartInteractiveStdCount.TabIndex = 3;
			this.btnStartInteractiveStdCount.Text = "&Count";
			this.btnStartInteractiveStdCount.Click += new System.EventHandler(this.btnStartInteractiveStdCount_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbl);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lblRBCStdVal);
			this.groupBox1.Controls.Add(this.lblWBCStdVal);
			this.groupBox1.Controls.Add(this.lblPLTSTDVal);
			this.groupBox1.Controls.Add(this.lblStdCountTypeStdVal);
			this.groupBox1.Location = new System.Drawing.Point(16, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 177);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Count Results";
			// 
			// lbl
			// 
			this.lbl.Location = new System.Drawing.Point(16, 32);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(112, 16);
			this.lbl.TabIndex = 0;
			this.lbl.Text = "RBC Count";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "WBC Count";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "PLT Count";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "STD Count Type";
			// 
			// lblRBCStdVal
			// 
			this.lblRBCStdVal.Location = new System.Drawing.Point(144, 32);
			this.lblRBCStdVal.Name = "lblRBCStdVal";
			this.lblRBCStdVal.Size = new System.Drawing.Size(128, 16);
			this.lblRBCStdVal.TabIndex = 0;
			// 
			// lblWBCStdVal
			// 
			this.lblWBCStdVal.Location = new System.Drawing.Point(144, 64);
			this.lblWBCStdVal.Name = "lblWBCStdVal";
			this.lblWBCStdVal.Size = new System.Drawing.Size(128, 16);
			this.lblWBCStdVal.TabIndex = 0;
			// 
			// lblPLTSTDVal
			// 
			this.lblPLTSTDVal.Location = new System.Drawing.Point(144, 96);
			this.lblPLTSTDVal.Name = "lblPLTSTDVal";
			this.lblPLTSTDVal.Size = new System.Drawing.Size(128, 16);
			this.lblPLTSTDVal.TabIndex = 0;
			// 
			// lblStdCountTypeStdVal
			// 
			this.lblStdCountTypeStdVal.Location = new System.Drawing.Point(144, 148);
			this.lblStdCountTypeStdVal.Name = "lblStdCountTypeStdVal";
			this.lblStdCountTypeStdVal.Size = new System.Drawing.Size(128, 16);
			this.lblStdCountTypeStdVal.TabIndex = 0;
			// 
			// lhTabPageDiffCount
			// 
			this.lhTabPageDiffCount.AutoScroll = true;
			this.lhTabPageDiffCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lhTabPageDiffCount.Controls.Add(this.groupBox2);
			this.lhTabPageDiffCount.Location = new System.Drawing.Point(4, 25);
			this.lhTabPageDiffCount.Name = "lhTabPageDiffCount";
			this.lhTabPageDiffCount.Size = new System.Drawing.Size(320, 393);
			this.lhTabPageDiffCount.TabIndex = 2;
			this.lhTabPageDiffCount.Text = "Differential Count";
			this.lhTabPageDiffCount.ToolTipText = "Differential Count Results";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.lblTotCellsCountedDifVal);
			this.groupBox2.Controls.Add(this.lblLYMDifVal);
			this.groupBox2.Controls.Add(this.lblBASODifVal);
			this.groupBox2.Controls.Add(this.lblEOSDifVal);
			this.groupBox2.Controls.Add(this.lblNEUDifVal);
			this.groupBox2.Controls.Add(this.lblMONODifVal);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 240);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Differential Count";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Neutrophils";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Eosinophils";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 96);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.TabIndex = 1;
			this.label6.Text = "Basophils";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Lymphocytes";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "Monocytes";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 210);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Total Cells Counted";
			// 
			// lblTotCellsCountedDifVal
			// 
			this.lblTotCellsCountedDifVal.Location = new System.Drawing.Point(144, 210);
			this.lblTotCellsCountedDifVal.Name = "lblTotCellsCountedDifVal";
			this.lblTotCellsCountedDifVal.Size = new System.Drawing.Size(128, 16);
			this.lblTotCellsCountedDifVal.TabIndex = 2;
			// 
			// lblLYMDifVal
			// 
			this.lblLYMDifVal.Location = new System.Drawing.Point(144, 128);
			this.lblLYMDifVal.Name = "lblLYMDifVal";
			this.lblLYMDifVal.Size = new System.Drawing.Size(128, 16);
			this.lblLYMDifVal.TabIndex = 2;
			// 
			// lblBASODifVal
			// 
			this.lblBASODifVal.Location = new System.Drawing.Point(144, 96);
			this.lblBASODifVal.Name = "lblBASODifVal";
			this.lblBASODifVal.Size = new System.Drawing.Size(128, 16);
			this.lblBASODifVal.TabIndex = 1;
			// 
			// lblEOSDifVal
			// 
			this.lblEOSDifVal.Location = new System.Drawing.Point(144, 64);
			this.lblEOSDifVal.Name = "lblEOSDifVal";
			this.lblEOSDifVal.Size = new System.Drawing.Size(128, 16);
			this.lblEOSDifVal.TabIndex = 4;
			// 
			// lblNEUDifVal
			// 
			this.lblNEUDifVal.Location = new System.Drawing.Point(144, 32);
			this.lblNEUDifVal.Name = "lblNEUDifVal";
			this.lblNEUDifVal.Size = new System.Drawing.Size(128, 16);
			this.lblNEUDifVal.TabIndex = 3;
			// 
			// lblMONODifVal
			// 
			this.lblMONODifVal.Location = new System.Drawing.Point(144, 160);
			this.lblMONODifVal.Name = "lblMONODifVal";
			this.lblMONODifVal.Size = new System.Drawing.Size(128, 16);
			this.lblMONODifVal.TabIndex = 2;
			// 
			// lhTabPanelHolder
			// 
			this.lhTabPanelHolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lhTabPanelHolder.Controls.Add(this.lhResultsTab);
			this.lhTabPanelHolder.Location = new System.Drawing.Point(808, 32);
			this.lhTabPanelHolder.Name = "lhTabPanelHolder";
			this.lhTabPanelHolder.Size = new System.Drawing.Size(344, 426);
			this.lhTabPanelHolder.TabIndex = 7;
			// 
			// LhFrmMainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1030, 655);
			this.Controls.Add(this.lhTabPanelHolder);
			this.Controls.Add(this.lhMainPicBoxHolderPanel);
			this.Controls.Add(this.lhImagePanel);
			this.Controls.Add(this.lhStatusBar);
			this.Controls.Add(this.lhToolBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.lhMnuMainMenu;
			this.Name = "LhFrmMainWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Meltarel - Blood Cell Recognizer and Counter";
			this.Resize += new System.EventHandler(this.LhFrmMainWindow_Resize);
			this.Load += new System.EventHandler(this.LhFrmMainWindow_Load);
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnlStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stsBarPnl2)).EndInit();
			this.lhMainPicBoxHolderPanel.ResumeLayout(false);
			this.lhResultsTab.ResumeLayout(false);
			this.lhTabPageFullResult.ResumeLayout(false);
			this.groupBoxDifferentialCount.ResumeLayout(false);
			this.groupBoxStdCount.ResumeLayout(false);
			this.lhTabPageStandardCount.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.lhTabPageDiffCount.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.lhTabPanelHolder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{			
			// Runs the message loop on this thread until the main window closes; STAThread is
			// needed for the dialogs and the clipboard under Windows Forms.
			Application.Run(new LhFrmMainWindow());			
		} 

		/// <summary>
		/// Ends the message loop for the whole application rather than just closing this form.
		/// </summary>
		private void mnuItemExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Keeps the results panel against the right edge of the client area and lets the image
		/// panel take up the width change. The thumbnail panel is only read here, never moved.
		/// </summary>
		private void LhFrmMainWindow_Resize(object sender, System.EventArgs e)
		{
 		
			Size formSize = this.ClientSize;

			int picBoxInitialY = lhMainPicBoxHolderPanel.Location.Y;			
			// The thumbnail panel's top is the lower limit for both upper panels.
			int thumPanelInitialY = lhImagePanel.Location.Y;
			int spaceBetweenGap = 5;

			// The new height fills the gap between the top of the image panel and the top of the
			// thumbnail panel, leaving a 5-pixel margin. Example: 450 - (32 + 5) = 413.
			int newHeight = thumPanelInitialY  - (picBoxInitialY + spaceBetweenGap);

			// widthChange is how far the client width now extends past the right edge of the
			// results panel. It is negative when the form shrinks. The results panel shifts by
			// that amount and the image panel widens by the same amount, less one pixel.
			int widthChange = formSize.Width - (lhTabPanelHolder.Location.X + lhTabPanelHolder.Width);

			int tabPnlX = lhTabPanelHolder.Location.X;
			int tabPnlY = lhTabPanelHolder.Location.Y;			

			// The extra pixel is taken off both the shift and the growth, so the two panels keep
			// the same gap between them.
			lhTabPanelHolder.Location = new Point(tabPnlX + widthChange - 1, tabPnlY);
			lhTabPanelHolder.Height = newHeight;

			int picPanelWidth = lhMainPicBoxHolderPanel.Width;

			Size newPicBoxSize = new Size(picPanelWidth + widthChange - 1, newHeight);
			lhMainPicBoxHolderPanel.Size = newPicBoxSize;
		}

		/// <summary>
		/// Leaves only New Count and Help usable until a patient is entered.
		/// </summary>
		private void LhFrmMainWindow_Load(object sender, System.EventArgs e)
		{
			dissableCountTypeButtons();
			dissableButtonsAtInit();			
			// Mono fires Resize while it scales the form to its font, before the children are
			// scaled; laid out once more here, the results panel sits at the right edge.
			LhFrmMainWindow_Resize(sender, e);
		}
		
		/// <summary>
		/// Clears the interactive input: the square choice, the click marks and the cell total.
		/// Setting SelectedIndex to 0 raises SelectedIndexChanged, but that handler ignores index
		/// 0.
		/// </summary>
		private void btnResetStdCountParams_Click(object sender, System.EventArgs e)
		{
			cmbNumSquaresVal.SelectedIndex = 0;

			if(this.bitMap != null)
			{
				this.lhPicBoxMainImageHolder.Image = this.bitMap;
				// The working copy is reloaded from disk to drop the drawn click marks, while
				// bitMap keeps the unmarked image shown.
				this.bitMapCopy = new Bitmap(this.fileName);
				// guiCenters is not cleared; with noOfCells at 0 the next clicks overwrite it from
				// row 0.
				noOfCells = 0; 
				this.lblRBCStdVal.Text = ""; 
				this.lblNumberOfSelectedCellsVal.Text = "";
			}			
		}

		/// <summary>
		/// Both calls look up the button by its position, which is why the BTN_ constants must
		/// match the button order.
		/// </summary>
		private void lhToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{			
			// The toggle state and countType are updated before the action runs, because handlers
			// such as menuItemAutoStdCount_Click read the button's Pushed state.
			lhEnableDissableToolBarButtonsAndSetCountType(this.lhToolBar.Buttons.IndexOf(e.Button));

			lhCallToolButtonRelatedFunction(this.lhToolBar.Buttons.IndexOf(e.Button), sender, e);			
		}

		/// <summary>
		/// Keeps the mode and cell-type toggles consistent. A standard or differential mode button
		/// disables the other mode buttons while pressed and enables them again when released.
		/// Indices outside these six cases change nothing.
		/// </summary>
		private void lhEnableDissableToolBarButtonsAndSetCountType(int buttonIndex)
		{
			
			// countType stores the toolbar index of the chosen cell type (RBC/WBC/PLT/DIFF), not
			// the DIFF_COUNT/STD_COUNT constants; those live in countCategory. BTN_NEW_COUNT (0)
			// means no type is selected.
			switch(buttonIndex)
			{
				case BTN_DIFF_COUNT:
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = false;
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = false;
						this.countType = BTN_DIFF_COUNT;
					}
					else
					{
						this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = true;
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = true;
						this.countType = BTN_NEW_COUNT;
					}					
					break;
				case BTN_STD_COUNT:
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = false;
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = false;
						enableCountTypeButtons();
						// Entering either standard mode preselects RBC, so countType is never left
						// unset while that mode is active.
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = true;
						this.countType = BTN_RBC_COUNT;
					}
					else
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = true;
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = true;
						// Leaving a standard mode clears all three cell-type toggles so they don't
						// show as pressed while disabled.
						this.lhToolBar.Buttons[BTN_WBC_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_PLT_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = false;
						dissableCountTypeButtons();
						countType = BTN_NEW_COUNT;
					}					
					break;
				case BTN_STD_ITR_COUNT:
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = false;
						this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = false;
						enableCountTypeButtons();
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = true;
						this.countType = BTN_RBC_COUNT;
					}
					else
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = true;
						this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = true;
						this.lhToolBar.Buttons[BTN_WBC_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_PLT_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = false;
						dissableCountTypeButtons();
						countType = BTN_NEW_COUNT;
					}					
					break;				
				case BTN_RBC_COUNT:
					// RBC, WBC and PLT act as a radio group: pressing one releases the other two.
					// Releasing the pressed one leaves no type selected.
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_WBC_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_PLT_COUNT].Pushed = false;
						this.countType = BTN_RBC_COUNT;						
					}
					else
						countType = BTN_NEW_COUNT;
					break;
				case BTN_WBC_COUNT:
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_PLT_COUNT].Pushed = false;
						this.countType = BTN_WBC_COUNT;
					}
					else
						countType = BTN_NEW_COUNT;
					break;						
				case BTN_PLT_COUNT:
					if(this.lhToolBar.Buttons[buttonIndex].Pushed)
					{
						this.lhToolBar.Buttons[BTN_RBC_COUNT].Pushed = false;
						this.lhToolBar.Buttons[BTN_WBC_COUNT].Pushed = false;
						this.countType = BTN_PLT_COUNT;
					}
					else
						countType = BTN_NEW_COUNT;					
					break;								
			}
		}

		/// <summary>
		/// Sends a toolbar index to the handler of the matching menu item. RBC, WBC and PLT have no
		/// action of their own; their whole effect is the countType change made just before.
		/// </summary>
		private void lhCallToolButtonRelatedFunction(int buttonIndex, object sender, System.EventArgs e)
		{
			switch(buttonIndex)
			{
				case BTN_NEW_COUNT:
					menuItemNewCount_Click(sender, e);
					break;
				case BTN_RESET:
					this.menuItemResetCount_Click(sender, e);
					break;
				case BTN_OPEN:
					mnuItemOpen_Click(sender, e);
					break;
				case BTN_SAVE:
					mnuItemSave_Click(sender, e);
					break;
				case BTN_DELETE:
					menuItemDelete_Click(sender, e);
					break;
				case BTN_PRINT:
					menuItemPrint_Click(sender, e);
					break;
				case BTN_DIFF_COUNT:
					menuItemDiffCount_Click(sender, e);
					break;
				case BTN_STD_COUNT:
					menuItemAutoStdCount_Click(sender, e);
					break;
				case BTN_STD_ITR_COUNT:
					menuItemIntrStdCount_Click(sender, e);
					break;
				case BTN_RBC_COUNT:
					break;
				case BTN_WBC_COUNT:
					break;
				case BTN_PLT_COUNT:
					break;
				case BTN_START_COUNT:
					menuItemStartCount_Click(sender, e);
					break;
				case BTN_REPORT:
					menuItemGenerateReport_Click(sender, e);
					break;
				case BTN_HELP:
					menuItemContents_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Writes whatever the picture box shows, so a count's output image or the marked
		/// interactive image is saved as displayed.
		/// </summary>
		private void mnuItemSave_Click(object sender, System.EventArgs e)
		{
			lhSaveFileDialog = new SaveFileDialog();
			this.lhSaveFileDialog.Filter="jpeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif" ;
			this.lhSaveFileDialog.Title = "Save an Image File" ;
			this.lhSaveFileDialog.ShowDialog() ;

			// An empty FileName means the dialog was cancelled. FilterIndex 1-3 follows the order
			// jpeg, bmp, gif in the filter string.
			if(this.lhSaveFileDialog.FileName != "")
			{
				System.IO.FileStream fileStream = null;
				try
				{
					// Any failure, including no image in the picture box, goes to the error
					// message, and the stream is closed in any case.
					fileStream = (System.IO.FileStream)lhSaveFileDialog.OpenFile() ;
					// FilterIndex is 1-based. Any other value writes nothing, yet the success
					// message is still shown.
					switch(this.lhSaveFileDialog.FilterIndex)
					{
						case 1 :
							this.lhPicBoxMainImageHolder.Image.Save(fileStream, ImageFormat.Jpeg) ;
							break;
						case 2 :
							this.lhPicBoxMainImageHolder.Image.Save(fileStream, ImageFormat.Bmp) ;
							break;
						case 3 :
							this.lhPicBoxMainImageHolder.Image.Save(fileStream, ImageFormat.Gif) ;
							break;
					}
		
					fileStream.Close();
					MessageBox.Show(this, "Image Saved Successfully!", "Meltarel Save Image", MessageBoxButtons.OK, MessageBoxIcon.Information);  
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Error in Saving Image", "Meltarel Save Image", MessageBoxButtons.OK, MessageBoxIcon.Error);  
				}		
				finally
				{
					if(fileStream != null)
						fileStream.Close();
				}
			}		
		}		

		/// <summary>
		/// Adds a thumbnail for each file picked. fileName ends up as the last one, which is also
		/// the image shown.
		/// </summary>
		private void mnuItemOpen_Click(object sender, System.EventArgs e)
		{
			if(this.lhOpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				foreach(string selectedFile in lhOpenFileDialog.FileNames)
				{
					fileName = selectedFile;
					lhImagePanel.lhAddImageThumbernail(fileName);
				}

				//Display the selected image, as its thumbnail loaded it, in the main picture box.
				((LhImageThumbernailControl) lhImagePanel.Controls[lhImagePanel.Controls.Count - 1]).lhSelectThumbernail(false);
				// Scrolling is turned on again after each change to the thumbnail list.
				this.lhImagePanel.AutoScroll = true;
			}
		}

		/// <summary>
		/// Draws the shown image at (10, 10) on a single page. HasMorePages is not set, so a large
		/// image is cut at the page edge.
		/// </summary>
		private void documentPrintPage(object sender, PrintPageEventArgs e)
		{
			Bitmap printImage = (Bitmap)this.lhPicBoxMainImageHolder.Image;			
			e.Graphics.DrawImage(printImage, new Point(10, 10));			
		}

		/// <summary>
		/// Printing uses the default settings of docToPrint plus whatever the user picks in the
		/// dialog.
		/// </summary>
		private void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			this.lhPrintDialog.AllowSomePages = true;
			this.lhPrintDialog.ShowHelp = true;			
			this.lhPrintDialog.Document = docToPrint;

			DialogResult result = this.lhPrintDialog.ShowDialog();

			if(result == DialogResult.OK)
			{				
				// The handler is taken off before it is added, so each print draws the page once.
				docToPrint.PrintPage -= new PrintPageEventHandler(this.documentPrintPage);
				docToPrint.PrintPage += new PrintPageEventHandler(this.documentPrintPage);
				docToPrint.Print();
			}
		}

		/// <summary>
		/// Toggles automated standard mode, using the menu item's Checked state as the flag. When
		/// the toolbar starts it, the button is already pressed, so the toggle is not repeated.
		/// </summary>
		private void menuItemAutoStdCount_Click(object sender, System.EventArgs e)
		{			
			if(!fileName.Equals(""))
			{
				if(!this.menuItemAutoStdCount.Checked)
				{					
					this.lhResultsTab.SelectedTab = this.lhTabPageStandardCount;
					countCategory = STD_COUNT;
					this.menuItemAutoStdCount.Checked = true;
					// The check on Pushed avoids toggling the button twice when this handler was
					// itself started from the toolbar, where the button is already pressed.
					if(!this.lhToolBar.Buttons[BTN_STD_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_STD_COUNT].Pushed = true;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_STD_COUNT);					
					}				
				}
				else
				{
					this.menuItemAutoStdCount.Checked = false;					
					if(this.lhToolBar.Buttons[BTN_STD_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_STD_COUNT].Pushed = false;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_STD_COUNT);
					}
					countCategory = 0;	
					this.lhResultsTab.SelectedTab = this.lhTabPageFullResult;	
					// Tells the standard count library that automated mode has ended.
					LhStandardCountWrapper.lhFinishAutomaticCellCount();				
				}
			}
			else
				if(this.lhToolBar.Buttons[BTN_STD_COUNT].Pushed)
				{
					// Without an image the toolbar button stays pressed and countType stays set;
					// only the message is shown.
					MessageBox.Show("No image selected", "Standard Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}
	
		/// <summary>
		/// Runs an automated count of the current file. The second constructor argument is 0 here
		/// and 1 in the interactive paths.
		/// </summary>
		private void lhStartAutoStandardCount()
		{
			LhStandardCountWrapper stdCountWrapper = new LhStandardCountWrapper(fileName, 0);
			long count = stdCountWrapper.count();
			displayCountResults(count);
						
		}

		/// <summary>
		/// Shows the result of a standard count. The wrapper provides the processed image, and the
		/// raw count goes through LhStandardCount to give the per-microlitre value.
		/// </summary>
		private void displayCountResults(long count)
		{
			MessageBox.Show("Standard Count Completed", "Meltarel Standard Count", MessageBoxButtons.OK, MessageBoxIcon.Information);
			LhStandardCount stdCount = new LhStandardCount(count);
			// Any selected square sets the counted-squares value to 1 for the calculation; without
			// one, LhStandardCount keeps its own default.
			if(this.cmbNumSquaresVal.SelectedIndex > 0)
				stdCount.setCountedSquares(1);

			int imgWidth = LhStandardCountWrapper.lhGetStandardCountImageWidth();
			int imgHeight = LhStandardCountWrapper.lhGetStandardCountImageHeight();
	
			// Three bytes per pixel with no row padding; e.g. 100 x 50 gives 15000 bytes, which
			// paintMainPicBox reads row by row.
			byte [] imageData = new byte[imgWidth * imgHeight * 3];
			LhStandardCountWrapper.lhFillImageDataToByteArray(imageData);
			paintMainPicBox(imgWidth, imgHeight, imageData);
			
			// This message comes after the image is repainted, and no label is updated for type 0.
			if(countType == BTN_NEW_COUNT)
				MessageBox.Show("Please Select a count type");			

			// Raw counts go to the Standard Count tab and calculated values, with a " uL" suffix,
			// to the full results tab. A later count of the same type replaces both.
			if(countType == BTN_RBC_COUNT)
			{
				this.lblRBCStdVal.Text = count.ToString();
				this.lblRBCVal.Text = (stdCount.performCalculation()).ToString() + " uL";				
			}
			else if(countType == BTN_WBC_COUNT)
			{
				this.lblWBCStdVal.Text = count.ToString();
				this.lblWBCVal.Text = (stdCount.performCalculation()).ToString() + " uL";				
			}
			else if(countType == BTN_PLT_COUNT)
			{
				this.lblPLTSTDVal.Text = count.ToString();
				this.lblPLTVal.Text = (stdCount.performCalculation()).ToString() + " uL";				
			}

			// Only the Standard Count tab's type label is set here; lblStdCountTypeVal on the full
			// results tab keeps its text.
			if(countCategory == STD_INTR_COUNT)
				this.lblStdCountTypeStdVal.Text = "Interactive Count";
			if(countCategory == STD_COUNT)
				this.lblStdCountTypeStdVal.Text = "Automated Count";
		}

		/// <summary>
		/// Copies a packed 3-bytes-per-pixel buffer into a 24bpp bitmap row by row, each row starting
		/// at the bitmap's Stride, which pads a row to a multiple of 4 bytes. imageData must hold at
		/// least imgWidth*imgHeight*3 bytes, e.g. 640x480 needs 921600.
		/// </summary>
		unsafe private void paintMainPicBox(int imgWidth, int imgHeight, byte[] imageData)
		{
			// The bitmap has the default pixel format but is locked as 24bpp, so the writes go
			// into a 24-bit buffer that GDI+ converts back on UnlockBits.
			Bitmap myBitMap = new Bitmap(imgWidth, imgHeight);
			BitmapData bmpData =
				myBitMap.LockBits(
				new Rectangle(0, 0, myBitMap.Width, myBitMap.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb
				) ;
			IntPtr pointer = bmpData.Scan0;
			try
			{
				byte* imgPTR = (byte*) pointer;

				// Bytes are written in the order they come from imageData, and Format24bppRgb
				// stores blue first. So the native side must supply BGR order, or red and blue
				// swap.
				for (int row = 0; row<myBitMap.Height; row++)
				{
					// Stride can exceed width*3: e.g. a width of 101 gives 303 bytes of pixels
					// padded to a 304-byte row, so each row starts from its own stride offset.
					byte* rowPTR = imgPTR + row*bmpData.Stride;
					// i walks the packed source, which has no padding: row r covers bytes
					// r*width*3 up to (r+1)*width*3.
					for (int i = row*myBitMap.Width*3; i<(row+1)*myBitMap.Width*3; i += 3)
					{
						*(rowPTR) = imageData[i];
						*(rowPTR+1) = imageData[i+1];
						*(rowPTR+2) = imageData[i+2];
						rowPTR=rowPTR+3;
					}
				};
			}
			catch (Exception )
			{
				MessageBox.Show("Error in loading image to Main Pic Box");
			}
			// Unlocking runs after the catch, so the bitmap is released even when the copy loop
			// throws.
			myBitMap.UnlockBits(bmpData);
			this.lhPicBoxMainImageHolder.Image = myBitMap;

		}

		/// <summary>
		/// Toggles interactive standard mode. Switching it on reloads the current file and discards
		/// earlier clicks; switching it off tells the library that the interactive count has ended.
		/// </summary>
		private void menuItemIntrStdCount_Click(object sender, System.EventArgs e)
		{			
			if(!fileName.Equals(""))
			{
				if(!this.menuItemIntrStdCount.Checked)
				{
					this.menuItemIntrStdCount.Checked = true;					
					this.lhResultsTab.SelectedTab = this.lhTabPageStandardCount;

					// Holds at most 30 clicked centres; setCellCenters writes row noOfCells-1, and
					// the click handler takes no more once it is full.
					guiCenters = new int [30, 2];
					noOfCells = 0;
					// Each bitmap is loaded from the file on its own, so marks drawn on bitMapCopy
					// never reach bitMap.
					bitMap = new Bitmap(fileName);
					bitMapCopy = new Bitmap(fileName);
					bitMapSqr = new Bitmap(fileName);
					countMode = 1;
					// A square chosen before this mode was entered is fetched and drawn now.
					cmbNumSquaresVal_SelectedIndexChanged(sender, e);
					countCategory = STD_INTR_COUNT;
					if(!this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Pushed = true;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_STD_ITR_COUNT);
					}
				}
				else
				{
					this.menuItemIntrStdCount.Checked = false;
					countCategory = 0;
					this.lhResultsTab.SelectedTab = this.lhTabPageFullResult;
					if(this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Pushed = false;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_STD_ITR_COUNT);
					}
					LhStandardCountWrapper.lhFinishInteractiveCellCount();
				}
			}
			else
				if(this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Pushed)
				{
					MessageBox.Show("No image selected", "Standard Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}

		/// <summary>
		/// Records a clicked cell centre in interactive mode and marks it on bitMapCopy. Clicks are
		/// ignored before an image is loaded, outside interactive mode, and once guiCenters is
		/// full.
		/// </summary>
		private void lhPicBoxMainImageHolder_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.bitMap != null)
			{
				if(this.countMode == 1 && noOfCells < guiCenters.GetLength(0))
				{
					LhStandardCountWrapper stdDLLWrapper = new LhStandardCountWrapper(fileName, 1);

					int mouseX = e.X;
					int mouseY = e.Y;			
					// Incremented first because setCellCenters takes a 1-based count.
					noOfCells++;
					// Marks a 4x4 block from mouseX-2 to mouseX+1, cut at the edges of the bitmap.
					for(int i = Math.Max(mouseX-2, 0); i < Math.Min(mouseX+2, bitMapCopy.Width); i++)
					{
						for(int j = Math.Max(mouseY-2, 0); j < Math.Min(mouseY+2, bitMapCopy.Height); j++)
						{
							// Example: a click at (10, 10) colours x 8 to 11 and y 8 to 11; a
							// click at (0, 0) colours only x 0 to 1 and y 0 to 1.
							bitMapCopy.SetPixel(i, j, System.Drawing.Color.DeepSkyBlue);
						}
					}					
										
					setCellCenters(mouseX, mouseY, noOfCells);
					
					// The marked image is shown, then replaced by a copy with the square on it
					// when a square is chosen.
					this.lhPicBoxMainImageHolder.Image = bitMapCopy;					
					this.lblNumberOfSelectedCellsVal.Text = noOfCells.ToString();					
					if(this.cmbNumSquaresVal.SelectedIndex > 0)
					{
						paintSquare();
					}

				}
			}
		}		

		/// <summary>
		/// noOfCells is 1-based here: the first click fills row 0.
		/// </summary>
		private void setCellCenters(int x, int y, int noOfCells)
		{
			// Callers must keep noOfCells between 1 and the row count of guiCenters.
			this.guiCenters[noOfCells-1, 0] = x; 
			this.guiCenters[noOfCells-1, 1] = y; 
		}

		/// <summary>
		/// Fetches and draws the bounds of the chosen square in interactive mode.
		/// menuItemIntrStdCount_Click also calls it directly, so a square chosen earlier is drawn
		/// once the mode starts.
		/// </summary>
		private void cmbNumSquaresVal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbNumSquaresVal.SelectedIndex > 0)
			{
				if(countMode == 1)
				{
					// A new wrapper is made on each change and kept in the field for paintSquare.
					stdCountWrapper = new LhStandardCountWrapper(fileName, 1);
					string selectedTxt = cmbNumSquaresVal.SelectedItem.ToString();
					// Combo entries "1".."25" map to square indices 0..24. Index 0 is the
					// "-Select-" placeholder, which the guard above excludes.
					squareX = this.stdCountWrapper.getSquareX(Convert.ToInt32(selectedTxt) - 1);
					squareY = stdCountWrapper.getSquareY(Convert.ToInt32(selectedTxt) - 1);
					squareWidth = stdCountWrapper.getSquareWidth(Convert.ToInt32(selectedTxt) - 1);
					squareHeight = stdCountWrapper.getSquareHeight(Convert.ToInt32(selectedTxt) - 1);
				
					paintSquare();
				}
			}		
		}

		/// <summary>
		/// Draws the chosen square's outline one pixel wide in DeepSkyBlue on a copy of bitMapCopy
		/// and shows the copy. SetPixel throws if the square reaches past the image edge.
		/// </summary>
		private void paintSquare()
		{
			// Draws on a copy so the square can be repainted on each click without building up old
			// outlines in bitMapCopy.
			Bitmap tempBitmap = stdCountWrapper.lhCopyImage(bitMapCopy);
			// The top and bottom edges run squareWidth pixels, and the right and bottom edges sit
			// at +width/+height, so the frame covers width+1 by height+1. The bottom-right corner
			// pixel is never set.
			for(int x = squareX; x < squareX + squareWidth; x++) 		
			{
				tempBitmap.SetPixel(x, squareY, System.Drawing.Color.DeepSkyBlue);
			}

			for(int x = squareX; x < squareX + squareWidth; x++)	
			{
				tempBitmap.SetPixel(x, squareY + squareHeight, System.Drawing.Color.DeepSkyBlue);
			}

			for(int y = squareY; y < squareY + squareHeight; y++)	
			{
				tempBitmap.SetPixel(squareX, y, System.Drawing.Color.DeepSkyBlue);
			}

			for(int y = squareY; y < squareY + squareHeight; y++)	
			{
				tempBitmap.SetPixel(squareX + squareWidth, y, System.Drawing.Color.DeepSkyBlue);
			}

			// Only the displayed image carries the square; bitMapCopy keeps just the click marks.
			this.lhPicBoxMainImageHolder.Image = tempBitmap;
		}

		/// <summary>
		/// Runs the interactive count. The clicked centres, mode, square number and cell size are
		/// passed to the wrapper before count() is called.
		/// </summary>
		private void btnStartInteractiveStdCount_Click(object sender, System.EventArgs e)
		{
			if(this.bitMap != null)
			{
				if(this.countMode == 1)
				{					
					if(noOfCells == 0)
						MessageBox.Show(this, "Please Click on some Cells", "Meltarel Interactive Count", MessageBoxButtons.OK, MessageBoxIcon.Error);						
					else
					{
						LhStandardCountWrapper stdDLLWrapper = new LhStandardCountWrapper(fileName, 1);
						stdDLLWrapper.setCellCenters(this.guiCenters, this.noOfCells);
						stdDLLWrapper.setMode(1);						
						//If the square is selected set the squareNO. 
						if(this.cmbNumSquaresVal.SelectedIndex > 0)
						{							
							// The square number is passed 0-based; -1 below means no square was
							// chosen.
							stdDLLWrapper.setSqrNo(Convert.ToInt32(cmbNumSquaresVal.SelectedItem.ToString())-1);
						}
						else
							stdDLLWrapper.setSqrNo(-1);

						stdDLLWrapper.setCellDimension(7);
						long count = stdDLLWrapper.count();
						displayCountResults(count);
					}
				}
			}
			else
				MessageBox.Show(this, "Please Load an Image before Counting", "Meltarel Standard Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Toggles differential mode, with the same Checked and Pushed handling as the standard
		/// mode handlers.
		/// </summary>
		private void menuItemDiffCount_Click(object sender, System.EventArgs e)
		{			
			if(!fileName.Equals(""))
			{
				if(!this.menuItemDiffCount.Checked)
				{				
					this.menuItemDiffCount.Checked = true;
					lhResultsTab.SelectedTab = lhTabPageDiffCount;
					countCategory = DIFF_COUNT;

					if(!this.lhToolBar.Buttons[BTN_DIFF_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Pushed = true;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_DIFF_COUNT);
					}
					// Initialization happens when differential mode is switched on, and
					// lhDisposeDiffCount runs when it is switched off, so each image is loaded
					// between those two calls.
					if(LhDifferentialCountWrapper.lhInitDiffCount() < 0)
						MessageBox.Show(this, "Error Initializing lhDifferentialCount.dll", "Meltarel Differential Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The library is disposed whenever the mode is switched off, even if its
					// initialization failed.
					this.menuItemDiffCount.Checked = false;					
					if(this.lhToolBar.Buttons[BTN_DIFF_COUNT].Pushed)
					{
						this.lhToolBar.Buttons[BTN_DIFF_COUNT].Pushed = false;
						lhEnableDissableToolBarButtonsAndSetCountType(BTN_DIFF_COUNT);
					}
					countCategory = 0;	
					lhResultsTab.SelectedTab = lhTabPageFullResult;					
					LhDifferentialCountWrapper.lhDisposeDiffCount();
				}
			}			
			else
				if(this.lhToolBar.Buttons[BTN_DIFF_COUNT].Pushed)
				{
					MessageBox.Show("No image selected", "Standard Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}

		/// <summary>
		/// Runs the differential count over every loaded thumbnail, shows each processed image in
		/// turn, and then writes the summed counts and percentages to the labels.
		/// </summary>
		private void lhStartDifferentialCount()
		{				
			int imgWidth, imgHeight;
			byte[] imageData;
			// This local hides the form's fileName field, so the loop leaves the field unchanged.
			string fileName; 
			char[] tempFileName;
			
			// Each call to lhCountAndIdentifyWBC receives the same result array for every image and
			// adds that image's count of each kind into it, so the values shown cover all images.
			int[] result = new int[5];
			int totalCellCount = 0;
			int imagecount;
			// Read once, before the loop, as the number of thumbnails to process.
			int i = lhImagePanel.lhGetThumbernailCount();

			// Thumbnail controls are assumed to be the first i children of lhImagePanel, in order,
			// and all of type LhImageThumbernailControl. Any other control type in that range
			// makes the cast throw.
			for(imagecount = 0; imagecount < i; imagecount++)
			{
				// Each thumbnail is selected so that the image being counted is the one on show.
				fileName = ((LhImageThumbernailControl) lhImagePanel.Controls[imagecount]).lhGetImageFilePath();
				((LhImageThumbernailControl) lhImagePanel.Controls[imagecount]).lhSelectThumbernail(false);

				// The native library reads the path up to a terminating NUL.
				tempFileName = (fileName + "\0").ToCharArray();
				// An image that fails to load is skipped, and nothing is added to the totals for
				// it.
				if(LhDifferentialCountWrapper.lhLoadImage(tempFileName) < 0)
					MessageBox.Show(this, "Error Loading image in lhDifferentialCount.dll", "Meltarel Differential Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
				{
					imgWidth = LhDifferentialCountWrapper.lhGetImageWidth();								
					imgHeight = LhDifferentialCountWrapper.lhGetImageHeight();																							

					imageData = new byte[imgWidth * imgHeight * 3];						
					LhDifferentialCountWrapper.lhStartDiffCount();					

					if(LhDifferentialCountWrapper.lhFillImageDataToByteArray(imageData) < 0)
						MessageBox.Show(this, "Error Getting Image to Front end lhDifferentialCount.dll", "Meltarel Differential Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						// The thumbnail is updated only after the main picture box has the new
						// image.
						paintMainPicBox(imgWidth, imgHeight, imageData);	
						((LhImageThumbernailControl) lhImagePanel.Controls[imagecount]).lhSetMainImageToThumbernail();
					}

					// Runs even when fetching the image data failed, so that image's cells are
					// still counted.
					totalCellCount += LhDifferentialCountWrapper.lhCountAndIdentifyWBC(result);
				}
			}

			// Raw counts go to the Differential Count tab and percentages to the full results tab.
			this.lblNEUDifVal.Text = result[NEUTROPHILS].ToString();						
			this.lblBASODifVal.Text = result[BASOPHILS].ToString();
			this.lblEOSDifVal.Text = result[EOSINOPHILS].ToString();
			this.lblLYMDifVal.Text = result[LYMPHOCYTES].ToString();
			this.lblMONODifVal.Text = result[MONOCYTES].ToString();
			this.lblTotCellsCountedDifVal.Text = totalCellCount.ToString();

			// The percentages divide by totalCellCount, or by 1 when no white cells were found, so
			// that each kind then shows "0 %". Example: 12 neutrophils of 48 cells gives "25 %".
			this.lblNEUVal.Text = ((double)result[NEUTROPHILS]* 100/Math.Max(totalCellCount, 1)).ToString() + " %";
			this.lblBASOVal.Text = ((double)result[BASOPHILS]* 100/Math.Max(totalCellCount, 1)).ToString() + " %";						
			this.lblEOSVal.Text = ((double)result[EOSINOPHILS]* 100/Math.Max(totalCellCount, 1)).ToString() + " %";
			this.lblLYMVal.Text = ((double)result[LYMPHOCYTES]* 100/Math.Max(totalCellCount, 1)).ToString() + " %";
			this.lblMONOVal.Text = ((double)result[MONOCYTES]* 100/Math.Max(totalCellCount, 1)).ToString() + " %";
			this.lblTotCellsCountedVal.Text = totalCellCount.ToString();
		}

		/// <summary>
		/// The order is fixed: RBC, WBC, PLT, then NEU, EOS, BASO, LYM, MONO. Readers of this list
		/// index by position.
		/// </summary>
		public ArrayList getFinalResult()
		{			
			// Returns the label texts as shown, with units, so an empty string stands for a value
			// that was never computed.
			ArrayList countValues = new ArrayList();						
			
			countValues.Add(this.lblRBCVal.Text);
			countValues.Add(this.lblWBCVal.Text);
			countValues.Add(this.lblPLTVal.Text);
			countValues.Add(this.lblNEUVal.Text);
			countValues.Add(this.lblEOSVal.Text);
			countValues.Add(this.lblBASOVal.Text);
			countValues.Add(this.lblLYMVal.Text);
			countValues.Add(this.lblMONOVal.Text);
			
			return countValues;
		}

		/// <summary>
		/// Opened as a separate non-modal window.
		/// </summary>
		private void menuItemCountParams_Click(object sender, System.EventArgs e)
		{
			LhParameters paramsForm = new LhParameters();
			paramsForm.Show();
		}

		private void menuItemLabDetails_Click(object sender, System.EventArgs e)
		{
			LhLabDetails labDetailsForm = new LhLabDetails();
			labDetailsForm.Show();
		}

		/// <summary>
		/// Disables the counting buttons and opens the patient details form, which is given this
		/// form so it can turn them back on.
		/// </summary>
		private void menuItemNewCount_Click(object sender, System.EventArgs e)
		{
			dissableButtonsAtInit();
			LhPatientDetails patDetailsForm = new LhPatientDetails(this);
			patDetailsForm.Show();
		}

		private void menuItemGenerateReport_Click(object sender, System.EventArgs e)
		{
			// The report form is given this form, so it can read the results through the public
			// members.
			LhReport reportForm = new LhReport(this);
			reportForm.Show();
		}
		
		/// <summary>
		/// Deletes the thumbnail whose index is in the picture box Tag. Convert.ToInt32 throws if
		/// the Tag text is not a number.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			this.lhImagePanel.AutoScroll = true;
			// The picture box Tag holds the index of the thumbnail being shown, as text. It starts
			// at "-1" before any image is shown.
			lhImagePanel.lhDeleteImageThumbernail(Convert.ToInt32(lhPicBoxMainImageHolder.Tag.ToString()));
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			LhAbout aboutForm = new LhAbout();
			aboutForm.Show();
		}
		
		/// <summary>
		/// The three cell-type toggles are enabled only while a standard mode is on.
		/// </summary>
		private void dissableCountTypeButtons()
		{
			this.lhToolBar.Buttons[BTN_WBC_COUNT].Enabled = false;
			this.lhToolBar.Buttons[BTN_PLT_COUNT].Enabled = false;
			this.lhToolBar.Buttons[BTN_RBC_COUNT].Enabled = false;
		}

		private void enableCountTypeButtons()
		{
			this.lhToolBar.Buttons[BTN_WBC_COUNT].Enabled = true;
			this.lhToolBar.Buttons[BTN_PLT_COUNT].Enabled = true;
			this.lhToolBar.Buttons[BTN_RBC_COUNT].Enabled = true;
		}

		private void dissableButtonsAtInit()
		{
			// BTN_NEW_COUNT and BTN_HELP stay enabled. Starting a new count disables the rest
			// until enableButtonsAtInit is called, for example from LhPatientDetails, which is
			// given this form.
			this.lhToolBar.Buttons[BTN_RESET].Enabled = false;
			this.lhToolBar.Buttons[BTN_OPEN].Enabled = false;
			this.lhToolBar.Buttons[BTN_DELETE].Enabled = false;
			this.lhToolBar.Buttons[BTN_SAVE].Enabled = false;
			this.lhToolBar.Buttons[BTN_PRINT].Enabled = false;
			this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = false;
			this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = false;
			this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = false;
			dissableCountTypeButtons();
			this.lhToolBar.Buttons[BTN_START_COUNT].Enabled = false;
			this.lhToolBar.Buttons[BTN_REPORT].Enabled = false;
		}

		/// <summary>
		/// Public so that another form can turn the counting buttons back on.
		/// </summary>
		public void enableButtonsAtInit()
		{
			this.lhToolBar.Buttons[BTN_RESET].Enabled = true;
			this.lhToolBar.Buttons[BTN_OPEN].Enabled = true;
			this.lhToolBar.Buttons[BTN_DELETE].Enabled = true;
			this.lhToolBar.Buttons[BTN_SAVE].Enabled = true;
			this.lhToolBar.Buttons[BTN_PRINT].Enabled = true;
			this.lhToolBar.Buttons[BTN_DIFF_COUNT].Enabled = true;
			this.lhToolBar.Buttons[BTN_STD_COUNT].Enabled = true;
			this.lhToolBar.Buttons[BTN_STD_ITR_COUNT].Enabled = true;
			// The cell-type buttons stay disabled until a standard count mode is switched on.
			dissableCountTypeButtons();
			this.lhToolBar.Buttons[BTN_START_COUNT].Enabled = true;
			this.lhToolBar.Buttons[BTN_REPORT].Enabled = true;
		}

		/// <summary>
		/// Looks for the help file in the application's base directory, not in the working
		/// directory; any failure is reported with the exception's message.
		/// </summary>
		private void menuItemContents_Click(object sender, System.EventArgs e)
		{
			try
			{
				Help.ShowHelp(this, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MELTAREL HELP.chm"));
			}
			catch (Exception hlpExp)
			{
				MessageBox.Show(hlpExp.Message);
			}
		}

		/// <summary>
		/// Removes every thumbnail and clears all result labels and the square choice. The count
		/// mode, countCategory, countType and the toolbar toggles are left as they were.
		/// </summary>
		private void menuItemResetCount_Click(object sender, System.EventArgs e)
		{
			int i = lhImagePanel.lhGetThumbernailCount();			
			
			for(int j = 0; j< i; j++)
			{				
				// Deletes from the last index down so the remaining indices stay valid, using a
				// count captured before the loop.
				this.lhImagePanel.lhDeleteImageThumbernail(this.lhImagePanel.lhGetThumbernailCount()-1);
				
			}
			lblBASODifVal.Text = ""; 
			lblBASOVal.Text = "";
			lblEOSDifVal.Text = ""; 
			lblEOSVal.Text = "";
			lblLYMDifVal.Text = ""; 
			lblLYMVal.Text = "";
			lblMONODifVal.Text = ""; 
			lblMONOVal.Text = "";
			lblNEUDifVal.Text = "";
			lblNEUVal.Text = ""; 
			lblPLTSTDVal.Text = ""; 
			lblPLTVal.Text = ""; 
			lblRBCStdVal.Text = ""; 
			lblRBCVal.Text = ""; 
			lblStdCountTypeStdVal.Text = ""; 
			lblStdCountTypeVal.Text = ""; 
			lblTotCellsCountedDifVal.Text = "";
			lblTotCellsCountedVal.Text = "";
			lblWBCStdVal.Text = "";
			lblWBCVal.Text = ""; 
			lblNumberOfSelectedCellsVal.Text = "";
			cmbNumSquaresVal.SelectedIndex = 0;
									
		}

		/// <summary>
		/// Runs the count for the active mode; the interactive path goes through the same checks as
		/// its Count button.
		/// </summary>
		private void menuItemStartCount_Click(object sender, System.EventArgs e)
		{
			// Dispatches on countCategory, which is set only by the three count-type menu
			// handlers. Otherwise it is 0 and only the message is shown.
			if(countCategory == DIFF_COUNT)
				this.lhStartDifferentialCount();
			else if(countCategory == STD_COUNT)
				this.lhStartAutoStandardCount();
			else if(countCategory == STD_INTR_COUNT)
				btnStartInteractiveStdCount_Click(sender, e);
			else
				MessageBox.Show(this, "No count category selected", "Meltarel", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}		
	}
}
