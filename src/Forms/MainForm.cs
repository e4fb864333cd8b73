/*
 * Builds the whole main window in one pass: every menu, tab page, panel, label, numeric box, knob,
 * pattern display, list, tree, tray icon and timer is created, given its geometry, range and start
 * value, and has its events hooked to handler methods of this form. The steps run in a fixed
 * order. All objects are created first. Layout is then suspended and the numeric boxes put into
 * initialization. Next, properties and parent-child links are set. Only after that are
 * initialization ended and layout resumed. Nothing here makes decisions of its own: behaviour
 * lives in the wired handlers, and several controls share one handler.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using Wildgrape.Aqua.Controls;
using SmartStim.Display_Controls;
using SmartStim.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;

namespace SmartStim.Forms
{
	public partial class MainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Every control field of the form is assigned inside this method, so any code that touches
		/// those fields must run after it, or it finds them still null. The method only configures;
		/// it reads no state of the form besides the two readers it creates.
		/// </summary>
		private void InitializeComponent ()
		{
			// The container collects the components built with this.components as their argument:
			// the two image lists, the tray icon and the display timer. Disposing the container
			// disposes them, so any new non-control component that must be cleaned up with the
			// form should be given this.components too.
			this.components = new System.ComponentModel.Container();
			// Despite the variable name, this reads the appSettings section of the application
			// configuration file, not embedded resources, and it feeds only the four
			// StatusBarPanel1 values. AppSettingsReader.GetValue throws InvalidOperationException
			// when a key is absent, so each of those four keys must exist in the configuration
			// file or building the form fails.
			System.Configuration.AppSettingsReader resources = new System.Configuration.AppSettingsReader();
			// resources1 reads the resources stored with the MainForm type. It supplies exactly
			// three objects below: the tree view's image stream, the tray icon's icon and the
			// form's own icon. Each key passed to GetObject must name a resource in that set.
			System.Resources.ResourceManager resources1 = new System.Resources.ResourceManager(typeof(SmartStim.Forms.MainForm));
			// All fields are created before any property is set. The later AddRange calls and
			// ContextMenu or ImageList assignments link controls to each other, and both ends of
			// each link must already exist when they run.
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.StatusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.Menu_File = new System.Windows.Forms.MenuItem();
			this.Menu_File_NewSession = new System.Windows.Forms.MenuItem();
			this.Menu_File_OpenSession = new System.Windows.Forms.MenuItem();
			this.Menu_File_SaveSession = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.File_Export_Wavefile_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.File_Import_Phaser_Menu = new System.Windows.Forms.MenuItem();
			this.Menu_Network = new System.Windows.Forms.MenuItem();
			this.Network_Connect_Menu = new System.Windows.Forms.MenuItem();
			this.Network_Disconnect_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem35 = new System.Windows.Forms.MenuItem();
			this.Network_Register_Menu = new System.Windows.Forms.MenuItem();
			this.Network_Login_Menu = new System.Windows.Forms.MenuItem();
			this.Menu_Options = new System.Windows.Forms.MenuItem();
			this.Menu_Options_Setup = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.Options_Minimize_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem38 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			// The tab control is the single container of all six pages; the form itself holds only
			// this control and the status bar.
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.AutoControlTab = new System.Windows.Forms.TabPage();
			// RoundedPanel, KnobControl, ValidNumericUpDown and SoundPatternDisplay come from the
			// SmartStim.Display_Controls namespace; everything else is a stock Windows Forms type.
			this.roundedPanel15 = new SmartStim.Display_Controls.RoundedPanel();
			this.label56 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			// The Enabled check box and the six knobs below form the only interactive group on the
			// Automatic Control tab besides the session buttons and the start strip.
			this.TenslikecheckBox = new System.Windows.Forms.CheckBox();
			this.RS_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.RWL_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.RF_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.LS_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.LWL_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.LF_knobControl = new SmartStim.Display_Controls.KnobControl();
			this.label48 = new System.Windows.Forms.Label();
			this.roundedPanel14 = new SmartStim.Display_Controls.RoundedPanel();
			this.StartStopBTN2 = new System.Windows.Forms.Button();
			this.ServStopBtn1 = new System.Windows.Forms.Button();
			this.roundedPanel13 = new SmartStim.Display_Controls.RoundedPanel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.LoadSessionBTN = new System.Windows.Forms.Button();
			// SessionFileListBox is filled below with six identical entries and raises
			// SelectedIndexChanged into the form.
			this.SessionFileListBox = new System.Windows.Forms.ListBox();
			this.label47 = new System.Windows.Forms.Label();
			this.ManualControlPage = new System.Windows.Forms.TabPage();
			this.roundedPanel7 = new SmartStim.Display_Controls.RoundedPanel();
			this.Right_SAM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_SAM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_SAM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.Right_SAM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label27 = new System.Windows.Forms.Label();
			this.Right_SAM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_SAM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_SAM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label28 = new System.Windows.Forms.Label();
			this.Right_Secondary_Amplitude_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			// One context menu instance is created for all eight pattern displays; it is not built
			// per display.
			this.PatternDisplayContextMenu = new System.Windows.Forms.ContextMenu();
			this.SetSinemenuItem = new System.Windows.Forms.MenuItem();
			this.SetSquaremenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.SetS10menuItem = new System.Windows.Forms.MenuItem();
			this.SetS20menuItem = new System.Windows.Forms.MenuItem();
			this.SetS30menuItem = new System.Windows.Forms.MenuItem();
			this.SetS40menuItem = new System.Windows.Forms.MenuItem();
			this.SetS50menuItem = new System.Windows.Forms.MenuItem();
			this.SetS60menuItem = new System.Windows.Forms.MenuItem();
			this.SetS70menuItem = new System.Windows.Forms.MenuItem();
			this.SetS80menuItem = new System.Windows.Forms.MenuItem();
			this.SetS90menuItem = new System.Windows.Forms.MenuItem();
			this.SetBiPolarmenuItem = new System.Windows.Forms.MenuItem();
			this.SetUniPolarmenuItem = new System.Windows.Forms.MenuItem();
			this.roundedPanel8 = new SmartStim.Display_Controls.RoundedPanel();
			this.Right_PAM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_PAM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_PAM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.Right_PAM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label32 = new System.Windows.Forms.Label();
			this.Right_PAM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_PAM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_PAM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label33 = new System.Windows.Forms.Label();
			this.Right_Primary_Amplitude_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel9 = new SmartStim.Display_Controls.RoundedPanel();
			this.Right_BFM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_BFM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_BFM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.Right_BFM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label37 = new System.Windows.Forms.Label();
			this.Right_BFM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_BFM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_BFM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label38 = new System.Windows.Forms.Label();
			this.Right_Base_Frequency_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel10 = new SmartStim.Display_Controls.RoundedPanel();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.Right_TAtt_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_TOff_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_TOn_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_Base_Pattern_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel11 = new SmartStim.Display_Controls.RoundedPanel();
			this.Right_Base_Frequency_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Right_Volume_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.label42 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.Right_Base_Frequency_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label44 = new System.Windows.Forms.Label();
			this.Right_Volume_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_Volume_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Right_Base_Frequency_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label45 = new System.Windows.Forms.Label();
			this.roundedPanel12 = new SmartStim.Display_Controls.RoundedPanel();
			this.label46 = new System.Windows.Forms.Label();
			this.roundedPanel6 = new SmartStim.Display_Controls.RoundedPanel();
			this.UpdateTrackBTN = new System.Windows.Forms.Button();
			this.MoveDownTrackBTN = new System.Windows.Forms.Button();
			this.MoveUpTrackBTN = new System.Windows.Forms.Button();
			this.PlayListBox = new System.Windows.Forms.ListBox();
			// The playlist menu is created once and attached only to PlayListBox.
			this.PlaylistContextMenu = new System.Windows.Forms.ContextMenu();
			this.SetTrackNameMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.TrackTimeUD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label49 = new System.Windows.Forms.Label();
			this.RemoveTrackBTN = new System.Windows.Forms.Button();
			this.AddTrackBTN = new System.Windows.Forms.Button();
			this.PlaylistEnablecheckBox = new System.Windows.Forms.CheckBox();
			this.StartStopBTN1 = new System.Windows.Forms.Button();
			this.roundedPanel2 = new SmartStim.Display_Controls.RoundedPanel();
			this.Left_SAM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_SAM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_SAM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.Left_SAM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label22 = new System.Windows.Forms.Label();
			this.Left_SAM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_SAM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_SAM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label23 = new System.Windows.Forms.Label();
			this.Left_Secondary_Amplitude_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel1 = new SmartStim.Display_Controls.RoundedPanel();
			this.Left_PAM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_PAM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_PAM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.Left_PAM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.Left_PAM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_PAM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_PAM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label18 = new System.Windows.Forms.Label();
			this.Left_Primary_Amplitude_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel5 = new SmartStim.Display_Controls.RoundedPanel();
			this.Left_BFM_MD_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_BFM_MF_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_BFM_Active_CB = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.Left_BFM_MF_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.Left_BFM_MD_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_BFM_MD_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_BFM_MF_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.Left_Base_Frequency_Modulation_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel4 = new SmartStim.Display_Controls.RoundedPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.Left_TAtt_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_TOff_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_TOn_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_Base_Pattern_Display = new SmartStim.Display_Controls.SoundPatternDisplay();
			this.roundedPanel3 = new SmartStim.Display_Controls.RoundedPanel();
			this.Left_Volume_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.Left_Base_Frequency_Change_Reset_BTN = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Left_Base_Frequency_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.Left_Volume_Change_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_Volume_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.Left_Base_Frequency_UD = new SmartStim.Display_Controls.ValidNumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.roundedPanel0 = new SmartStim.Display_Controls.RoundedPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.DebugTabPage = new System.Windows.Forms.TabPage();
			this.DebugroundedPanel = new SmartStim.Display_Controls.RoundedPanel();
			this.button8 = new System.Windows.Forms.Button();
			this.DebugServerTextBox = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.NetworkPage = new System.Windows.Forms.TabPage();
			this.Mainsplitter = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.NetworkLog = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ChatroomTreeView = new System.Windows.Forms.TreeView();
			this.TreeNodeContextMenu = new System.Windows.Forms.ContextMenu();
			// imageList is created with the component container so it is disposed with the form;
			// its images are loaded from the form resources further down.
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SessionScriptEditorPage = new System.Windows.Forms.TabPage();
			this.roundedPanel16 = new SmartStim.Display_Controls.RoundedPanel();
			this.ScriptRichTextBox = new System.Windows.Forms.RichTextBox();
			this.RemoteControltabPage = new System.Windows.Forms.TabPage();
			this.roundedPanel17 = new SmartStim.Display_Controls.RoundedPanel();
			this.MaxVollabel = new System.Windows.Forms.Label();
			this.RC_MAXVOL_KC = new SmartStim.Display_Controls.KnobControl();
			this.StartStopBTN3 = new System.Windows.Forms.Button();
			this.ServStopBtn2 = new System.Windows.Forms.Button();
			this.label51 = new System.Windows.Forms.Label();
			this.IconcontextMenu = new System.Windows.Forms.ContextMenu();
			this.I_CM_Start = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.I_CM_Exit = new System.Windows.Forms.MenuItem();
			// The tray icon is built with the container as well. Because a NotifyIcon lives in the
			// notification area and not in the form's control tree, the container is what ties its
			// lifetime to the form.
			this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			// DisplayUpdateTimer is given only a Tick handler below. No Interval or Enabled value
			// is set, so it keeps the Forms timer defaults of 100 milliseconds and stopped, and
			// DisplayUpdateTimer_Tick runs only after other code starts it. Ticks arrive on the UI
			// thread, so that handler can touch controls directly.
			this.DisplayUpdateTimer = new System.Windows.Forms.Timer(this.components);
			// imageList1 gets a size and transparency below but no images, and no control in this
			// method is pointed at it.
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.StatusBarPanel1)).BeginInit();
			// Layout is suspended on each container that receives children, in the same panel
			// order used for resuming at the end. While suspended, adding children and setting
			// sizes does not trigger a layout pass per statement.
			this.MainTabControl.SuspendLayout();
			this.AutoControlTab.SuspendLayout();
			this.roundedPanel15.SuspendLayout();
			this.roundedPanel14.SuspendLayout();
			this.roundedPanel13.SuspendLayout();
			this.ManualControlPage.SuspendLayout();
			// Right after a panel is suspended, its numeric boxes are put into initialization with
			// BeginInit. Under the ISupportInitialize contract a control may hold back range
			// checks until EndInit, so Value can be assigned here before or after Minimum and
			// Maximum without being rejected midway.
			this.roundedPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MF_UD)).BeginInit();
			this.roundedPanel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MF_UD)).BeginInit();
			this.roundedPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MF_UD)).BeginInit();
			this.roundedPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Right_TAtt_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_TOff_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_TOn_UD)).BeginInit();
			this.roundedPanel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Right_Base_Frequency_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Volume_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Volume_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Base_Frequency_UD)).BeginInit();
			this.roundedPanel12.SuspendLayout();
			this.roundedPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TrackTimeUD)).BeginInit();
			this.roundedPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MF_UD)).BeginInit();
			this.roundedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MF_UD)).BeginInit();
			this.roundedPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MF_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MD_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MD_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MF_UD)).BeginInit();
			this.roundedPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Left_TAtt_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_TOff_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_TOn_UD)).BeginInit();
			this.roundedPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Left_Base_Frequency_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Volume_Change_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Volume_UD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Base_Frequency_UD)).BeginInit();
			this.roundedPanel0.SuspendLayout();
			this.DebugTabPage.SuspendLayout();
			this.DebugroundedPanel.SuspendLayout();
			this.NetworkPage.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SessionScriptEditorPage.SuspendLayout();
			this.roundedPanel16.SuspendLayout();
			this.RemoteControltabPage.SuspendLayout();
			this.roundedPanel17.SuspendLayout();
			// The form itself is suspended last, after every container inside it, and it is
			// resumed last in the closing sequence.
			this.SuspendLayout();
			// StatusBar
			this.StatusBar.Location = new System.Drawing.Point(0, 521);
			this.StatusBar.Name = "StatusBar";
			// The bar holds a single panel, StatusBarPanel1, so any status text written by the
			// form goes through that panel's Text.
			this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.StatusBarPanel1});
			// ShowPanels must be true for the panel collection to be drawn; with it false the bar
			// would show only its own Text and StatusBarPanel1 would stay invisible.
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(790, 22);
			this.StatusBar.TabIndex = 1;
			// StatusBarPanel1
			this.StatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// The panel's minimum width, text, tooltip and width are all read from configuration
			// keys prefixed StatusBarPanel1, converted by the reader to int or string. Changing
			// the status bar's default look means editing the configuration file, not this method.
			this.StatusBarPanel1.MinWidth = ((int)(resources.GetValue("StatusBarPanel1.MinWidth", typeof(int))));
			this.StatusBarPanel1.Text = ((string)(resources.GetValue("StatusBarPanel1.Text", typeof(string))));
			this.StatusBarPanel1.ToolTipText = ((string)(resources.GetValue("StatusBarPanel1.ToolTipText", typeof(string))));
			// With Spring autosizing the panel takes the spare width of the bar, so the configured
			// Width is only a starting value; MinWidth still bounds it from below.
			this.StatusBarPanel1.Width = ((int)(resources.GetValue("StatusBarPanel1.Width", typeof(int))));
			// MainMenu
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.Menu_File,
																					 this.Menu_Network,
																					 this.Menu_Options,
																					 this.menuItem38,
																					 this.menuItem6});
			// Menu_File
			this.Menu_File.Index = 0;
			// The order inside each AddRange array is the order in which items appear, and each
			// item's Index repeats its position in that array. When an item is added, removed or
			// moved, the Index values of its siblings must be renumbered to keep the two in step.
			this.Menu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.Menu_File_NewSession,
																					  this.Menu_File_OpenSession,
																					  this.Menu_File_SaveSession,
																					  this.menuItem8,
																					  this.menuItem5,
																					  this.menuItem3});
			// Exit is not part of this File submenu. It is menuItem6, the fifth top-level item
			// after About, so the menu bar reads File, Network, Options, About and Exit.
			this.Menu_File.Text = "&File";
			// Menu_File_NewSession
			this.Menu_File_NewSession.Index = 0;
			// The ampersand marks the following letter as the access key, so N, L and S pick the
			// three session commands when the File menu is open.
			this.Menu_File_NewSession.Text = "&New Session";
			this.Menu_File_NewSession.Click += new System.EventHandler(this.Menu_File_NewSession_Click);
			// Menu_File_OpenSession
			this.Menu_File_OpenSession.Index = 1;
			this.Menu_File_OpenSession.Text = "&Load Session";
			// Load Session in this menu and the Load session button on the Automatic Control tab
			// call the same Menu_File_OpenSession_Click, so a change to that handler affects both.
			// The handler receives either a MenuItem or a Button as sender.
			this.Menu_File_OpenSession.Click += new System.EventHandler(this.Menu_File_OpenSession_Click);
			// Menu_File_SaveSession
			this.Menu_File_SaveSession.Index = 2;
			this.Menu_File_SaveSession.Text = "&Save Session";
			// Save Session has no button counterpart on any tab; this menu item is its only entry
			// point in the layout.
			this.Menu_File_SaveSession.Click += new System.EventHandler(this.Menu_File_SaveSession_Click);
			// menuItem8
			this.menuItem8.Index = 3;
			// A menu item whose Text is a single hyphen is drawn as a separator and cannot be
			// chosen, yet it still takes an Index slot. That is why Export sits at 4 and Import at
			// 5 and not at 3 and 4.
			this.menuItem8.Text = "-";
			// menuItem5
			this.menuItem5.Index = 4;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.File_Export_Wavefile_Menu});
			// Export has no Click handler of its own; it only opens the submenu holding the Wave
			// File item.
			this.menuItem5.Text = "Export";
			// File_Export_Wavefile_Menu
			this.File_Export_Wavefile_Menu.Index = 0;
			this.File_Export_Wavefile_Menu.Text = "Wave File";
			// Wave File export shares File_Export_Wavefile_Menu_Click with button2, the Export to
			// Wave file button on the Automatic Control tab.
			this.File_Export_Wavefile_Menu.Click += new System.EventHandler(this.File_Export_Wavefile_Menu_Click);
			// menuItem3
			this.menuItem3.Index = 5;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem10,
																					  this.File_Import_Phaser_Menu});
			// Import opens a submenu of two items, Rxtc File at Index 0 and Phaser File at Index
			// 1.
			this.menuItem3.Text = "Import";
			// menuItem10
			this.menuItem10.Enabled = false;
			this.menuItem10.Index = 0;
			// Rxtc File is created disabled, so it appears greyed in the Import submenu and cannot
			// be chosen.
			this.menuItem10.Text = "Rxtc File";
			// File_Import_Phaser_Menu
			this.File_Import_Phaser_Menu.Index = 1;
			this.File_Import_Phaser_Menu.Text = "Phaser File";
			// Phaser import shares File_Import_Phaser_Menu_Click with button1, the Import Phaser
			// session button on the Automatic Control tab.
			this.File_Import_Phaser_Menu.Click += new System.EventHandler(this.File_Import_Phaser_Menu_Click);
			// Menu_Network
			this.Menu_Network.Index = 1;
			this.Menu_Network.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.Network_Connect_Menu,
																						 this.Network_Disconnect_Menu,
																						 this.menuItem35,
																						 this.Network_Register_Menu,
																						 this.Network_Login_Menu});
			// Of the four network commands only Connect starts enabled. Disconnect, Register and
			// Login begin disabled, so their Click handlers cannot run until other code enables
			// those items.
			this.Menu_Network.Text = "Network";
			// Network_Connect_Menu
			this.Network_Connect_Menu.Index = 0;
			this.Network_Connect_Menu.Text = "Connect";
			// Connect is the only network command reachable at start; after a connection, the item
			// states have to be switched by code outside this method.
			this.Network_Connect_Menu.Click += new System.EventHandler(this.Network_Connect_Menu_Click);
			// Network_Disconnect_Menu
			this.Network_Disconnect_Menu.Enabled = false;
			this.Network_Disconnect_Menu.Index = 1;
			this.Network_Disconnect_Menu.Text = "Disconnect";
			// Disconnect is wired even though it starts disabled, so enabling it later is enough
			// to make it work; no extra hookup is needed.
			this.Network_Disconnect_Menu.Click += new System.EventHandler(this.Network_Disconnect_Menu_Click);
			// menuItem35
			this.menuItem35.Index = 2;
			this.menuItem35.Text = "-";
			// Network_Register_Menu
			this.Network_Register_Menu.Enabled = false;
			this.Network_Register_Menu.Index = 3;
			this.Network_Register_Menu.Text = "Register";
			// Register, like Login after it, is wired and disabled in the same way as Disconnect.
			this.Network_Register_Menu.Click += new System.EventHandler(this.Network_Register_Menu_Click);
			// Network_Login_Menu
			this.Network_Login_Menu.Enabled = false;
			this.Network_Login_Menu.Index = 4;
			this.Network_Login_Menu.Text = "Login";
			// Login is the last Network item at Index 4, after the separator at Index 2 and
			// Register at Index 3.
			this.Network_Login_Menu.Click += new System.EventHandler(this.Network_Login_Menu_Click);
			// Menu_Options
			this.Menu_Options.Index = 2;
			this.Menu_Options.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.Menu_Options_Setup,
																						 this.menuItem2,
																						 this.Options_Minimize_Menu});
			this.Menu_Options.Text = "&Options";
			// Menu_Options_Setup
			this.Menu_Options_Setup.Index = 0;
			this.Menu_Options_Setup.Text = "&Setup";
			// Setup is the first Options item; its access key is S within the Options menu,
			// separate from Save Session's S in the File menu.
			this.Menu_Options_Setup.Click += new System.EventHandler(this.Menu_Options_Setup_Click);
			// menuItem2
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// Options_Minimize_Menu
			this.Options_Minimize_Menu.Index = 2;
			this.Options_Minimize_Menu.Text = "&Minimize to tray";
			// Minimize to tray calls only Options_Minimize_Menu_Click; the tray icon it would rely
			// on is configured near the end of this method and starts hidden.
			this.Options_Minimize_Menu.Click += new System.EventHandler(this.Options_Minimize_Menu_Click);
			// menuItem38
			this.menuItem38.Enabled = false;
			// About starts disabled, so it is shown greyed on the menu bar and cannot be chosen.
			this.menuItem38.Index = 3;
			this.menuItem38.Text = "&About";
			// menuItem6
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "Exit";
			// A top-level item with no subitems acts on click directly, so Exit runs
			// File_Exit_Click straight from the menu bar. Despite the handler's name, it is not
			// inside the File menu.
			this.menuItem6.Click += new System.EventHandler(this.File_Exit_Click);
			// MainTabControl
			this.MainTabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
			// Anchored to every edge, the tab control would stretch with the form. The form has a
			// fixed border and no maximize box, though, so in practice it keeps its 782 by 515
			// size inside the 790 by 543 client area.
			this.MainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			// The order of this array is the order of the tabs: Automatic Control, Manual Control,
			// Debug, Network, Session Script Editor, Remote Control. The TabIndex values given to
			// the pages (3, 0, 4, 1, 2, 5) only affect focus order, not which tab comes first.
			// With SelectedIndex 0 the Automatic Control page is shown at start.
			this.MainTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.AutoControlTab,
																						  this.ManualControlPage,
																						  this.DebugTabPage,
																						  this.NetworkPage,
																						  this.SessionScriptEditorPage,
																						  this.RemoteControltabPage});
			this.MainTabControl.Location = new System.Drawing.Point(5, 3);
			this.MainTabControl.Multiline = true;
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			this.MainTabControl.Size = new System.Drawing.Size(782, 515);
			this.MainTabControl.TabIndex = 2;
			// AutoControlTab
			this.AutoControlTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.roundedPanel15,
																						 this.roundedPanel14,
																						 this.roundedPanel13});
			// All six pages share this location and the 755 by 507 size, and their panels are
			// placed inside that area. For example, roundedPanel14 on this page ends at y 440 + 64
			// = 504, just inside the page height.
			this.AutoControlTab.Location = new System.Drawing.Point(23, 4);
			this.AutoControlTab.Name = "AutoControlTab";
			this.AutoControlTab.Size = new System.Drawing.Size(755, 507);
			this.AutoControlTab.TabIndex = 3;
			this.AutoControlTab.Text = "Automatic Control";
			// roundedPanel15
			this.roundedPanel15.BackColor = System.Drawing.SystemColors.Control;
			// This panel holds the six knobs in two rows of three, left channel on top at y 80 and
			// right channel below at y 264, each under an underlined caption. The Enabled check
			// box at the top right is the only one of these controls that starts enabled.
			this.roundedPanel15.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.label56,
																						 this.label55,
																						 this.label54,
																						 this.label53,
																						 this.label52,
																						 this.label50,
																						 this.TenslikecheckBox,
																						 this.RS_knobControl,
																						 this.RWL_knobControl,
																						 this.RF_knobControl,
																						 this.LS_knobControl,
																						 this.LWL_knobControl,
																						 this.LF_knobControl,
																						 this.label48});
			// The panel font is Times New Roman italic 12. Children that set no font of their own,
			// such as the check box and the knobs, inherit it as an ambient property, while the
			// captions override it to add underline.
			this.roundedPanel15.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel15.Location = new System.Drawing.Point(208, 8);
			this.roundedPanel15.Name = "roundedPanel15";
			this.roundedPanel15.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel15.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel15.Radius = 10;
			// At x 208 with width 544 the panel reaches x 752, just inside the 755-wide page, and
			// sits beside roundedPanel13, which ends at 8 + 192 = 200.
			this.roundedPanel15.Size = new System.Drawing.Size(544, 424);
			this.roundedPanel15.TabIndex = 17;
			// label56
			this.label56.BackColor = System.Drawing.Color.Transparent;
			this.label56.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			// The captions sit at x 16, 200 and 384, 184 pixels apart, the same columns as the
			// knobs under them. The right row of captions is at y 240 and the left row at y 56,
			// each 24 pixels above its knobs.
			this.label56.Location = new System.Drawing.Point(384, 240);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(144, 20);
			this.label56.TabIndex = 18;
			this.label56.Text = "Right speed";
			// label55
			this.label55.BackColor = System.Drawing.Color.Transparent;
			this.label55.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label55.Location = new System.Drawing.Point(200, 240);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(144, 20);
			this.label55.TabIndex = 17;
			this.label55.Text = "Right wave length";
			// label54
			this.label54.BackColor = System.Drawing.Color.Transparent;
			this.label54.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label54.Location = new System.Drawing.Point(16, 240);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(144, 20);
			this.label54.TabIndex = 16;
			this.label54.Text = "Right frequency";
			// label53
			this.label53.BackColor = System.Drawing.Color.Transparent;
			this.label53.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label53.Location = new System.Drawing.Point(384, 56);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(144, 20);
			this.label53.TabIndex = 15;
			this.label53.Text = "Left speed";
			// label52
			this.label52.BackColor = System.Drawing.Color.Transparent;
			this.label52.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label52.Location = new System.Drawing.Point(200, 56);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(144, 20);
			this.label52.TabIndex = 14;
			this.label52.Text = "Left wave length";
			// label50
			this.label50.BackColor = System.Drawing.Color.Transparent;
			this.label50.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label50.Location = new System.Drawing.Point(16, 56);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(144, 20);
			this.label50.TabIndex = 13;
			this.label50.Text = "Left frequency";
			// TenslikecheckBox
			this.TenslikecheckBox.BackColor = System.Drawing.Color.Transparent;
			// The check box ends at x 456 + 80 = 536, inside the 544-wide panel, on the same row
			// as the group caption at y 8.
			this.TenslikecheckBox.Location = new System.Drawing.Point(456, 8);
			this.TenslikecheckBox.Name = "TenslikecheckBox";
			this.TenslikecheckBox.Size = new System.Drawing.Size(80, 24);
			this.TenslikecheckBox.TabIndex = 12;
			this.TenslikecheckBox.Text = "Enabled";
			// All six knobs below start disabled, and nothing in this method enables them.
			// TenslikecheckBox_CheckedChanged is the one event this check box raises into the
			// form, so any link between the check box and the knobs has to be made there.
			this.TenslikecheckBox.CheckedChanged += new System.EventHandler(this.TenslikecheckBox_CheckedChanged);
			// RS_knobControl
			this.RS_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.RS_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			// Every knob on this tab starts disabled. Their values can be shown but not changed
			// until code elsewhere sets Enabled.
			this.RS_knobControl.Enabled = false;
			this.RS_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			// Speed knobs run from 0 to 100 with a small step of 1 and a large step of 3, the
			// smallest large step among the six knobs.
			this.RS_knobControl.LargeChange = 3;
			this.RS_knobControl.Location = new System.Drawing.Point(384, 264);
			// Value is assigned only after Maximum and Minimum for every knob here, so each start
			// value is applied against the final range. Keep that order if a range is changed.
			this.RS_knobControl.Maximum = 100;
			this.RS_knobControl.Minimum = 0;
			this.RS_knobControl.Name = "RS_knobControl";
			this.RS_knobControl.ShowLargeScale = true;
			this.RS_knobControl.ShowSmallScale = false;
			this.RS_knobControl.Size = new System.Drawing.Size(144, 144);
			this.RS_knobControl.SmallChange = 1;
			this.RS_knobControl.TabIndex = 11;
			this.RS_knobControl.Value = 0;
			// Knob events use the control's own ValueChangedEventHandler delegate and not
			// EventHandler, so each handler must match that delegate's signature and cannot be
			// swapped with a button or numeric-box handler.
			this.RS_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.RS_knobControl_ValueChanged);
			// RWL_knobControl
			this.RWL_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.RWL_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			this.RWL_knobControl.Enabled = false;
			this.RWL_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			this.RWL_knobControl.LargeChange = 200;
			this.RWL_knobControl.Location = new System.Drawing.Point(200, 264);
			// Wave-length knobs span 0 to 4000 with a large step of 200, so twenty large steps
			// cross the range. They start at 1, not 0.
			this.RWL_knobControl.Maximum = 4000;
			this.RWL_knobControl.Minimum = 0;
			this.RWL_knobControl.Name = "RWL_knobControl";
			this.RWL_knobControl.ShowLargeScale = true;
			this.RWL_knobControl.ShowSmallScale = false;
			this.RWL_knobControl.Size = new System.Drawing.Size(144, 144);
			this.RWL_knobControl.SmallChange = 1;
			this.RWL_knobControl.TabIndex = 10;
			this.RWL_knobControl.Value = 1;
			this.RWL_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.RWL_knobControl_ValueChanged);
			// RF_knobControl
			this.RF_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.RF_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			this.RF_knobControl.Enabled = false;
			this.RF_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			this.RF_knobControl.LargeChange = 200;
			this.RF_knobControl.Location = new System.Drawing.Point(16, 264);
			// Frequency knobs span 0 to 8000 and start at 4000, the middle of the range; their
			// large step of 200 is one fortieth of the span.
			this.RF_knobControl.Maximum = 8000;
			this.RF_knobControl.Minimum = 0;
			this.RF_knobControl.Name = "RF_knobControl";
			this.RF_knobControl.ShowLargeScale = true;
			this.RF_knobControl.ShowSmallScale = false;
			this.RF_knobControl.Size = new System.Drawing.Size(144, 144);
			this.RF_knobControl.SmallChange = 1;
			this.RF_knobControl.TabIndex = 9;
			this.RF_knobControl.Value = 4000;
			this.RF_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.RF_knobControl_ValueChanged);
			// LS_knobControl
			this.LS_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.LS_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			this.LS_knobControl.Enabled = false;
			this.LS_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			this.LS_knobControl.LargeChange = 3;
			// The three left knobs repeat the right knobs' ranges, steps and start values, at y 80
			// instead of 264. A range change meant for both channels must be made in both blocks.
			this.LS_knobControl.Location = new System.Drawing.Point(384, 80);
			this.LS_knobControl.Maximum = 100;
			this.LS_knobControl.Minimum = 0;
			this.LS_knobControl.Name = "LS_knobControl";
			this.LS_knobControl.ShowLargeScale = true;
			this.LS_knobControl.ShowSmallScale = false;
			this.LS_knobControl.Size = new System.Drawing.Size(144, 144);
			this.LS_knobControl.SmallChange = 1;
			this.LS_knobControl.TabIndex = 8;
			this.LS_knobControl.Value = 0;
			this.LS_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.LS_knobControl_ValueChanged);
			// LWL_knobControl
			this.LWL_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.LWL_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			this.LWL_knobControl.Enabled = false;
			this.LWL_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			this.LWL_knobControl.LargeChange = 200;
			this.LWL_knobControl.Location = new System.Drawing.Point(200, 80);
			this.LWL_knobControl.Maximum = 4000;
			this.LWL_knobControl.Minimum = 0;
			this.LWL_knobControl.Name = "LWL_knobControl";
			this.LWL_knobControl.ShowLargeScale = true;
			this.LWL_knobControl.ShowSmallScale = false;
			this.LWL_knobControl.Size = new System.Drawing.Size(144, 144);
			this.LWL_knobControl.SmallChange = 1;
			this.LWL_knobControl.TabIndex = 7;
			this.LWL_knobControl.Value = 1;
			this.LWL_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.LWL_knobControl_ValueChanged);
			// LF_knobControl
			this.LF_knobControl.BackColor = System.Drawing.Color.Transparent;
			this.LF_knobControl.Color1 = System.Drawing.Color.DodgerBlue;
			this.LF_knobControl.Enabled = false;
			this.LF_knobControl.ImeMode = System.Windows.Forms.ImeMode.On;
			this.LF_knobControl.LargeChange = 200;
			this.LF_knobControl.Location = new System.Drawing.Point(16, 80);
			this.LF_knobControl.Maximum = 8000;
			this.LF_knobControl.Minimum = 0;
			this.LF_knobControl.Name = "LF_knobControl";
			this.LF_knobControl.ShowLargeScale = true;
			this.LF_knobControl.ShowSmallScale = false;
			this.LF_knobControl.Size = new System.Drawing.Size(144, 144);
			this.LF_knobControl.SmallChange = 1;
			this.LF_knobControl.TabIndex = 6;
			this.LF_knobControl.Value = 4000;
			this.LF_knobControl.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.LF_knobControl_ValueChanged);
			// label48
			this.label48.BackColor = System.Drawing.Color.Transparent;
			// The quotes around Tens Like are escaped, so the caption shows them literally.
			this.label48.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label48.Location = new System.Drawing.Point(16, 8);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(168, 20);
			this.label48.TabIndex = 0;
			this.label48.Text = "\"Tens Like\" Controls";
			// roundedPanel14
			this.roundedPanel14.BackColor = System.Drawing.SystemColors.Control;
			// This strip along the bottom of the Automatic Control tab holds the wide Start button
			// and, to its right, the Serv button. Together they take 8 + 592 + 8 + 128 = 736 of
			// the panel's 744 pixels.
			this.roundedPanel14.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.StartStopBTN2,
																						 this.ServStopBtn1});
			this.roundedPanel14.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel14.Location = new System.Drawing.Point(8, 440);
			this.roundedPanel14.Name = "roundedPanel14";
			this.roundedPanel14.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel14.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel14.Radius = 10;
			this.roundedPanel14.Size = new System.Drawing.Size(744, 64);
			this.roundedPanel14.TabIndex = 16;
			// StartStopBTN2
			this.StartStopBTN2.BackColor = System.Drawing.Color.Transparent;
			this.StartStopBTN2.Location = new System.Drawing.Point(8, 8);
			this.StartStopBTN2.Name = "StartStopBTN2";
			this.StartStopBTN2.Size = new System.Drawing.Size(592, 48);
			this.StartStopBTN2.TabIndex = 1;
			this.StartStopBTN2.Text = "Start";
			// StopStartBTN is shared by this button and StartStopBTN1 on the Manual Control tab.
			// The Remote Control tab's StartStopBTN3 has its own StartStopBTN3_Click, and the tray
			// menu has I_CM_Start_Click, so there are three start paths in all.
			this.StartStopBTN2.Click += new System.EventHandler(this.StopStartBTN);
			// ServStopBtn1
			this.ServStopBtn1.BackColor = System.Drawing.Color.Transparent;
			this.ServStopBtn1.Enabled = false;
			this.ServStopBtn1.Location = new System.Drawing.Point(608, 8);
			this.ServStopBtn1.Name = "ServStopBtn1";
			this.ServStopBtn1.Size = new System.Drawing.Size(128, 48);
			this.ServStopBtn1.TabIndex = 2;
			this.ServStopBtn1.Text = "Serv";
			// ServStopBtn_Click is attached only to this button. The Remote Control tab's
			// ServStopBtn2 uses ServStopBtn2_Click instead, and both buttons start disabled.
			this.ServStopBtn1.Click += new System.EventHandler(this.ServStopBtn_Click);
			// roundedPanel13
			this.roundedPanel13.BackColor = System.Drawing.SystemColors.Control;
			// The quick-load column holds three action buttons stacked at y 16, 48 and 80, then a
			// caption at 120 and the session list from 144 down.
			this.roundedPanel13.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.button2,
																						 this.button1,
																						 this.LoadSessionBTN,
																						 this.SessionFileListBox,
																						 this.label47});
			this.roundedPanel13.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel13.Location = new System.Drawing.Point(8, 8);
			this.roundedPanel13.Name = "roundedPanel13";
			this.roundedPanel13.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel13.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel13.Radius = 10;
			this.roundedPanel13.Size = new System.Drawing.Size(192, 424);
			this.roundedPanel13.TabIndex = 15;
			// button2
			this.button2.BackColor = System.Drawing.Color.Transparent;
			this.button2.Location = new System.Drawing.Point(8, 80);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(176, 24);
			this.button2.TabIndex = 45;
			this.button2.Text = "Export to Wave file";
			// button2 reuses the File menu's export handler, so export from this tab and from the
			// menu behave the same.
			this.button2.Click += new System.EventHandler(this.File_Export_Wavefile_Menu_Click);
			// button1
			this.button1.BackColor = System.Drawing.Color.Transparent;
			this.button1.Location = new System.Drawing.Point(8, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(176, 24);
			this.button1.TabIndex = 44;
			this.button1.Text = "Import Phaser session";
			// button1 reuses the File menu's Phaser import handler.
			this.button1.Click += new System.EventHandler(this.File_Import_Phaser_Menu_Click);
			// LoadSessionBTN
			this.LoadSessionBTN.BackColor = System.Drawing.Color.Transparent;
			this.LoadSessionBTN.Location = new System.Drawing.Point(8, 16);
			this.LoadSessionBTN.Name = "LoadSessionBTN";
			this.LoadSessionBTN.Size = new System.Drawing.Size(176, 24);
			this.LoadSessionBTN.TabIndex = 43;
			this.LoadSessionBTN.Text = "Load session";
			// The Load session button reuses Menu_File_OpenSession_Click, the handler of the File
			// menu's Load Session item.
			this.LoadSessionBTN.Click += new System.EventHandler(this.Menu_File_OpenSession_Click);
			// SessionFileListBox
			this.SessionFileListBox.BackColor = System.Drawing.Color.LightBlue;
			this.SessionFileListBox.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			// With IntegralHeight off, the list keeps its exact 272-pixel height instead of
			// shrinking to a whole number of 15-pixel rows. Since 272 / 15 is about 18.1, the last
			// visible row is cut off.
			this.SessionFileListBox.IntegralHeight = false;
			this.SessionFileListBox.ItemHeight = 15;
			// The six entries share the same text, so the text cannot tell them apart. The
			// selected index is what identifies an entry, and that is what
			// SessionFileListBox_SelectedIndexChanged is raised for.
			this.SessionFileListBox.Items.AddRange(new object[] {
																	"Untitled",
																	"Untitled",
																	"Untitled",
																	"Untitled",
																	"Untitled",
																	"Untitled"});
			this.SessionFileListBox.Location = new System.Drawing.Point(8, 144);
			this.SessionFileListBox.Name = "SessionFileListBox";
			this.SessionFileListBox.ScrollAlwaysVisible = true;
			this.SessionFileListBox.Size = new System.Drawing.Size(176, 272);
			this.SessionFileListBox.TabIndex = 42;
			this.SessionFileListBox.SelectedIndexChanged += new System.EventHandler(this.SessionFileListBox_SelectedIndexChanged);
			// label47
			this.label47.BackColor = System.Drawing.Color.Transparent;
			this.label47.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label47.Location = new System.Drawing.Point(8, 120);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(103, 20);
			this.label47.TabIndex = 0;
			this.label47.Text = "Quick load";
			// ManualControlPage
			this.ManualControlPage.BackColor = System.Drawing.SystemColors.Control;
			// Thirteen panels make up the manual page. Each channel has six: a caption, a
			// frequency and volume panel, a timing panel and three modulation panels. The playlist
			// strip, roundedPanel6, is shared. Left-channel panels sit at x 8 and right-channel
			// panels at x 384 with matching y values.
			this.ManualControlPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.roundedPanel7,
																							this.roundedPanel8,
																							this.roundedPanel9,
																							this.roundedPanel10,
																							this.roundedPanel11,
																							this.roundedPanel12,
																							this.roundedPanel6,
																							this.roundedPanel2,
																							this.roundedPanel1,
																							this.roundedPanel5,
																							this.roundedPanel4,
																							this.roundedPanel3,
																							this.roundedPanel0});
			this.ManualControlPage.Location = new System.Drawing.Point(23, 4);
			this.ManualControlPage.Name = "ManualControlPage";
			this.ManualControlPage.Size = new System.Drawing.Size(755, 507);
			this.ManualControlPage.TabIndex = 0;
			this.ManualControlPage.Text = "Manual Control";
			// roundedPanel7
			this.roundedPanel7.BackColor = System.Drawing.SystemColors.Control;
			// Each modulation panel holds the same thirteen children at the same inner positions.
			// A frequency value box and its change box share the row at y 37, and a depth value
			// box and its change box share y 79. An R button stands beside each change caption,
			// plus an Active check box and a wide pattern display.
			this.roundedPanel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Right_SAM_MD_Change_Reset_BTN,
																						this.Right_SAM_MF_Change_Reset_BTN,
																						this.Right_SAM_Active_CB,
																						this.label24,
																						this.label25,
																						this.label26,
																						this.Right_SAM_MF_Change_UD,
																						this.label27,
																						this.Right_SAM_MD_Change_UD,
																						this.Right_SAM_MD_UD,
																						this.Right_SAM_MF_UD,
																						this.label28,
																						this.Right_Secondary_Amplitude_Modulation_Display});
			// Right-side module panels are stacked 106 pixels apart: base-frequency modulation at
			// y 133, primary at 239 and secondary here at 345. Each is 105 high, so a one-pixel
			// gap separates them and this one ends at 450.
			this.roundedPanel7.Location = new System.Drawing.Point(384, 345);
			this.roundedPanel7.Name = "roundedPanel7";
			this.roundedPanel7.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel7.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel7.Radius = 10;
			this.roundedPanel7.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel7.TabIndex = 26;
			// Right_SAM_MD_Change_Reset_BTN
			this.Right_SAM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			// Each R button sits just right of its Change caption, which starts at x 112 and is 48
			// wide. This one, at y 59, belongs to the depth row; its twin at y 17 belongs to the
			// frequency row.
			this.Right_SAM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Right_SAM_MD_Change_Reset_BTN.Name = "Right_SAM_MD_Change_Reset_BTN";
			this.Right_SAM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_SAM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Right_SAM_MD_Change_Reset_BTN.Text = "R";
			// Every R button has its own named handler; which box it acts on is decided in that
			// handler, not by anything in this layout.
			this.Right_SAM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Right_SAM_MD_Change_Reset_BTN_Click);
			// Right_SAM_MF_Change_Reset_BTN
			this.Right_SAM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_SAM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Right_SAM_MF_Change_Reset_BTN.Name = "Right_SAM_MF_Change_Reset_BTN";
			this.Right_SAM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_SAM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Right_SAM_MF_Change_Reset_BTN.Text = "R";
			this.Right_SAM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Right_SAM_MF_Change_Reset_BTN_Click);
			// Right_SAM_Active_CB
			this.Right_SAM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Right_SAM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Right_SAM_Active_CB.Name = "Right_SAM_Active_CB";
			this.Right_SAM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Right_SAM_Active_CB.TabIndex = 41;
			this.Right_SAM_Active_CB.Text = "Active";
			// The Active check box sits above the pattern display at x 184, and each module wires
			// its own CheckedChanged handler. No Active box is set checked here, so all start
			// cleared.
			this.Right_SAM_Active_CB.CheckedChanged += new System.EventHandler(this.Right_SAM_Active_CB_CheckedChanged);
			// label24
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label24.Location = new System.Drawing.Point(2, 2);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(174, 16);
			this.label24.TabIndex = 39;
			this.label24.Text = "Secondary amplitude modulation";
			// label25
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Location = new System.Drawing.Point(112, 63);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(48, 16);
			this.label25.TabIndex = 36;
			this.label25.Text = "Change";
			// label26
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(2, 63);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(96, 12);
			this.label26.TabIndex = 35;
			this.label26.Text = "Modulation depth";
			// Right_SAM_MF_Change_UD
			this.Right_SAM_MF_Change_UD.DecimalPlaces = 4;
			// System.Decimal(int[]) takes low, middle and high 32-bit parts and then a flags word
			// whose bits 16 to 23 hold the scale. Here 131072 is 2 << 16, so {1, 0, 0, 131072}
			// means 1 scaled by 10^2, an increment of 0.01.
			this.Right_SAM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Right_SAM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Right_SAM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			// -2147483648 sets only the sign bit of the flags word, with scale 0, so this minimum
			// is -1000. The change box therefore accepts -1000 to 1000, shown with four decimals
			// and stepped by 0.01.
			this.Right_SAM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_SAM_MF_Change_UD.Name = "Right_SAM_MF_Change_UD";
			this.Right_SAM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_SAM_MF_Change_UD.TabIndex = 29;
			// Every value box and every change box has its own ValueChanged handler, so a
			// programmatic change to any of them also runs that handler.
			this.Right_SAM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Right_SAM_MF_Change_UD_ValueChanged);
			// label27
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(115, 21);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(48, 16);
			this.label27.TabIndex = 34;
			this.label27.Text = "Change";
			// Right_SAM_MD_Change_UD
			this.Right_SAM_MD_Change_UD.DecimalPlaces = 4;
			this.Right_SAM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  131072});
			// The depth change box uses the same -1000 to 1000 range and 0.01 step as the
			// frequency change box above; both rows of a module match.
			this.Right_SAM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Right_SAM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			this.Right_SAM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_SAM_MD_Change_UD.Name = "Right_SAM_MD_Change_UD";
			this.Right_SAM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_SAM_MD_Change_UD.TabIndex = 31;
			this.Right_SAM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Right_SAM_MD_Change_UD_ValueChanged);
			// Right_SAM_MD_UD
			this.Right_SAM_MD_UD.DecimalPlaces = 2;
			// 65536 is 1 << 16, a scale of 1, so {1, 0, 0, 65536} is 0.1. The depth box steps by
			// 0.1 while showing two decimals.
			this.Right_SAM_MD_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  65536});
			this.Right_SAM_MD_UD.Location = new System.Drawing.Point(3, 79);
			// Only a minimum of -100 is set for this depth box. Its maximum is left at the
			// control's default, so the range is not symmetric unless that default is 100.
			this.Right_SAM_MD_UD.Minimum = new System.Decimal(new int[] {
																			100,
																			0,
																			0,
																			-2147483648});
			this.Right_SAM_MD_UD.Name = "Right_SAM_MD_UD";
			this.Right_SAM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_SAM_MD_UD.TabIndex = 30;
			this.Right_SAM_MD_UD.ValueChanged += new System.EventHandler(this.Right_SAM_MD_UD_ValueChanged);
			// Right_SAM_MF_UD
			this.Right_SAM_MF_UD.DecimalPlaces = 4;
			// The modulation frequency box steps by 0.01 and shows four decimals, finer than its
			// two-decimal depth neighbour.
			this.Right_SAM_MF_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  131072});
			this.Right_SAM_MF_UD.Location = new System.Drawing.Point(3, 37);
			// A maximum of 6000 is set but no minimum, so the lower bound is the control's
			// default.
			this.Right_SAM_MF_UD.Maximum = new System.Decimal(new int[] {
																			6000,
																			0,
																			0,
																			0});
			this.Right_SAM_MF_UD.Name = "Right_SAM_MF_UD";
			this.Right_SAM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_SAM_MF_UD.TabIndex = 28;
			this.Right_SAM_MF_UD.ValueChanged += new System.EventHandler(this.Right_SAM_MF_UD_ValueChanged);
			// label28
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Location = new System.Drawing.Point(2, 21);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(120, 16);
			this.label28.TabIndex = 27;
			this.label28.Text = "Modulation frequency";
			// Right_Secondary_Amplitude_Modulation_Display
			this.Right_Secondary_Amplitude_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Right_Secondary_Amplitude_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// All eight pattern displays point at this one PatternDisplayContextMenu, so its item
			// handlers are shared as well. ContextMenu.SourceControl is what tells those handlers
			// which display the menu was opened on.
			this.Right_Secondary_Amplitude_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Right_Secondary_Amplitude_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Right_Secondary_Amplitude_Modulation_Display.DrawColorGrid = true;
			// The six modulation displays draw an indicator; the two small base-pattern displays
			// set DrawIndicator to false.
			this.Right_Secondary_Amplitude_Modulation_Display.DrawIndicator = true;
			this.Right_Secondary_Amplitude_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Right_Secondary_Amplitude_Modulation_Display.Indicator = ((double)(0));
			this.Right_Secondary_Amplitude_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Right_Secondary_Amplitude_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Right_Secondary_Amplitude_Modulation_Display.Name = "Right_Secondary_Amplitude_Modulation_Display";
			this.Right_Secondary_Amplitude_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Right_Secondary_Amplitude_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Right_Secondary_Amplitude_Modulation_Display.TabIndex = 8;
			// Pattern_Display_Click is shared by all eight displays, so inside it the sender
			// argument is what tells which display was clicked.
			this.Right_Secondary_Amplitude_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// PatternDisplayContextMenu
			this.PatternDisplayContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.SetSinemenuItem,
																									  this.SetSquaremenuItem,
																									  this.menuItem14,
																									  this.SetBiPolarmenuItem,
																									  this.SetUniPolarmenuItem});
			// SetSinemenuItem
			this.SetSinemenuItem.Index = 0;
			// The shared menu lists Sine, Square, a Sine ~ Square submenu, Bi-Polar and Uni-Polar
			// at Index 0 to 4 in that order.
			this.SetSinemenuItem.Text = "Sine";
			this.SetSinemenuItem.Click += new System.EventHandler(this.SetSinemenuItem_Click);
			// SetSquaremenuItem
			this.SetSquaremenuItem.Index = 1;
			this.SetSquaremenuItem.Text = "Square";
			this.SetSquaremenuItem.Click += new System.EventHandler(this.SetSquaremenuItem_Click);
			// menuItem14
			this.menuItem14.Index = 2;
			// The blend submenu holds nine levels, 10% to 90% in steps of 10, at Index 0 to 8.
			this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.SetS10menuItem,
																						this.SetS20menuItem,
																						this.SetS30menuItem,
																						this.SetS40menuItem,
																						this.SetS50menuItem,
																						this.SetS60menuItem,
																						this.SetS70menuItem,
																						this.SetS80menuItem,
																						this.SetS90menuItem});
			// The header item only opens the submenu; each blend level has its own handler,
			// SetS10menuItem_Click through SetS90menuItem_Click.
			this.menuItem14.Text = "Sine ~ Square";
			// SetS10menuItem
			this.SetS10menuItem.Index = 0;
			this.SetS10menuItem.Text = "10% Sine";
			this.SetS10menuItem.Click += new System.EventHandler(this.SetS10menuItem_Click);
			// SetS20menuItem
			this.SetS20menuItem.Index = 1;
			this.SetS20menuItem.Text = "20% Sine";
			this.SetS20menuItem.Click += new System.EventHandler(this.SetS20menuItem_Click);
			// SetS30menuItem
			this.SetS30menuItem.Index = 2;
			this.SetS30menuItem.Text = "30% Sine";
			this.SetS30menuItem.Click += new System.EventHandler(this.SetS30menuItem_Click);
			// SetS40menuItem
			this.SetS40menuItem.Index = 3;
			this.SetS40menuItem.Text = "40% Sine";
			this.SetS40menuItem.Click += new System.EventHandler(this.SetS40menuItem_Click);
			// SetS50menuItem
			this.SetS50menuItem.Index = 4;
			this.SetS50menuItem.Text = "50% Sine";
			this.SetS50menuItem.Click += new System.EventHandler(this.SetS50menuItem_Click);
			// SetS60menuItem
			this.SetS60menuItem.Index = 5;
			this.SetS60menuItem.Text = "60% Sine";
			this.SetS60menuItem.Click += new System.EventHandler(this.SetS60menuItem_Click);
			// SetS70menuItem
			this.SetS70menuItem.Index = 6;
			this.SetS70menuItem.Text = "70% Sine";
			this.SetS70menuItem.Click += new System.EventHandler(this.SetS70menuItem_Click);
			// SetS80menuItem
			this.SetS80menuItem.Index = 7;
			this.SetS80menuItem.Text = "80% Sine";
			this.SetS80menuItem.Click += new System.EventHandler(this.SetS80menuItem_Click);
			// SetS90menuItem
			this.SetS90menuItem.Index = 8;
			this.SetS90menuItem.Text = "90% Sine";
			// The 90% item is the last in the submenu; adding a level means inserting it here and
			// renumbering the Index of every level after it.
			this.SetS90menuItem.Click += new System.EventHandler(this.SetS90menuItem_Click);
			// SetBiPolarmenuItem
			this.SetBiPolarmenuItem.Index = 3;
			this.SetBiPolarmenuItem.Text = "Bi-Polar";
			// Bi-Polar comes after the blend submenu at Index 3, and Uni-Polar follows at 4.
			this.SetBiPolarmenuItem.Click += new System.EventHandler(this.SetBiPolarmenuItem_Click);
			// SetUniPolarmenuItem
			this.SetUniPolarmenuItem.Index = 4;
			this.SetUniPolarmenuItem.Text = "Uni-Polar";
			this.SetUniPolarmenuItem.Click += new System.EventHandler(this.SetUniPolarmenuItem_Click);
			// roundedPanel8
			this.roundedPanel8.BackColor = System.Drawing.SystemColors.Control;
			// The primary amplitude panel repeats the secondary one's layout and ranges with its
			// own control names and handlers.
			this.roundedPanel8.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Right_PAM_MD_Change_Reset_BTN,
																						this.Right_PAM_MF_Change_Reset_BTN,
																						this.Right_PAM_Active_CB,
																						this.label29,
																						this.label30,
																						this.label31,
																						this.Right_PAM_MF_Change_UD,
																						this.label32,
																						this.Right_PAM_MD_Change_UD,
																						this.Right_PAM_MD_UD,
																						this.Right_PAM_MF_UD,
																						this.label33,
																						this.Right_Primary_Amplitude_Modulation_Display});
			// At y 239 this panel sits between base-frequency modulation at 133 and secondary
			// modulation at 345.
			this.roundedPanel8.Location = new System.Drawing.Point(384, 239);
			this.roundedPanel8.Name = "roundedPanel8";
			this.roundedPanel8.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel8.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel8.Radius = 10;
			this.roundedPanel8.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel8.TabIndex = 25;
			// Right_PAM_MD_Change_Reset_BTN
			this.Right_PAM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_PAM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Right_PAM_MD_Change_Reset_BTN.Name = "Right_PAM_MD_Change_Reset_BTN";
			this.Right_PAM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_PAM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Right_PAM_MD_Change_Reset_BTN.Text = "R";
			this.Right_PAM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Right_PAM_MD_Change_Reset_BTN_Click);
			// Right_PAM_MF_Change_Reset_BTN
			this.Right_PAM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_PAM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Right_PAM_MF_Change_Reset_BTN.Name = "Right_PAM_MF_Change_Reset_BTN";
			this.Right_PAM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_PAM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Right_PAM_MF_Change_Reset_BTN.Text = "R";
			this.Right_PAM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Right_PAM_MF_Change_Reset_BTN_Click);
			// Right_PAM_Active_CB
			this.Right_PAM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Right_PAM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Right_PAM_Active_CB.Name = "Right_PAM_Active_CB";
			this.Right_PAM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Right_PAM_Active_CB.TabIndex = 41;
			this.Right_PAM_Active_CB.Text = "Active";
			// Each module's Active box has a distinct handler, here
			// Right_PAM_Active_CB_CheckedChanged, so the three modules on a side can be switched
			// independently.
			this.Right_PAM_Active_CB.CheckedChanged += new System.EventHandler(this.Right_PAM_Active_CB_CheckedChanged);
			// label29
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label29.Location = new System.Drawing.Point(2, 2);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(174, 16);
			this.label29.TabIndex = 39;
			this.label29.Text = "Primary amplitude modulation";
			// label30
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(112, 63);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(48, 16);
			this.label30.TabIndex = 36;
			this.label30.Text = "Change";
			// label31
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.Location = new System.Drawing.Point(2, 63);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(96, 12);
			this.label31.TabIndex = 35;
			this.label31.Text = "Modulation depth";
			// Right_PAM_MF_Change_UD
			this.Right_PAM_MF_Change_UD.DecimalPlaces = 4;
			this.Right_PAM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Right_PAM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Right_PAM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			// Minimum -1000 again, via the sign bit alone, giving the same -1000 to 1000 change
			// range as the secondary module.
			this.Right_PAM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_PAM_MF_Change_UD.Name = "Right_PAM_MF_Change_UD";
			this.Right_PAM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_PAM_MF_Change_UD.TabIndex = 29;
			this.Right_PAM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Right_PAM_MF_Change_UD_ValueChanged);
			// label32
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(115, 21);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(48, 16);
			this.label32.TabIndex = 34;
			this.label32.Text = "Change";
			// Right_PAM_MD_Change_UD
			this.Right_PAM_MD_Change_UD.DecimalPlaces = 4;
			this.Right_PAM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  131072});
			this.Right_PAM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Right_PAM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			this.Right_PAM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_PAM_MD_Change_UD.Name = "Right_PAM_MD_Change_UD";
			this.Right_PAM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_PAM_MD_Change_UD.TabIndex = 31;
			this.Right_PAM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Right_PAM_MD_Change_UD_ValueChanged);
			// Right_PAM_MD_UD
			this.Right_PAM_MD_UD.DecimalPlaces = 2;
			this.Right_PAM_MD_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  65536});
			this.Right_PAM_MD_UD.Location = new System.Drawing.Point(3, 79);
			// As in the secondary module, the depth box gets a minimum of -100 and no explicit
			// maximum.
			this.Right_PAM_MD_UD.Minimum = new System.Decimal(new int[] {
																			100,
																			0,
																			0,
																			-2147483648});
			this.Right_PAM_MD_UD.Name = "Right_PAM_MD_UD";
			this.Right_PAM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_PAM_MD_UD.TabIndex = 30;
			this.Right_PAM_MD_UD.ValueChanged += new System.EventHandler(this.Right_PAM_MD_UD_ValueChanged);
			// Right_PAM_MF_UD
			this.Right_PAM_MF_UD.DecimalPlaces = 4;
			this.Right_PAM_MF_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  131072});
			this.Right_PAM_MF_UD.Location = new System.Drawing.Point(3, 37);
			// The primary frequency box is capped at 6000 like its secondary counterpart.
			this.Right_PAM_MF_UD.Maximum = new System.Decimal(new int[] {
																			6000,
																			0,
																			0,
																			0});
			this.Right_PAM_MF_UD.Name = "Right_PAM_MF_UD";
			this.Right_PAM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_PAM_MF_UD.TabIndex = 28;
			this.Right_PAM_MF_UD.ValueChanged += new System.EventHandler(this.Right_PAM_MF_UD_ValueChanged);
			// label33
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(2, 21);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(120, 16);
			this.label33.TabIndex = 27;
			this.label33.Text = "Modulation frequency";
			// Right_Primary_Amplitude_Modulation_Display
			this.Right_Primary_Amplitude_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Right_Primary_Amplitude_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// This display also uses the shared pattern context menu, so menu choices must be
			// routed to the right display by the handlers.
			this.Right_Primary_Amplitude_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Right_Primary_Amplitude_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Right_Primary_Amplitude_Modulation_Display.DrawColorGrid = true;
			this.Right_Primary_Amplitude_Modulation_Display.DrawIndicator = true;
			this.Right_Primary_Amplitude_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Right_Primary_Amplitude_Modulation_Display.Indicator = ((double)(0));
			this.Right_Primary_Amplitude_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Right_Primary_Amplitude_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Right_Primary_Amplitude_Modulation_Display.Name = "Right_Primary_Amplitude_Modulation_Display";
			this.Right_Primary_Amplitude_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Right_Primary_Amplitude_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Right_Primary_Amplitude_Modulation_Display.TabIndex = 8;
			this.Right_Primary_Amplitude_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel9
			this.roundedPanel9.BackColor = System.Drawing.SystemColors.Control;
			// The base-frequency modulation panel has the same thirteen-child layout as the
			// amplitude panels but a different depth range.
			this.roundedPanel9.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Right_BFM_MD_Change_Reset_BTN,
																						this.Right_BFM_MF_Change_Reset_BTN,
																						this.Right_BFM_Active_CB,
																						this.label34,
																						this.label35,
																						this.label36,
																						this.Right_BFM_MF_Change_UD,
																						this.label37,
																						this.Right_BFM_MD_Change_UD,
																						this.Right_BFM_MD_UD,
																						this.Right_BFM_MF_UD,
																						this.label38,
																						this.Right_Base_Frequency_Modulation_Display});
			// At y 133 this is the top module on the right, just under the timing panel, which
			// ends at 84 + 48 = 132.
			this.roundedPanel9.Location = new System.Drawing.Point(384, 133);
			this.roundedPanel9.Name = "roundedPanel9";
			this.roundedPanel9.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel9.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel9.Radius = 10;
			this.roundedPanel9.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel9.TabIndex = 24;
			// Right_BFM_MD_Change_Reset_BTN
			this.Right_BFM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_BFM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Right_BFM_MD_Change_Reset_BTN.Name = "Right_BFM_MD_Change_Reset_BTN";
			this.Right_BFM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_BFM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Right_BFM_MD_Change_Reset_BTN.Text = "R";
			this.Right_BFM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Right_BFM_MD_Change_Reset_BTN_Click);
			// Right_BFM_MF_Change_Reset_BTN
			this.Right_BFM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_BFM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Right_BFM_MF_Change_Reset_BTN.Name = "Right_BFM_MF_Change_Reset_BTN";
			this.Right_BFM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_BFM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Right_BFM_MF_Change_Reset_BTN.Text = "R";
			this.Right_BFM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Right_BFM_MF_Change_Reset_BTN_Click);
			// Right_BFM_Active_CB
			this.Right_BFM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Right_BFM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Right_BFM_Active_CB.Name = "Right_BFM_Active_CB";
			this.Right_BFM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Right_BFM_Active_CB.TabIndex = 41;
			this.Right_BFM_Active_CB.Text = "Active";
			this.Right_BFM_Active_CB.CheckedChanged += new System.EventHandler(this.Right_BFM_Active_CB_CheckedChanged);
			// label34
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label34.Location = new System.Drawing.Point(2, 2);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(174, 16);
			this.label34.TabIndex = 39;
			this.label34.Text = "Base Frequency Modulation";
			// label35
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.Location = new System.Drawing.Point(112, 63);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(48, 16);
			this.label35.TabIndex = 36;
			this.label35.Text = "Change";
			// label36
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.Location = new System.Drawing.Point(2, 63);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(96, 12);
			this.label36.TabIndex = 35;
			this.label36.Text = "Modulation depth";
			// Right_BFM_MF_Change_UD
			this.Right_BFM_MF_Change_UD.DecimalPlaces = 4;
			this.Right_BFM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Right_BFM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Right_BFM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			this.Right_BFM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_BFM_MF_Change_UD.Name = "Right_BFM_MF_Change_UD";
			this.Right_BFM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_BFM_MF_Change_UD.TabIndex = 29;
			this.Right_BFM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Right_BFM_MF_Change_UD_ValueChanged);
			// label37
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.Location = new System.Drawing.Point(115, 21);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(48, 16);
			this.label37.TabIndex = 34;
			this.label37.Text = "Change";
			// Right_BFM_MD_Change_UD
			this.Right_BFM_MD_Change_UD.DecimalPlaces = 4;
			this.Right_BFM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  131072});
			this.Right_BFM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Right_BFM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			this.Right_BFM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_BFM_MD_Change_UD.Name = "Right_BFM_MD_Change_UD";
			this.Right_BFM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_BFM_MD_Change_UD.TabIndex = 31;
			this.Right_BFM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Right_BFM_MD_Change_UD_ValueChanged);
			// Right_BFM_MD_UD
			this.Right_BFM_MD_UD.DecimalPlaces = 2;
			this.Right_BFM_MD_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  65536});
			this.Right_BFM_MD_UD.Location = new System.Drawing.Point(3, 79);
			// Unlike the amplitude modules, whose depth box sets only a minimum of -100, the
			// base-frequency depth box gets an explicit range of -1000 to 1000 on both bounds.
			this.Right_BFM_MD_UD.Maximum = new System.Decimal(new int[] {
																			1000,
																			0,
																			0,
																			0});
			this.Right_BFM_MD_UD.Minimum = new System.Decimal(new int[] {
																			1000,
																			0,
																			0,
																			-2147483648});
			this.Right_BFM_MD_UD.Name = "Right_BFM_MD_UD";
			this.Right_BFM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_BFM_MD_UD.TabIndex = 30;
			this.Right_BFM_MD_UD.ValueChanged += new System.EventHandler(this.Right_BFM_MD_UD_ValueChanged);
			// Right_BFM_MF_UD
			this.Right_BFM_MF_UD.DecimalPlaces = 4;
			this.Right_BFM_MF_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  131072});
			this.Right_BFM_MF_UD.Location = new System.Drawing.Point(3, 37);
			this.Right_BFM_MF_UD.Maximum = new System.Decimal(new int[] {
																			6000,
																			0,
																			0,
																			0});
			this.Right_BFM_MF_UD.Name = "Right_BFM_MF_UD";
			this.Right_BFM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Right_BFM_MF_UD.TabIndex = 28;
			this.Right_BFM_MF_UD.ValueChanged += new System.EventHandler(this.Right_BFM_MF_UD_ValueChanged);
			// label38
			this.label38.BackColor = System.Drawing.Color.Transparent;
			this.label38.Location = new System.Drawing.Point(2, 21);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(120, 16);
			this.label38.TabIndex = 27;
			this.label38.Text = "Modulation frequency";
			// Right_Base_Frequency_Modulation_Display
			this.Right_Base_Frequency_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Right_Base_Frequency_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Right_Base_Frequency_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Right_Base_Frequency_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Right_Base_Frequency_Modulation_Display.DrawColorGrid = true;
			this.Right_Base_Frequency_Modulation_Display.DrawIndicator = true;
			this.Right_Base_Frequency_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Right_Base_Frequency_Modulation_Display.Indicator = ((double)(0));
			this.Right_Base_Frequency_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Right_Base_Frequency_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Right_Base_Frequency_Modulation_Display.Name = "Right_Base_Frequency_Modulation_Display";
			this.Right_Base_Frequency_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Right_Base_Frequency_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Right_Base_Frequency_Modulation_Display.TabIndex = 8;
			this.Right_Base_Frequency_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel10
			this.roundedPanel10.BackColor = System.Drawing.SystemColors.Control;
			// The timing panel holds three boxes, TOn, TOff and TAttention at x 8, 66 and 125,
			// plus a small base pattern display at the right.
			this.roundedPanel10.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.label39,
																						 this.label40,
																						 this.label41,
																						 this.Right_TAtt_UD,
																						 this.Right_TOff_UD,
																						 this.Right_TOn_UD,
																						 this.Right_Base_Pattern_Display});
			// At y 84 and 48 high, the timing panel sits between the frequency and volume panel,
			// which ends at 83, and the modulation panels, which start at 133.
			this.roundedPanel10.Location = new System.Drawing.Point(384, 84);
			this.roundedPanel10.Name = "roundedPanel10";
			this.roundedPanel10.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel10.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel10.Radius = 10;
			this.roundedPanel10.Size = new System.Drawing.Size(368, 48);
			this.roundedPanel10.TabIndex = 23;
			// label39
			this.label39.BackColor = System.Drawing.Color.Transparent;
			this.label39.Location = new System.Drawing.Point(125, 5);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(56, 16);
			this.label39.TabIndex = 29;
			this.label39.Text = "TAttention";
			// label40
			this.label40.BackColor = System.Drawing.Color.Transparent;
			this.label40.Location = new System.Drawing.Point(66, 5);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(48, 16);
			this.label40.TabIndex = 28;
			this.label40.Text = "TOff";
			// label41
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Location = new System.Drawing.Point(8, 5);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(48, 16);
			this.label41.TabIndex = 27;
			this.label41.Text = "TOn";
			// Right_TAtt_UD
			this.Right_TAtt_UD.DecimalPlaces = 3;
			// The timing boxes step by 0.1 but show three decimals.
			this.Right_TAtt_UD.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			65536});
			this.Right_TAtt_UD.Location = new System.Drawing.Point(125, 21);
			// Maximum, Minimum and Value are all 0.1, so this box holds exactly 0.100 and its
			// arrows cannot move it. A wider TAttention range needs both bounds changed here.
			this.Right_TAtt_UD.Maximum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.Right_TAtt_UD.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.Right_TAtt_UD.Name = "Right_TAtt_UD";
			this.Right_TAtt_UD.Size = new System.Drawing.Size(56, 20);
			this.Right_TAtt_UD.TabIndex = 20;
			this.Right_TAtt_UD.Value = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		65536});
			this.Right_TAtt_UD.ValueChanged += new System.EventHandler(this.Right_TAtt_UD_ValueChanged);
			// Right_TOff_UD
			this.Right_TOff_UD.DecimalPlaces = 3;
			this.Right_TOff_UD.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			65536});
			this.Right_TOff_UD.Location = new System.Drawing.Point(66, 21);
			// TOff is given only an increment and no bounds or start value, so its range and start
			// come entirely from the control's defaults.
			this.Right_TOff_UD.Name = "Right_TOff_UD";
			this.Right_TOff_UD.Size = new System.Drawing.Size(56, 20);
			this.Right_TOff_UD.TabIndex = 19;
			this.Right_TOff_UD.ValueChanged += new System.EventHandler(this.Right_TOff_UD_ValueChanged);
			// Right_TOn_UD
			this.Right_TOn_UD.DecimalPlaces = 3;
			this.Right_TOn_UD.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   65536});
			this.Right_TOn_UD.Location = new System.Drawing.Point(8, 21);
			// TOn has a minimum of 0.1 and starts there, so it can never reach zero; no maximum is
			// set.
			this.Right_TOn_UD.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 65536});
			this.Right_TOn_UD.Name = "Right_TOn_UD";
			this.Right_TOn_UD.Size = new System.Drawing.Size(56, 20);
			this.Right_TOn_UD.TabIndex = 18;
			this.Right_TOn_UD.Value = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.Right_TOn_UD.ValueChanged += new System.EventHandler(this.Right_TOn_UD_ValueChanged);
			// Right_Base_Pattern_Display
			this.Right_Base_Pattern_Display.BackColor = System.Drawing.Color.Transparent;
			this.Right_Base_Pattern_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Right_Base_Pattern_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Right_Base_Pattern_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Right_Base_Pattern_Display.DrawColorGrid = true;
			// The base pattern display draws no indicator, unlike the modulation displays, though
			// it keeps the same colours and shared context menu.
			this.Right_Base_Pattern_Display.DrawIndicator = false;
			this.Right_Base_Pattern_Display.GridColor = System.Drawing.Color.DimGray;
			this.Right_Base_Pattern_Display.Indicator = ((double)(0));
			this.Right_Base_Pattern_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			// At x 296 and 64 wide, the display ends at 360, leaving 8 pixels of the 368-wide
			// panel free.
			this.Right_Base_Pattern_Display.Location = new System.Drawing.Point(296, 8);
			this.Right_Base_Pattern_Display.Name = "Right_Base_Pattern_Display";
			this.Right_Base_Pattern_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Right_Base_Pattern_Display.Size = new System.Drawing.Size(64, 32);
			this.Right_Base_Pattern_Display.TabIndex = 14;
			this.Right_Base_Pattern_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel11
			this.roundedPanel11.BackColor = System.Drawing.SystemColors.Control;
			// The frequency and volume panel pairs each value box with a change box and an R
			// button: base frequency on the left half and volume on the right half.
			this.roundedPanel11.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.Right_Base_Frequency_Change_Reset_BTN,
																						 this.Right_Volume_Change_Reset_BTN,
																						 this.label42,
																						 this.label43,
																						 this.Right_Base_Frequency_Change_UD,
																						 this.label44,
																						 this.Right_Volume_Change_UD,
																						 this.Right_Volume_UD,
																						 this.Right_Base_Frequency_UD,
																						 this.label45});
			this.roundedPanel11.Location = new System.Drawing.Point(384, 28);
			this.roundedPanel11.Name = "roundedPanel11";
			this.roundedPanel11.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel11.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel11.Radius = 10;
			this.roundedPanel11.Size = new System.Drawing.Size(368, 55);
			this.roundedPanel11.TabIndex = 22;
			// Right_Base_Frequency_Change_Reset_BTN
			this.Right_Base_Frequency_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			// The R button at x 151 sits over the end of the Change caption, which spans 105 to
			// 153, above the change box at x 105 that it belongs to.
			this.Right_Base_Frequency_Change_Reset_BTN.Location = new System.Drawing.Point(151, 4);
			this.Right_Base_Frequency_Change_Reset_BTN.Name = "Right_Base_Frequency_Change_Reset_BTN";
			this.Right_Base_Frequency_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_Base_Frequency_Change_Reset_BTN.TabIndex = 21;
			this.Right_Base_Frequency_Change_Reset_BTN.Text = "R";
			this.Right_Base_Frequency_Change_Reset_BTN.Click += new System.EventHandler(this.Right_Base_Frequency_Change_Reset_BTN_Click);
			// Right_Volume_Change_Reset_BTN
			this.Right_Volume_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Right_Volume_Change_Reset_BTN.Location = new System.Drawing.Point(335, 4);
			this.Right_Volume_Change_Reset_BTN.Name = "Right_Volume_Change_Reset_BTN";
			this.Right_Volume_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Right_Volume_Change_Reset_BTN.TabIndex = 20;
			this.Right_Volume_Change_Reset_BTN.Text = "R";
			this.Right_Volume_Change_Reset_BTN.Click += new System.EventHandler(this.Right_Volume_Change_Reset_BTN_Click);
			// label42
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.Location = new System.Drawing.Point(288, 8);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(48, 16);
			this.label42.TabIndex = 26;
			this.label42.Text = "Change";
			// label43
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Location = new System.Drawing.Point(204, 8);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(88, 12);
			this.label43.TabIndex = 25;
			this.label43.Text = "Volume";
			// Right_Base_Frequency_Change_UD
			this.Right_Base_Frequency_Change_UD.DecimalPlaces = 4;
			// The base-frequency change box steps by 0.01 with four decimals.
			this.Right_Base_Frequency_Change_UD.Increment = new System.Decimal(new int[] {
																							 1,
																							 0,
																							 0,
																							 131072});
			this.Right_Base_Frequency_Change_UD.Location = new System.Drawing.Point(105, 24);
			this.Right_Base_Frequency_Change_UD.Maximum = new System.Decimal(new int[] {
																						   6000,
																						   0,
																						   0,
																						   0});
			// With both bounds at 6000 in magnitude, the change box accepts -6000 to 6000, the
			// full span of the base-frequency box itself.
			this.Right_Base_Frequency_Change_UD.Minimum = new System.Decimal(new int[] {
																						   6000,
																						   0,
																						   0,
																						   -2147483648});
			this.Right_Base_Frequency_Change_UD.Name = "Right_Base_Frequency_Change_UD";
			this.Right_Base_Frequency_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_Base_Frequency_Change_UD.TabIndex = 17;
			this.Right_Base_Frequency_Change_UD.ValueChanged += new System.EventHandler(this.Right_Base_Frequency_Change_UD_ValueChanged);
			// label44
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.Location = new System.Drawing.Point(105, 8);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(48, 16);
			this.label44.TabIndex = 24;
			this.label44.Text = "Change";
			// Right_Volume_Change_UD
			this.Right_Volume_Change_UD.DecimalPlaces = 4;
			this.Right_Volume_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Right_Volume_Change_UD.Location = new System.Drawing.Point(288, 24);
			// The volume change box sets only a minimum of -100 and steps by 0.01.
			this.Right_Volume_Change_UD.Minimum = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   -2147483648});
			this.Right_Volume_Change_UD.Name = "Right_Volume_Change_UD";
			this.Right_Volume_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_Volume_Change_UD.TabIndex = 19;
			this.Right_Volume_Change_UD.ValueChanged += new System.EventHandler(this.Right_Volume_Change_UD_ValueChanged);
			// Right_Volume_UD
			this.Right_Volume_UD.DecimalPlaces = 2;
			this.Right_Volume_UD.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  65536});
			this.Right_Volume_UD.Location = new System.Drawing.Point(204, 24);
			this.Right_Volume_UD.Name = "Right_Volume_UD";
			this.Right_Volume_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_Volume_UD.TabIndex = 18;
			// Volume starts at 50 and steps by 0.1; no bounds are set, so it is limited only by
			// the control's defaults.
			this.Right_Volume_UD.Value = new System.Decimal(new int[] {
																		  50,
																		  0,
																		  0,
																		  0});
			this.Right_Volume_UD.ValueChanged += new System.EventHandler(this.Right_Volume_UD_ValueChanged);
			// Right_Base_Frequency_UD
			this.Right_Base_Frequency_UD.DecimalPlaces = 2;
			this.Right_Base_Frequency_UD.Increment = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  65536});
			this.Right_Base_Frequency_UD.Location = new System.Drawing.Point(20, 24);
			this.Right_Base_Frequency_UD.Maximum = new System.Decimal(new int[] {
																					6000,
																					0,
																					0,
																					0});
			this.Right_Base_Frequency_UD.Name = "Right_Base_Frequency_UD";
			this.Right_Base_Frequency_UD.Size = new System.Drawing.Size(64, 20);
			this.Right_Base_Frequency_UD.TabIndex = 16;
			// Base frequency starts at 600 with a maximum of 6000 and a step of 0.1; no minimum is
			// set.
			this.Right_Base_Frequency_UD.Value = new System.Decimal(new int[] {
																				  600,
																				  0,
																				  0,
																				  0});
			this.Right_Base_Frequency_UD.ValueChanged += new System.EventHandler(this.Right_Base_Frequency_UD_ValueChanged);
			// label45
			this.label45.BackColor = System.Drawing.Color.Transparent;
			this.label45.Location = new System.Drawing.Point(20, 8);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(88, 12);
			this.label45.TabIndex = 1;
			this.label45.Text = "Base frequency";
			// roundedPanel12
			this.roundedPanel12.BackColor = System.Drawing.SystemColors.Control;
			// The caption panel holds only the Right channel label, as roundedPanel0 holds Left
			// channel.
			this.roundedPanel12.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.label46});
			this.roundedPanel12.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel12.Location = new System.Drawing.Point(384, 3);
			this.roundedPanel12.Name = "roundedPanel12";
			this.roundedPanel12.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel12.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel12.Radius = 10;
			this.roundedPanel12.Size = new System.Drawing.Size(368, 24);
			this.roundedPanel12.TabIndex = 21;
			// label46
			this.label46.BackColor = System.Drawing.Color.Transparent;
			this.label46.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label46.Location = new System.Drawing.Point(15, 3);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(103, 20);
			this.label46.TabIndex = 0;
			this.label46.Text = "Right channel";
			// roundedPanel6
			this.roundedPanel6.BackColor = System.Drawing.SystemColors.Control;
			// The playlist strip runs left to right: the Start button, Enable Playlist with the
			// Track Time Left box under it, Add and Remove, the playlist itself, Move up and Move
			// down, and Update.
			this.roundedPanel6.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.UpdateTrackBTN,
																						this.MoveDownTrackBTN,
																						this.MoveUpTrackBTN,
																						this.PlayListBox,
																						this.TrackTimeUD,
																						this.label49,
																						this.RemoveTrackBTN,
																						this.AddTrackBTN,
																						this.PlaylistEnablecheckBox,
																						this.StartStopBTN1});
			this.roundedPanel6.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			// At y 451 and 55 high, the strip ends at 506 inside the 507-high page, directly under
			// the bottom modules, which end at 450, and spans both channels at 744 wide.
			this.roundedPanel6.Location = new System.Drawing.Point(8, 451);
			this.roundedPanel6.Name = "roundedPanel6";
			this.roundedPanel6.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel6.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel6.Radius = 10;
			this.roundedPanel6.Size = new System.Drawing.Size(744, 55);
			this.roundedPanel6.TabIndex = 20;
			// UpdateTrackBTN
			this.UpdateTrackBTN.BackColor = System.Drawing.Color.Transparent;
			this.UpdateTrackBTN.Location = new System.Drawing.Point(665, 5);
			this.UpdateTrackBTN.Name = "UpdateTrackBTN";
			this.UpdateTrackBTN.Size = new System.Drawing.Size(72, 43);
			this.UpdateTrackBTN.TabIndex = 44;
			this.UpdateTrackBTN.Text = "Update";
			// Update has its own handler; it is not reachable from the playlist context menu.
			this.UpdateTrackBTN.Click += new System.EventHandler(this.UpdateTrackBTN_Click);
			// MoveDownTrackBTN
			this.MoveDownTrackBTN.BackColor = System.Drawing.Color.Transparent;
			this.MoveDownTrackBTN.Location = new System.Drawing.Point(562, 29);
			this.MoveDownTrackBTN.Name = "MoveDownTrackBTN";
			this.MoveDownTrackBTN.Size = new System.Drawing.Size(99, 20);
			this.MoveDownTrackBTN.TabIndex = 43;
			this.MoveDownTrackBTN.Text = "Move down";
			this.MoveDownTrackBTN.Click += new System.EventHandler(this.MoveDownTrackBTN_Click);
			// MoveUpTrackBTN
			this.MoveUpTrackBTN.BackColor = System.Drawing.Color.Transparent;
			this.MoveUpTrackBTN.Location = new System.Drawing.Point(562, 5);
			this.MoveUpTrackBTN.Name = "MoveUpTrackBTN";
			this.MoveUpTrackBTN.Size = new System.Drawing.Size(99, 20);
			this.MoveUpTrackBTN.TabIndex = 42;
			this.MoveUpTrackBTN.Text = "Move up";
			this.MoveUpTrackBTN.Click += new System.EventHandler(this.MoveUpTrackBTN_Click);
			// PlayListBox
			this.PlayListBox.BackColor = System.Drawing.Color.LightBlue;
			// The context menu gives the playlist the same add, remove and move actions as the
			// strip's buttons, plus renaming.
			this.PlayListBox.ContextMenu = this.PlaylistContextMenu;
			this.PlayListBox.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			// The list is 50 pixels high with 15-pixel rows, so about three rows show, and it
			// starts with six identical Untitled entries that only their index tells apart.
			this.PlayListBox.IntegralHeight = false;
			this.PlayListBox.ItemHeight = 15;
			this.PlayListBox.Items.AddRange(new object[] {
															 "Untitled",
															 "Untitled",
															 "Untitled",
															 "Untitled",
															 "Untitled",
															 "Untitled"});
			this.PlayListBox.Location = new System.Drawing.Point(396, 2);
			this.PlayListBox.Name = "PlayListBox";
			this.PlayListBox.ScrollAlwaysVisible = true;
			this.PlayListBox.Size = new System.Drawing.Size(160, 50);
			this.PlayListBox.TabIndex = 41;
			this.PlayListBox.SelectedIndexChanged += new System.EventHandler(this.PlayListBox_SelectedIndexChanged);
			// Double-clicking the list calls SetTrackNameMenuItem_Click, the same handler as the
			// Set name menu item. That handler is reached with either a ListBox or a MenuItem as
			// sender, so it must not depend on the sender's type.
			this.PlayListBox.DoubleClick += new System.EventHandler(this.SetTrackNameMenuItem_Click);
			// PlaylistContextMenu
			this.PlaylistContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.SetTrackNameMenuItem,
																								this.menuItem17,
																								this.menuItem19,
																								this.menuItem16,
																								this.menuItem18,
																								this.menuItem12,
																								this.menuItem13});
			// SetTrackNameMenuItem
			this.SetTrackNameMenuItem.Index = 0;
			this.SetTrackNameMenuItem.Text = "Set name";
			// Add, Remove, Move up and Move down in this menu call the same handlers as
			// AddTrackBTN, RemoveTrackBTN, MoveUpTrackBTN and MoveDownTrackBTN, so menu and
			// buttons behave the same. Only Set name has no button of its own.
			this.SetTrackNameMenuItem.Click += new System.EventHandler(this.SetTrackNameMenuItem_Click);
			// menuItem17
			this.menuItem17.Index = 1;
			this.menuItem17.Text = "-";
			// menuItem19
			this.menuItem19.Index = 2;
			this.menuItem19.Text = "Add";
			this.menuItem19.Click += new System.EventHandler(this.AddTrackBTN_Click);
			// menuItem16
			this.menuItem16.Index = 3;
			this.menuItem16.Text = "Remove";
			this.menuItem16.Click += new System.EventHandler(this.RemoveTrackBTN_Click);
			// menuItem18
			this.menuItem18.Index = 4;
			this.menuItem18.Text = "-";
			// menuItem12
			this.menuItem12.Index = 5;
			this.menuItem12.Text = "Move up";
			this.menuItem12.Click += new System.EventHandler(this.MoveUpTrackBTN_Click);
			// menuItem13
			this.menuItem13.Index = 6;
			this.menuItem13.Text = "Move down";
			this.menuItem13.Click += new System.EventHandler(this.MoveDownTrackBTN_Click);
			// TrackTimeUD
			this.TrackTimeUD.DecimalPlaces = 2;
			// TrackTimeUD sets its own regular Microsoft Sans Serif font instead of inheriting the
			// strip's italic Times New Roman.
			this.TrackTimeUD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(222)));
			this.TrackTimeUD.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.TrackTimeUD.Location = new System.Drawing.Point(187, 29);
			// The track time box allows up to 100000 with a step of 0.1 and two decimals; no
			// minimum is set.
			this.TrackTimeUD.Maximum = new System.Decimal(new int[] {
																		100000,
																		0,
																		0,
																		0});
			this.TrackTimeUD.Name = "TrackTimeUD";
			this.TrackTimeUD.Size = new System.Drawing.Size(80, 20);
			this.TrackTimeUD.TabIndex = 17;
			// The track time starts at 600.
			this.TrackTimeUD.Value = new System.Decimal(new int[] {
																	  600,
																	  0,
																	  0,
																	  0});
			this.TrackTimeUD.ValueChanged += new System.EventHandler(this.TrackTimeUD_ValueChanged);
			// label49
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label49.Location = new System.Drawing.Point(96, 32);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(96, 16);
			this.label49.TabIndex = 40;
			// The caption reads Track Time Left, placed at x 96 just left of the time box at x
			// 187.
			this.label49.Text = "Track Time Left :";
			// RemoveTrackBTN
			this.RemoveTrackBTN.BackColor = System.Drawing.Color.Transparent;
			this.RemoveTrackBTN.Location = new System.Drawing.Point(318, 30);
			this.RemoveTrackBTN.Name = "RemoveTrackBTN";
			this.RemoveTrackBTN.Size = new System.Drawing.Size(72, 20);
			this.RemoveTrackBTN.TabIndex = 20;
			this.RemoveTrackBTN.Text = "Remove";
			this.RemoveTrackBTN.Click += new System.EventHandler(this.RemoveTrackBTN_Click);
			// AddTrackBTN
			this.AddTrackBTN.BackColor = System.Drawing.Color.Transparent;
			this.AddTrackBTN.Location = new System.Drawing.Point(318, 6);
			this.AddTrackBTN.Name = "AddTrackBTN";
			this.AddTrackBTN.Size = new System.Drawing.Size(72, 20);
			this.AddTrackBTN.TabIndex = 19;
			this.AddTrackBTN.Text = "Add";
			this.AddTrackBTN.Click += new System.EventHandler(this.AddTrackBTN_Click);
			// PlaylistEnablecheckBox
			this.PlaylistEnablecheckBox.BackColor = System.Drawing.Color.Transparent;
			this.PlaylistEnablecheckBox.Location = new System.Drawing.Point(96, 8);
			this.PlaylistEnablecheckBox.Name = "PlaylistEnablecheckBox";
			this.PlaylistEnablecheckBox.Size = new System.Drawing.Size(128, 16);
			this.PlaylistEnablecheckBox.TabIndex = 18;
			// No event is hooked to this check box, so toggling it raises nothing into the form;
			// code that needs the setting has to read Checked itself.
			this.PlaylistEnablecheckBox.Text = "Enable Playlist";
			// StartStopBTN1
			this.StartStopBTN1.BackColor = System.Drawing.Color.Transparent;
			this.StartStopBTN1.Location = new System.Drawing.Point(8, 8);
			this.StartStopBTN1.Name = "StartStopBTN1";
			this.StartStopBTN1.Size = new System.Drawing.Size(80, 40);
			this.StartStopBTN1.TabIndex = 0;
			this.StartStopBTN1.Text = "Start";
			// StartStopBTN1 shares StopStartBTN with StartStopBTN2 on the Automatic Control tab,
			// so the two Start buttons act identically.
			this.StartStopBTN1.Click += new System.EventHandler(this.StopStartBTN);
			// roundedPanel2
			this.roundedPanel2.BackColor = System.Drawing.SystemColors.Control;
			// The left secondary amplitude panel mirrors roundedPanel7 child for child, with Left_
			// names and handlers.
			this.roundedPanel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Left_SAM_MD_Change_Reset_BTN,
																						this.Left_SAM_MF_Change_Reset_BTN,
																						this.Left_SAM_Active_CB,
																						this.label19,
																						this.label20,
																						this.label21,
																						this.Left_SAM_MF_Change_UD,
																						this.label22,
																						this.Left_SAM_MD_Change_UD,
																						this.Left_SAM_MD_UD,
																						this.Left_SAM_MF_UD,
																						this.label23,
																						this.Left_Secondary_Amplitude_Modulation_Display});
			// Left panels reuse the right panels' y values at x 8: 345 here, matching
			// roundedPanel7.
			this.roundedPanel2.Location = new System.Drawing.Point(8, 345);
			this.roundedPanel2.Name = "roundedPanel2";
			this.roundedPanel2.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel2.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel2.Radius = 10;
			this.roundedPanel2.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel2.TabIndex = 19;
			// Left_SAM_MD_Change_Reset_BTN
			this.Left_SAM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_SAM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Left_SAM_MD_Change_Reset_BTN.Name = "Left_SAM_MD_Change_Reset_BTN";
			this.Left_SAM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_SAM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Left_SAM_MD_Change_Reset_BTN.Text = "R";
			this.Left_SAM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Left_SAM_MD_Change_Reset_BTN_Click);
			// Left_SAM_MF_Change_Reset_BTN
			this.Left_SAM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_SAM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Left_SAM_MF_Change_Reset_BTN.Name = "Left_SAM_MF_Change_Reset_BTN";
			this.Left_SAM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_SAM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Left_SAM_MF_Change_Reset_BTN.Text = "R";
			this.Left_SAM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Left_SAM_MF_Change_Reset_BTN_Click);
			// Left_SAM_Active_CB
			this.Left_SAM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Left_SAM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Left_SAM_Active_CB.Name = "Left_SAM_Active_CB";
			this.Left_SAM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Left_SAM_Active_CB.TabIndex = 41;
			this.Left_SAM_Active_CB.Text = "Active";
			// Left_SAM_Active_CB has its own handler, separate from the right channel's, so each
			// channel's modules are switched independently.
			this.Left_SAM_Active_CB.CheckedChanged += new System.EventHandler(this.Left_SAM_Active_CB_CheckedChanged);
			// label19
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label19.Location = new System.Drawing.Point(2, 2);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(174, 16);
			this.label19.TabIndex = 39;
			this.label19.Text = "Secondary amplitude modulation";
			// label20
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.Location = new System.Drawing.Point(112, 63);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 16);
			this.label20.TabIndex = 36;
			this.label20.Text = "Change";
			// label21
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Location = new System.Drawing.Point(2, 63);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(96, 12);
			this.label21.TabIndex = 35;
			this.label21.Text = "Modulation depth";
			// Left_SAM_MF_Change_UD
			this.Left_SAM_MF_Change_UD.DecimalPlaces = 4;
			this.Left_SAM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					131072});
			this.Left_SAM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Left_SAM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			// Same -1000 to 1000 change range and 0.01 step as the right channel's secondary
			// module.
			this.Left_SAM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_SAM_MF_Change_UD.Name = "Left_SAM_MF_Change_UD";
			this.Left_SAM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_SAM_MF_Change_UD.TabIndex = 29;
			this.Left_SAM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Left_SAM_MF_Change_UD_ValueChanged);
			// label22
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Location = new System.Drawing.Point(115, 21);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(48, 16);
			this.label22.TabIndex = 34;
			this.label22.Text = "Change";
			// Left_SAM_MD_Change_UD
			this.Left_SAM_MD_Change_UD.DecimalPlaces = 4;
			this.Left_SAM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Left_SAM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Left_SAM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.Left_SAM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_SAM_MD_Change_UD.Name = "Left_SAM_MD_Change_UD";
			this.Left_SAM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_SAM_MD_Change_UD.TabIndex = 31;
			this.Left_SAM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Left_SAM_MD_Change_UD_ValueChanged);
			// Left_SAM_MD_UD
			this.Left_SAM_MD_UD.DecimalPlaces = 2;
			this.Left_SAM_MD_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 65536});
			this.Left_SAM_MD_UD.Location = new System.Drawing.Point(3, 79);
			// The left depth box also has only a -100 minimum set.
			this.Left_SAM_MD_UD.Minimum = new System.Decimal(new int[] {
																		   100,
																		   0,
																		   0,
																		   -2147483648});
			this.Left_SAM_MD_UD.Name = "Left_SAM_MD_UD";
			this.Left_SAM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_SAM_MD_UD.TabIndex = 30;
			this.Left_SAM_MD_UD.ValueChanged += new System.EventHandler(this.Left_SAM_MD_UD_ValueChanged);
			// Left_SAM_MF_UD
			this.Left_SAM_MF_UD.DecimalPlaces = 4;
			this.Left_SAM_MF_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
			this.Left_SAM_MF_UD.Location = new System.Drawing.Point(3, 37);
			// The left modulation frequency is capped at 6000 like the right one.
			this.Left_SAM_MF_UD.Maximum = new System.Decimal(new int[] {
																		   6000,
																		   0,
																		   0,
																		   0});
			this.Left_SAM_MF_UD.Name = "Left_SAM_MF_UD";
			this.Left_SAM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_SAM_MF_UD.TabIndex = 28;
			this.Left_SAM_MF_UD.ValueChanged += new System.EventHandler(this.Left_SAM_MF_UD_ValueChanged);
			// label23
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(2, 21);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(120, 16);
			this.label23.TabIndex = 27;
			this.label23.Text = "Modulation frequency";
			// Left_Secondary_Amplitude_Modulation_Display
			this.Left_Secondary_Amplitude_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Left_Secondary_Amplitude_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// The left displays share the same single context menu as the right displays, making
			// eight users of one menu.
			this.Left_Secondary_Amplitude_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Left_Secondary_Amplitude_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Left_Secondary_Amplitude_Modulation_Display.DrawColorGrid = true;
			this.Left_Secondary_Amplitude_Modulation_Display.DrawIndicator = true;
			this.Left_Secondary_Amplitude_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Left_Secondary_Amplitude_Modulation_Display.Indicator = ((double)(0));
			this.Left_Secondary_Amplitude_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Left_Secondary_Amplitude_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Left_Secondary_Amplitude_Modulation_Display.Name = "Left_Secondary_Amplitude_Modulation_Display";
			this.Left_Secondary_Amplitude_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Left_Secondary_Amplitude_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Left_Secondary_Amplitude_Modulation_Display.TabIndex = 8;
			this.Left_Secondary_Amplitude_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel1
			this.roundedPanel1.BackColor = System.Drawing.SystemColors.Control;
			// The left primary amplitude panel mirrors roundedPanel8.
			this.roundedPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Left_PAM_MD_Change_Reset_BTN,
																						this.Left_PAM_MF_Change_Reset_BTN,
																						this.Left_PAM_Active_CB,
																						this.label14,
																						this.label15,
																						this.label16,
																						this.Left_PAM_MF_Change_UD,
																						this.label17,
																						this.Left_PAM_MD_Change_UD,
																						this.Left_PAM_MD_UD,
																						this.Left_PAM_MF_UD,
																						this.label18,
																						this.Left_Primary_Amplitude_Modulation_Display});
			// At y 239 it matches the right primary panel's height on the page.
			this.roundedPanel1.Location = new System.Drawing.Point(8, 239);
			this.roundedPanel1.Name = "roundedPanel1";
			this.roundedPanel1.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel1.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel1.Radius = 10;
			this.roundedPanel1.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel1.TabIndex = 18;
			// Left_PAM_MD_Change_Reset_BTN
			this.Left_PAM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_PAM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Left_PAM_MD_Change_Reset_BTN.Name = "Left_PAM_MD_Change_Reset_BTN";
			this.Left_PAM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_PAM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Left_PAM_MD_Change_Reset_BTN.Text = "R";
			this.Left_PAM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Left_PAM_MD_Change_Reset_BTN_Click);
			// Left_PAM_MF_Change_Reset_BTN
			this.Left_PAM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_PAM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Left_PAM_MF_Change_Reset_BTN.Name = "Left_PAM_MF_Change_Reset_BTN";
			this.Left_PAM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_PAM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Left_PAM_MF_Change_Reset_BTN.Text = "R";
			this.Left_PAM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Left_PAM_MF_Change_Reset_BTN_Click);
			// Left_PAM_Active_CB
			this.Left_PAM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Left_PAM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Left_PAM_Active_CB.Name = "Left_PAM_Active_CB";
			this.Left_PAM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Left_PAM_Active_CB.TabIndex = 41;
			this.Left_PAM_Active_CB.Text = "Active";
			this.Left_PAM_Active_CB.CheckedChanged += new System.EventHandler(this.Left_PAM_Active_CB_CheckedChanged);
			// label14
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label14.Location = new System.Drawing.Point(2, 2);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(174, 16);
			this.label14.TabIndex = 39;
			this.label14.Text = "Primary amplitude modulation";
			// label15
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(112, 63);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(48, 16);
			this.label15.TabIndex = 36;
			this.label15.Text = "Change";
			// label16
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(2, 63);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(96, 12);
			this.label16.TabIndex = 35;
			this.label16.Text = "Modulation depth";
			// Left_PAM_MF_Change_UD
			this.Left_PAM_MF_Change_UD.DecimalPlaces = 4;
			this.Left_PAM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					131072});
			this.Left_PAM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Left_PAM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.Left_PAM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_PAM_MF_Change_UD.Name = "Left_PAM_MF_Change_UD";
			this.Left_PAM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_PAM_MF_Change_UD.TabIndex = 29;
			this.Left_PAM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Left_PAM_MF_Change_UD_ValueChanged);
			// label17
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(115, 21);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 16);
			this.label17.TabIndex = 34;
			this.label17.Text = "Change";
			// Left_PAM_MD_Change_UD
			this.Left_PAM_MD_Change_UD.DecimalPlaces = 4;
			this.Left_PAM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Left_PAM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Left_PAM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.Left_PAM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_PAM_MD_Change_UD.Name = "Left_PAM_MD_Change_UD";
			this.Left_PAM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_PAM_MD_Change_UD.TabIndex = 31;
			this.Left_PAM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Left_PAM_MD_Change_UD_ValueChanged);
			// Left_PAM_MD_UD
			this.Left_PAM_MD_UD.DecimalPlaces = 2;
			this.Left_PAM_MD_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 65536});
			this.Left_PAM_MD_UD.Location = new System.Drawing.Point(3, 79);
			this.Left_PAM_MD_UD.Minimum = new System.Decimal(new int[] {
																		   100,
																		   0,
																		   0,
																		   -2147483648});
			this.Left_PAM_MD_UD.Name = "Left_PAM_MD_UD";
			this.Left_PAM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_PAM_MD_UD.TabIndex = 30;
			this.Left_PAM_MD_UD.ValueChanged += new System.EventHandler(this.Left_PAM_MD_UD_ValueChanged);
			// Left_PAM_MF_UD
			this.Left_PAM_MF_UD.DecimalPlaces = 4;
			this.Left_PAM_MF_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
			this.Left_PAM_MF_UD.Location = new System.Drawing.Point(3, 37);
			this.Left_PAM_MF_UD.Maximum = new System.Decimal(new int[] {
																		   6000,
																		   0,
																		   0,
																		   0});
			this.Left_PAM_MF_UD.Name = "Left_PAM_MF_UD";
			this.Left_PAM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_PAM_MF_UD.TabIndex = 28;
			this.Left_PAM_MF_UD.ValueChanged += new System.EventHandler(this.Left_PAM_MF_UD_ValueChanged);
			// label18
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(2, 21);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(120, 16);
			this.label18.TabIndex = 27;
			this.label18.Text = "Modulation frequency";
			// Left_Primary_Amplitude_Modulation_Display
			this.Left_Primary_Amplitude_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Left_Primary_Amplitude_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Left_Primary_Amplitude_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Left_Primary_Amplitude_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Left_Primary_Amplitude_Modulation_Display.DrawColorGrid = true;
			this.Left_Primary_Amplitude_Modulation_Display.DrawIndicator = true;
			this.Left_Primary_Amplitude_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Left_Primary_Amplitude_Modulation_Display.Indicator = ((double)(0));
			this.Left_Primary_Amplitude_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Left_Primary_Amplitude_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Left_Primary_Amplitude_Modulation_Display.Name = "Left_Primary_Amplitude_Modulation_Display";
			this.Left_Primary_Amplitude_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Left_Primary_Amplitude_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Left_Primary_Amplitude_Modulation_Display.TabIndex = 8;
			this.Left_Primary_Amplitude_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel5
			this.roundedPanel5.BackColor = System.Drawing.SystemColors.Control;
			// The left base-frequency modulation panel mirrors roundedPanel9, including the wider
			// depth range.
			this.roundedPanel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Left_BFM_MD_Change_Reset_BTN,
																						this.Left_BFM_MF_Change_Reset_BTN,
																						this.Left_BFM_Active_CB,
																						this.label13,
																						this.label9,
																						this.label10,
																						this.Left_BFM_MF_Change_UD,
																						this.label11,
																						this.Left_BFM_MD_Change_UD,
																						this.Left_BFM_MD_UD,
																						this.Left_BFM_MF_UD,
																						this.label12,
																						this.Left_Base_Frequency_Modulation_Display});
			// At y 133 it is the top left module under the timing panel.
			this.roundedPanel5.Location = new System.Drawing.Point(8, 133);
			this.roundedPanel5.Name = "roundedPanel5";
			this.roundedPanel5.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel5.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel5.Radius = 10;
			this.roundedPanel5.Size = new System.Drawing.Size(368, 105);
			this.roundedPanel5.TabIndex = 17;
			// Left_BFM_MD_Change_Reset_BTN
			this.Left_BFM_MD_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_BFM_MD_Change_Reset_BTN.Location = new System.Drawing.Point(160, 59);
			this.Left_BFM_MD_Change_Reset_BTN.Name = "Left_BFM_MD_Change_Reset_BTN";
			this.Left_BFM_MD_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_BFM_MD_Change_Reset_BTN.TabIndex = 32;
			this.Left_BFM_MD_Change_Reset_BTN.Text = "R";
			this.Left_BFM_MD_Change_Reset_BTN.Click += new System.EventHandler(this.Left_BFM_MD_Change_Reset_BTN_Click);
			// Left_BFM_MF_Change_Reset_BTN
			this.Left_BFM_MF_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_BFM_MF_Change_Reset_BTN.Location = new System.Drawing.Point(161, 17);
			this.Left_BFM_MF_Change_Reset_BTN.Name = "Left_BFM_MF_Change_Reset_BTN";
			this.Left_BFM_MF_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_BFM_MF_Change_Reset_BTN.TabIndex = 33;
			this.Left_BFM_MF_Change_Reset_BTN.Text = "R";
			this.Left_BFM_MF_Change_Reset_BTN.Click += new System.EventHandler(this.Left_BFM_MF_Change_Reset_BTN_Click);
			// Left_BFM_Active_CB
			this.Left_BFM_Active_CB.BackColor = System.Drawing.Color.Transparent;
			this.Left_BFM_Active_CB.Location = new System.Drawing.Point(184, 3);
			this.Left_BFM_Active_CB.Name = "Left_BFM_Active_CB";
			this.Left_BFM_Active_CB.Size = new System.Drawing.Size(55, 16);
			this.Left_BFM_Active_CB.TabIndex = 40;
			this.Left_BFM_Active_CB.Text = "Active";
			this.Left_BFM_Active_CB.CheckedChanged += new System.EventHandler(this.Left_BFM_Active_CB_CheckedChanged);
			// label13
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label13.Location = new System.Drawing.Point(2, 2);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(174, 16);
			this.label13.TabIndex = 39;
			this.label13.Text = "Base Frequency Modulation";
			// label9
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(112, 63);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 16);
			this.label9.TabIndex = 36;
			this.label9.Text = "Change";
			// label10
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(2, 63);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 12);
			this.label10.TabIndex = 35;
			this.label10.Text = "Modulation depth";
			// Left_BFM_MF_Change_UD
			this.Left_BFM_MF_Change_UD.DecimalPlaces = 4;
			this.Left_BFM_MF_Change_UD.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					131072});
			this.Left_BFM_MF_Change_UD.Location = new System.Drawing.Point(112, 37);
			this.Left_BFM_MF_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.Left_BFM_MF_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_BFM_MF_Change_UD.Name = "Left_BFM_MF_Change_UD";
			this.Left_BFM_MF_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_BFM_MF_Change_UD.TabIndex = 29;
			this.Left_BFM_MF_Change_UD.ValueChanged += new System.EventHandler(this.Left_BFM_MF_Change_UD_ValueChanged);
			// label11
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(115, 21);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 16);
			this.label11.TabIndex = 34;
			this.label11.Text = "Change";
			// Left_BFM_MD_Change_UD
			this.Left_BFM_MD_Change_UD.DecimalPlaces = 4;
			this.Left_BFM_MD_Change_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 131072});
			this.Left_BFM_MD_Change_UD.Location = new System.Drawing.Point(112, 79);
			this.Left_BFM_MD_Change_UD.Maximum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.Left_BFM_MD_Change_UD.Minimum = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_BFM_MD_Change_UD.Name = "Left_BFM_MD_Change_UD";
			this.Left_BFM_MD_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_BFM_MD_Change_UD.TabIndex = 31;
			this.Left_BFM_MD_Change_UD.ValueChanged += new System.EventHandler(this.Left_BFM_MD_Change_UD_ValueChanged);
			// Left_BFM_MD_UD
			this.Left_BFM_MD_UD.DecimalPlaces = 2;
			this.Left_BFM_MD_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 65536});
			this.Left_BFM_MD_UD.Location = new System.Drawing.Point(3, 79);
			// As on the right, this depth box gets both bounds, -1000 to 1000, unlike the
			// amplitude modules' -100 minimum only.
			this.Left_BFM_MD_UD.Maximum = new System.Decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   0});
			this.Left_BFM_MD_UD.Minimum = new System.Decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   -2147483648});
			this.Left_BFM_MD_UD.Name = "Left_BFM_MD_UD";
			this.Left_BFM_MD_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_BFM_MD_UD.TabIndex = 30;
			this.Left_BFM_MD_UD.ValueChanged += new System.EventHandler(this.Left_BFM_MD_UD_ValueChanged);
			// Left_BFM_MF_UD
			this.Left_BFM_MF_UD.DecimalPlaces = 4;
			this.Left_BFM_MF_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
			this.Left_BFM_MF_UD.Location = new System.Drawing.Point(3, 37);
			this.Left_BFM_MF_UD.Maximum = new System.Decimal(new int[] {
																		   6000,
																		   0,
																		   0,
																		   0});
			this.Left_BFM_MF_UD.Name = "Left_BFM_MF_UD";
			this.Left_BFM_MF_UD.Size = new System.Drawing.Size(87, 20);
			this.Left_BFM_MF_UD.TabIndex = 28;
			this.Left_BFM_MF_UD.ValueChanged += new System.EventHandler(this.Left_BFM_MF_UD_ValueChanged);
			// label12
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(2, 21);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(120, 16);
			this.label12.TabIndex = 27;
			this.label12.Text = "Modulation frequency";
			// Left_Base_Frequency_Modulation_Display
			this.Left_Base_Frequency_Modulation_Display.BackColor = System.Drawing.Color.Transparent;
			this.Left_Base_Frequency_Modulation_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Left_Base_Frequency_Modulation_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Left_Base_Frequency_Modulation_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Left_Base_Frequency_Modulation_Display.DrawColorGrid = true;
			this.Left_Base_Frequency_Modulation_Display.DrawIndicator = true;
			this.Left_Base_Frequency_Modulation_Display.GridColor = System.Drawing.Color.DimGray;
			this.Left_Base_Frequency_Modulation_Display.Indicator = ((double)(0));
			this.Left_Base_Frequency_Modulation_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Left_Base_Frequency_Modulation_Display.Location = new System.Drawing.Point(184, 19);
			this.Left_Base_Frequency_Modulation_Display.Name = "Left_Base_Frequency_Modulation_Display";
			this.Left_Base_Frequency_Modulation_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Left_Base_Frequency_Modulation_Display.Size = new System.Drawing.Size(176, 80);
			this.Left_Base_Frequency_Modulation_Display.TabIndex = 8;
			this.Left_Base_Frequency_Modulation_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel4
			this.roundedPanel4.BackColor = System.Drawing.SystemColors.Control;
			// The left timing panel mirrors roundedPanel10: TOn, TOff and TAttention boxes with a
			// small base pattern display.
			this.roundedPanel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label8,
																						this.label7,
																						this.label6,
																						this.Left_TAtt_UD,
																						this.Left_TOff_UD,
																						this.Left_TOn_UD,
																						this.Left_Base_Pattern_Display});
			// At y 84 and 48 high it fills the space between the frequency panel, which ends at
			// 83, and the modules starting at 133.
			this.roundedPanel4.Location = new System.Drawing.Point(8, 84);
			this.roundedPanel4.Name = "roundedPanel4";
			this.roundedPanel4.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel4.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel4.Radius = 10;
			this.roundedPanel4.Size = new System.Drawing.Size(368, 48);
			this.roundedPanel4.TabIndex = 16;
			// label8
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(125, 5);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 29;
			this.label8.Text = "TAttention";
			// label7
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(66, 5);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 28;
			this.label7.Text = "TOff";
			// label6
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(8, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 27;
			this.label6.Text = "TOn";
			// Left_TAtt_UD
			this.Left_TAtt_UD.DecimalPlaces = 3;
			this.Left_TAtt_UD.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   65536});
			this.Left_TAtt_UD.Location = new System.Drawing.Point(125, 21);
			// As on the right, Maximum, Minimum and Value are all 0.1, so the left TAttention box
			// holds 0.100 and cannot be stepped.
			this.Left_TAtt_UD.Maximum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 65536});
			this.Left_TAtt_UD.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 65536});
			this.Left_TAtt_UD.Name = "Left_TAtt_UD";
			this.Left_TAtt_UD.Size = new System.Drawing.Size(56, 20);
			this.Left_TAtt_UD.TabIndex = 20;
			this.Left_TAtt_UD.Value = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.Left_TAtt_UD.ValueChanged += new System.EventHandler(this.Left_TAtt_UD_ValueChanged);
			// Left_TOff_UD
			this.Left_TOff_UD.DecimalPlaces = 3;
			this.Left_TOff_UD.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   65536});
			this.Left_TOff_UD.Location = new System.Drawing.Point(66, 21);
			// Left TOff, like the right one, gets no bounds or start value here.
			this.Left_TOff_UD.Name = "Left_TOff_UD";
			this.Left_TOff_UD.Size = new System.Drawing.Size(56, 20);
			this.Left_TOff_UD.TabIndex = 19;
			this.Left_TOff_UD.ValueChanged += new System.EventHandler(this.Left_TOff_UD_ValueChanged);
			// Left_TOn_UD
			this.Left_TOn_UD.DecimalPlaces = 3;
			this.Left_TOn_UD.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.Left_TOn_UD.Location = new System.Drawing.Point(8, 21);
			// Left TOn has a 0.1 minimum and starts at 0.1, so it cannot be zero.
			this.Left_TOn_UD.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		65536});
			this.Left_TOn_UD.Name = "Left_TOn_UD";
			this.Left_TOn_UD.Size = new System.Drawing.Size(56, 20);
			this.Left_TOn_UD.TabIndex = 18;
			this.Left_TOn_UD.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  65536});
			this.Left_TOn_UD.ValueChanged += new System.EventHandler(this.Left_TOn_UD_ValueChanged);
			// Left_Base_Pattern_Display
			this.Left_Base_Pattern_Display.BackColor = System.Drawing.Color.Transparent;
			this.Left_Base_Pattern_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Left_Base_Pattern_Display.ContextMenu = this.PatternDisplayContextMenu;
			this.Left_Base_Pattern_Display.Cursor = System.Windows.Forms.Cursors.Default;
			this.Left_Base_Pattern_Display.DrawColorGrid = true;
			// The left base pattern display also draws no indicator.
			this.Left_Base_Pattern_Display.DrawIndicator = false;
			this.Left_Base_Pattern_Display.GridColor = System.Drawing.Color.DimGray;
			this.Left_Base_Pattern_Display.Indicator = ((double)(0));
			this.Left_Base_Pattern_Display.IndicatorColor = System.Drawing.Color.SteelBlue;
			this.Left_Base_Pattern_Display.Location = new System.Drawing.Point(296, 8);
			this.Left_Base_Pattern_Display.Name = "Left_Base_Pattern_Display";
			this.Left_Base_Pattern_Display.PatternColor = System.Drawing.Color.DarkBlue;
			this.Left_Base_Pattern_Display.Size = new System.Drawing.Size(64, 32);
			this.Left_Base_Pattern_Display.TabIndex = 14;
			this.Left_Base_Pattern_Display.Click += new System.EventHandler(this.Pattern_Display_Click);
			// roundedPanel3
			this.roundedPanel3.BackColor = System.Drawing.SystemColors.Control;
			// The left frequency and volume panel mirrors roundedPanel11, with its two R buttons
			// listed in the opposite order in the child array, which affects only z-order.
			this.roundedPanel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Left_Volume_Change_Reset_BTN,
																						this.Left_Base_Frequency_Change_Reset_BTN,
																						this.label4,
																						this.label5,
																						this.Left_Base_Frequency_Change_UD,
																						this.label3,
																						this.Left_Volume_Change_UD,
																						this.Left_Volume_UD,
																						this.Left_Base_Frequency_UD,
																						this.label2});
			// At y 28 and 55 high it ends at 83, right under the 24-high caption panel at y 3.
			this.roundedPanel3.Location = new System.Drawing.Point(8, 28);
			this.roundedPanel3.Name = "roundedPanel3";
			this.roundedPanel3.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel3.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel3.Radius = 10;
			this.roundedPanel3.Size = new System.Drawing.Size(368, 55);
			this.roundedPanel3.TabIndex = 15;
			// Left_Volume_Change_Reset_BTN
			this.Left_Volume_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_Volume_Change_Reset_BTN.Location = new System.Drawing.Point(335, 4);
			this.Left_Volume_Change_Reset_BTN.Name = "Left_Volume_Change_Reset_BTN";
			this.Left_Volume_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_Volume_Change_Reset_BTN.TabIndex = 20;
			this.Left_Volume_Change_Reset_BTN.Text = "R";
			this.Left_Volume_Change_Reset_BTN.Click += new System.EventHandler(this.Left_Volume_Change_Reset_BTN_Click);
			// Left_Base_Frequency_Change_Reset_BTN
			this.Left_Base_Frequency_Change_Reset_BTN.BackColor = System.Drawing.Color.Transparent;
			this.Left_Base_Frequency_Change_Reset_BTN.Location = new System.Drawing.Point(151, 4);
			this.Left_Base_Frequency_Change_Reset_BTN.Name = "Left_Base_Frequency_Change_Reset_BTN";
			this.Left_Base_Frequency_Change_Reset_BTN.Size = new System.Drawing.Size(18, 19);
			this.Left_Base_Frequency_Change_Reset_BTN.TabIndex = 21;
			this.Left_Base_Frequency_Change_Reset_BTN.Text = "R";
			this.Left_Base_Frequency_Change_Reset_BTN.Click += new System.EventHandler(this.Left_Base_Frequency_Change_Reset_BTN_Click);
			// label4
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(288, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 26;
			this.label4.Text = "Change";
			// label5
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(204, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 12);
			this.label5.TabIndex = 25;
			this.label5.Text = "Volume";
			// Left_Base_Frequency_Change_UD
			this.Left_Base_Frequency_Change_UD.DecimalPlaces = 4;
			this.Left_Base_Frequency_Change_UD.Increment = new System.Decimal(new int[] {
																							 1,
																							 0,
																							 0,
																							 131072});
			this.Left_Base_Frequency_Change_UD.Location = new System.Drawing.Point(105, 24);
			this.Left_Base_Frequency_Change_UD.Maximum = new System.Decimal(new int[] {
																						  6000,
																						  0,
																						  0,
																						  0});
			// The left base-frequency change range is -6000 to 6000, the same as the right.
			this.Left_Base_Frequency_Change_UD.Minimum = new System.Decimal(new int[] {
																						  6000,
																						  0,
																						  0,
																						  -2147483648});
			this.Left_Base_Frequency_Change_UD.Name = "Left_Base_Frequency_Change_UD";
			this.Left_Base_Frequency_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_Base_Frequency_Change_UD.TabIndex = 17;
			this.Left_Base_Frequency_Change_UD.ValueChanged += new System.EventHandler(this.Left_Base_Frequency_Change_UD_ValueChanged);
			// label3
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(105, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 24;
			this.label3.Text = "Change";
			// Left_Volume_Change_UD
			this.Left_Volume_Change_UD.DecimalPlaces = 4;
			this.Left_Volume_Change_UD.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					131072});
			this.Left_Volume_Change_UD.Location = new System.Drawing.Point(288, 24);
			// The left volume change box likewise sets only a -100 minimum.
			this.Left_Volume_Change_UD.Minimum = new System.Decimal(new int[] {
																				  100,
																				  0,
																				  0,
																				  -2147483648});
			this.Left_Volume_Change_UD.Name = "Left_Volume_Change_UD";
			this.Left_Volume_Change_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_Volume_Change_UD.TabIndex = 19;
			this.Left_Volume_Change_UD.ValueChanged += new System.EventHandler(this.Left_Volume_Change_UD_ValueChanged);
			// Left_Volume_UD
			this.Left_Volume_UD.DecimalPlaces = 2;
			this.Left_Volume_UD.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 65536});
			this.Left_Volume_UD.Location = new System.Drawing.Point(204, 24);
			this.Left_Volume_UD.Name = "Left_Volume_UD";
			this.Left_Volume_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_Volume_UD.TabIndex = 18;
			// Left volume starts at 50, matching the right channel.
			this.Left_Volume_UD.Value = new System.Decimal(new int[] {
																		 50,
																		 0,
																		 0,
																		 0});
			this.Left_Volume_UD.ValueChanged += new System.EventHandler(this.Left_Volume_UD_ValueChanged);
			// Left_Base_Frequency_UD
			this.Left_Base_Frequency_UD.DecimalPlaces = 2;
			this.Left_Base_Frequency_UD.Increment = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 65536});
			this.Left_Base_Frequency_UD.Location = new System.Drawing.Point(20, 24);
			this.Left_Base_Frequency_UD.Maximum = new System.Decimal(new int[] {
																				   6000,
																				   0,
																				   0,
																				   0});
			this.Left_Base_Frequency_UD.Name = "Left_Base_Frequency_UD";
			this.Left_Base_Frequency_UD.Size = new System.Drawing.Size(64, 20);
			this.Left_Base_Frequency_UD.TabIndex = 16;
			// Left base frequency starts at 600 with a 6000 maximum, matching the right channel.
			this.Left_Base_Frequency_UD.Value = new System.Decimal(new int[] {
																				 600,
																				 0,
																				 0,
																				 0});
			this.Left_Base_Frequency_UD.ValueChanged += new System.EventHandler(this.Left_Base_Frequency_UD_ValueChanged);
			// label2
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(20, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "Base frequency";
			// roundedPanel0
			this.roundedPanel0.BackColor = System.Drawing.SystemColors.Control;
			// The caption panel holds only the Left channel label.
			this.roundedPanel0.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label1});
			this.roundedPanel0.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			// At y 3 the caption panel is the top of the left column; the right column's
			// roundedPanel12 uses the same y.
			this.roundedPanel0.Location = new System.Drawing.Point(8, 3);
			this.roundedPanel0.Name = "roundedPanel0";
			this.roundedPanel0.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel0.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel0.Radius = 10;
			this.roundedPanel0.Size = new System.Drawing.Size(368, 24);
			this.roundedPanel0.TabIndex = 14;
			// label1
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label1.Location = new System.Drawing.Point(15, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Left channel";
			// DebugTabPage
			this.DebugTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.DebugroundedPanel});
			// The Debug tab is the third page in the strip, after the two control pages.
			this.DebugTabPage.Location = new System.Drawing.Point(23, 4);
			this.DebugTabPage.Name = "DebugTabPage";
			this.DebugTabPage.Size = new System.Drawing.Size(755, 507);
			this.DebugTabPage.TabIndex = 4;
			this.DebugTabPage.Text = "Debug";
			// DebugroundedPanel
			this.DebugroundedPanel.BackColor = System.Drawing.SystemColors.Control;
			this.DebugroundedPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.button8,
																							this.DebugServerTextBox,
																							this.button6,
																							this.button5,
																							this.button3,
																							this.button4});
			// Docked to fill, the panel takes the whole page, so the location 0,0 and size 755 by
			// 507 simply repeat what docking produces.
			this.DebugroundedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DebugroundedPanel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.DebugroundedPanel.Location = new System.Drawing.Point(0, 0);
			this.DebugroundedPanel.Name = "DebugroundedPanel";
			this.DebugroundedPanel.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.DebugroundedPanel.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.DebugroundedPanel.Radius = 10;
			this.DebugroundedPanel.Size = new System.Drawing.Size(755, 507);
			this.DebugroundedPanel.TabIndex = 18;
			// button8
			this.button8.BackColor = System.Drawing.Color.Transparent;
			this.button8.Location = new System.Drawing.Point(16, 192);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(176, 24);
			this.button8.TabIndex = 54;
			this.button8.Text = "Set Server";
			// The Set Server button, button8, is wired to the handler named button7_Click; the two
			// names differ, so trace it by handler name. The text box beside it starts empty and
			// raises no event into the form, so any use of its text has to come from code reading
			// Text.
			this.button8.Click += new System.EventHandler(this.button7_Click);
			// DebugServerTextBox
			this.DebugServerTextBox.Location = new System.Drawing.Point(208, 192);
			this.DebugServerTextBox.Name = "DebugServerTextBox";
			this.DebugServerTextBox.Size = new System.Drawing.Size(224, 26);
			this.DebugServerTextBox.TabIndex = 53;
			this.DebugServerTextBox.Text = "";
			// button6
			this.button6.BackColor = System.Drawing.Color.Transparent;
			this.button6.Location = new System.Drawing.Point(16, 120);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(176, 24);
			this.button6.TabIndex = 51;
			this.button6.Text = "Track Packet Test.";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// button5
			this.button5.BackColor = System.Drawing.Color.Transparent;
			this.button5.Location = new System.Drawing.Point(16, 80);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(176, 24);
			this.button5.TabIndex = 50;
			this.button5.Text = "Stand Alone Mode";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// button3
			this.button3.BackColor = System.Drawing.Color.Transparent;
			this.button3.Location = new System.Drawing.Point(16, 48);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(176, 24);
			this.button3.TabIndex = 49;
			this.button3.Text = "Serving Mode";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// button4
			this.button4.BackColor = System.Drawing.Color.Transparent;
			this.button4.Location = new System.Drawing.Point(16, 16);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(176, 24);
			this.button4.TabIndex = 48;
			this.button4.Text = "User Mode";
			// User Mode, Serving Mode and Stand Alone Mode call separate handlers: button4_Click,
			// button3_Click and button5_Click. Nothing in the layout makes the three exclusive, so
			// any mutual exclusion lives in those handlers.
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// NetworkPage
			this.NetworkPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.Mainsplitter,
																					  this.panel2,
																					  this.panel1});
			// The Network page is split into a log on the left and a tree on the right, with a
			// splitter between them.
			this.NetworkPage.Location = new System.Drawing.Point(23, 4);
			this.NetworkPage.Name = "NetworkPage";
			this.NetworkPage.Size = new System.Drawing.Size(755, 507);
			this.NetworkPage.TabIndex = 1;
			this.NetworkPage.Text = "Network";
			// Mainsplitter
			this.Mainsplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.Mainsplitter.Location = new System.Drawing.Point(527, 0);
			this.Mainsplitter.Name = "Mainsplitter";
			this.Mainsplitter.Size = new System.Drawing.Size(4, 507);
			this.Mainsplitter.TabIndex = 2;
			this.Mainsplitter.TabStop = false;
			// panel2
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.NetworkLog});
			// panel2 fills whatever width the right-docked panel and splitter leave, so the log
			// grows or shrinks as the splitter moves.
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(531, 507);
			this.panel2.TabIndex = 1;
			// NetworkLog
			this.NetworkLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NetworkLog.Location = new System.Drawing.Point(0, 0);
			this.NetworkLog.Name = "NetworkLog";
			this.NetworkLog.Size = new System.Drawing.Size(531, 507);
			this.NetworkLog.TabIndex = 0;
			this.NetworkLog.Text = "";
			// panel1
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.ChatroomTreeView});
			// The tree panel is docked right at a fixed 224-pixel width until the splitter is
			// dragged.
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(531, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 507);
			this.panel1.TabIndex = 0;
			// ChatroomTreeView
			this.ChatroomTreeView.ContextMenu = this.TreeNodeContextMenu;
			this.ChatroomTreeView.Dock = System.Windows.Forms.DockStyle.Right;
			// The tree starts disabled, so its nodes cannot be selected or double-clicked until
			// other code enables it.
			this.ChatroomTreeView.Enabled = false;
			// ImageIndex 2 is used by any node without its own index: Node0 and Node2 show image
			// 2, Node1 shows image 1 and Node3 shows image 0, the same when selected.
			this.ChatroomTreeView.ImageIndex = 2;
			this.ChatroomTreeView.ImageList = this.imageList;
			this.ChatroomTreeView.Location = new System.Drawing.Point(0, 0);
			this.ChatroomTreeView.Name = "ChatroomTreeView";
			// The tree starts with Node0, holding Node1 and Node3, and a top-level Node2. Code
			// that rebuilds the tree must clear these, or they stay beside the new nodes.
			this.ChatroomTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																						 new System.Windows.Forms.TreeNode("Node0", new System.Windows.Forms.TreeNode[] {
																																											new System.Windows.Forms.TreeNode("Node1", 1, 1),
																																											new System.Windows.Forms.TreeNode("Node3", 0, 0)}),
																						 new System.Windows.Forms.TreeNode("Node2")});
			this.ChatroomTreeView.SelectedImageIndex = 2;
			this.ChatroomTreeView.Size = new System.Drawing.Size(224, 507);
			this.ChatroomTreeView.TabIndex = 0;
			// Double-click goes to ChatroomTreeView_DoubleClick, and only once the tree has been
			// enabled.
			this.ChatroomTreeView.DoubleClick += new System.EventHandler(this.ChatroomTreeView_DoubleClick);
			// TreeNodeContextMenu
			this.TreeNodeContextMenu.Popup += new System.EventHandler(this.TreeNodeContextMenu_Popup);
			// imageList
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			// The images come from the serialized image stream in the form resources, at 16 by 16.
			// Indices 0, 1 and 2 used by the tree must exist in that stream.
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources1.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// SessionScriptEditorPage
			this.SessionScriptEditorPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.roundedPanel16});
			// The script editor page holds one panel with one read-only text box.
			this.SessionScriptEditorPage.Location = new System.Drawing.Point(23, 4);
			this.SessionScriptEditorPage.Name = "SessionScriptEditorPage";
			this.SessionScriptEditorPage.Size = new System.Drawing.Size(755, 507);
			this.SessionScriptEditorPage.TabIndex = 2;
			this.SessionScriptEditorPage.Text = "Session Script Editor";
			// roundedPanel16
			this.roundedPanel16.BackColor = System.Drawing.SystemColors.Control;
			this.roundedPanel16.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.ScriptRichTextBox});
			this.roundedPanel16.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel16.Location = new System.Drawing.Point(8, 8);
			this.roundedPanel16.Name = "roundedPanel16";
			this.roundedPanel16.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel16.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel16.Radius = 10;
			this.roundedPanel16.Size = new System.Drawing.Size(744, 496);
			this.roundedPanel16.TabIndex = 18;
			// ScriptRichTextBox
			this.ScriptRichTextBox.Font = new System.Drawing.Font("Times New Roman", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.ScriptRichTextBox.Location = new System.Drawing.Point(16, 16);
			this.ScriptRichTextBox.Name = "ScriptRichTextBox";
			// ReadOnly blocks typing, so this box only displays its fixed text.
			this.ScriptRichTextBox.ReadOnly = true;
			this.ScriptRichTextBox.Size = new System.Drawing.Size(712, 464);
			this.ScriptRichTextBox.TabIndex = 3;
			this.ScriptRichTextBox.Text = "Not implemented yet";
			// RemoteControltabPage
			this.RemoteControltabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.roundedPanel17});
			// The Remote Control page is the sixth and last tab.
			this.RemoteControltabPage.Location = new System.Drawing.Point(23, 4);
			this.RemoteControltabPage.Name = "RemoteControltabPage";
			this.RemoteControltabPage.Size = new System.Drawing.Size(755, 507);
			this.RemoteControltabPage.TabIndex = 5;
			this.RemoteControltabPage.Text = "Remote Control";
			// roundedPanel17
			this.roundedPanel17.BackColor = System.Drawing.SystemColors.Control;
			this.roundedPanel17.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.MaxVollabel,
																						 this.RC_MAXVOL_KC,
																						 this.StartStopBTN3,
																						 this.ServStopBtn2,
																						 this.label51});
			// The panel is 747 by 499 at 5,5, so it ends at 752 by 504 inside the page.
			this.roundedPanel17.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.roundedPanel17.Location = new System.Drawing.Point(5, 5);
			this.roundedPanel17.Name = "roundedPanel17";
			this.roundedPanel17.PanelColor1 = System.Drawing.Color.DodgerBlue;
			this.roundedPanel17.PanelColor2 = System.Drawing.Color.SkyBlue;
			this.roundedPanel17.Radius = 10;
			this.roundedPanel17.Size = new System.Drawing.Size(747, 499);
			this.roundedPanel17.TabIndex = 19;
			// MaxVollabel
			this.MaxVollabel.BackColor = System.Drawing.Color.Transparent;
			this.MaxVollabel.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.MaxVollabel.Location = new System.Drawing.Point(144, 8);
			this.MaxVollabel.Name = "MaxVollabel";
			this.MaxVollabel.Size = new System.Drawing.Size(48, 20);
			this.MaxVollabel.TabIndex = 6;
			this.MaxVollabel.Text = "100%";
			// RC_MAXVOL_KC
			this.RC_MAXVOL_KC.BackColor = System.Drawing.Color.Transparent;
			this.RC_MAXVOL_KC.Color1 = System.Drawing.Color.DodgerBlue;
			this.RC_MAXVOL_KC.ImeMode = System.Windows.Forms.ImeMode.On;
			// The maximum-volume knob runs from 0 to 100 with a large step of 5 and, unlike the
			// Automatic Control knobs, it starts enabled.
			this.RC_MAXVOL_KC.LargeChange = 5;
			this.RC_MAXVOL_KC.Location = new System.Drawing.Point(8, 32);
			this.RC_MAXVOL_KC.Maximum = 100;
			this.RC_MAXVOL_KC.Minimum = 0;
			this.RC_MAXVOL_KC.Name = "RC_MAXVOL_KC";
			this.RC_MAXVOL_KC.ShowLargeScale = true;
			this.RC_MAXVOL_KC.ShowSmallScale = false;
			this.RC_MAXVOL_KC.Size = new System.Drawing.Size(176, 176);
			this.RC_MAXVOL_KC.SmallChange = 1;
			this.RC_MAXVOL_KC.TabIndex = 5;
			// The maximum-volume knob starts at 100, as the label next to it reads "100%".
			this.RC_MAXVOL_KC.Value = 100;
			// Its ValueChanged handler uses the same custom delegate as the other knobs. The 100%
			// label next to it is static text that only code can update.
			this.RC_MAXVOL_KC.ValueChanged += new SmartStim.Display_Controls.ValueChangedEventHandler(this.RC_MAXVOL_KC_ValueChanged);
			// StartStopBTN3
			this.StartStopBTN3.BackColor = System.Drawing.Color.Transparent;
			// This Start button repeats StartStopBTN2's 592 by 48 size at the bottom of the page,
			// with the stop button beside it at x 608.
			this.StartStopBTN3.Location = new System.Drawing.Point(8, 440);
			this.StartStopBTN3.Name = "StartStopBTN3";
			this.StartStopBTN3.Size = new System.Drawing.Size(592, 48);
			this.StartStopBTN3.TabIndex = 3;
			this.StartStopBTN3.Text = "Start";
			// StartStopBTN3 has its own handler, separate from the StopStartBTN shared by the
			// other two Start buttons.
			this.StartStopBTN3.Click += new System.EventHandler(this.StartStopBTN3_Click);
			// ServStopBtn2
			this.ServStopBtn2.BackColor = System.Drawing.Color.Transparent;
			this.ServStopBtn2.Enabled = false;
			this.ServStopBtn2.Location = new System.Drawing.Point(608, 440);
			this.ServStopBtn2.Name = "ServStopBtn2";
			this.ServStopBtn2.Size = new System.Drawing.Size(128, 48);
			this.ServStopBtn2.TabIndex = 4;
			this.ServStopBtn2.Text = "Stop Remote Control";
			// ServStopBtn2 starts disabled and is handled by ServStopBtn2_Click, not by
			// ServStopBtn_Click.
			this.ServStopBtn2.Click += new System.EventHandler(this.ServStopBtn2_Click);
			// label51
			this.label51.BackColor = System.Drawing.Color.Transparent;
			this.label51.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label51.Location = new System.Drawing.Point(8, 8);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(136, 20);
			this.label51.TabIndex = 1;
			this.label51.Text = "Maximum volume :";
			// IconcontextMenu
			this.IconcontextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.I_CM_Start,
																							this.menuItem27,
																							this.menuItem26,
																							this.menuItem4,
																							this.I_CM_Exit});
			// I_CM_Start
			this.I_CM_Start.Index = 0;
			// Start / Stop in the tray menu calls I_CM_Start_Click, a separate path from the three
			// Start buttons.
			this.I_CM_Start.Text = "&Start / Stop";
			this.I_CM_Start.Click += new System.EventHandler(this.I_CM_Start_Click);
			// menuItem27
			this.menuItem27.Index = 1;
			this.menuItem27.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem28,
																					   this.menuItem29});
			this.menuItem27.Text = "Tracks";
			// menuItem28
			this.menuItem28.Index = 0;
			this.menuItem28.Text = "Next";
			// menuItem29
			this.menuItem29.Index = 1;
			this.menuItem29.Text = "Prev";
			// menuItem26
			this.menuItem26.Enabled = false;
			// Because this header is disabled, its Connect and Disconnect items cannot be reached
			// from the tray menu, although they are enabled themselves.
			this.menuItem26.Index = 2;
			this.menuItem26.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem30,
																					   this.menuItem31});
			this.menuItem26.Text = "Network";
			// menuItem30
			this.menuItem30.Index = 0;
			this.menuItem30.Text = "Connect";
			// menuItem31
			this.menuItem31.Index = 1;
			this.menuItem31.Text = "Disconnect";
			// menuItem4
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// I_CM_Exit
			this.I_CM_Exit.Index = 4;
			this.I_CM_Exit.Text = "&Exit";
			// Exit from the tray menu calls I_CM_Exit_Click, not the File_Exit_Click used by the
			// menu bar's Exit.
			this.I_CM_Exit.Click += new System.EventHandler(this.I_CM_Exit_Click);
			// TrayIcon
			this.TrayIcon.ContextMenu = this.IconcontextMenu;
			// The tray icon gets an icon, a menu and a Click handler but is not made visible here.
			// A NotifyIcon stays hidden until its Visible property is set to true.
			this.TrayIcon.Icon = ((System.Drawing.Icon)(resources1.GetObject("TrayIcon.Icon")));
			// The empty Text gives the tray icon no tooltip.
			this.TrayIcon.Text = "";
			// A single click on the tray icon runs TrayIcon_Click; its context menu opens on
			// right-click independently of that handler.
			this.TrayIcon.Click += new System.EventHandler(this.TrayIcon_Click);
			// DisplayUpdateTimer
			this.DisplayUpdateTimer.Tick += new System.EventHandler(this.DisplayUpdateTimer_Tick);
			// imageList1
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// imageList1 receives no image stream, unlike imageList, so it stays empty unless code
			// adds images.
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// MainForm
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			// The client area is 790 by 543, exactly the tab control's reach of 5 + 782 plus
			// margin and the status bar's bottom edge at 521 + 22.
			this.ClientSize = new System.Drawing.Size(790, 543);
			// Only the tab control and the status bar are direct children of the form. The status
			// bar docks at the bottom, while the tab control is placed by coordinates above it.
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.MainTabControl,
																		  this.StatusBar});
			// A fixed 3D border stops the user from resizing the form, so the anchors set on the
			// tab control never come into play through dragging.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			// The window icon is a separate resource from the tray icon, $this.Icon against
			// TrayIcon.Icon, so the two can differ.
			this.Icon = ((System.Drawing.Icon)(resources1.GetObject("$this.Icon")));
			// With KeyPreview on, MainForm_KeyDown sees each key before the focused control does,
			// so keyboard shortcuts handled there work on any tab.
			this.KeyPreview = true;
			this.MaximizeBox = false;
			// Setting Menu attaches the menu bar built above; without it, MainMenu would exist but
			// never be shown.
			this.Menu = this.MainMenu;
			this.Name = "MainForm";
			// The form opens centred on the screen.
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Smartstim";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			// Closing uses a CancelEventHandler, so MainForm_Closing can set Cancel to keep the
			// form open, for example to minimize instead of closing.
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			// Load, KeyDown, Closing and MinimumSizeChanged are the four form-level events wired;
			// Load runs after this method, once the form is about to be shown.
			this.MinimumSizeChanged += new System.EventHandler(this.MainForm_MinimumSizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.StatusBarPanel1)).EndInit();
			// Layout is resumed in the same order it was suspended, with each panel's numeric
			// boxes ending initialization right after it. Passing false skips an immediate layout
			// pass per container and leaves layout to happen when the form is shown.
			this.MainTabControl.ResumeLayout(false);
			this.AutoControlTab.ResumeLayout(false);
			this.roundedPanel15.ResumeLayout(false);
			this.roundedPanel14.ResumeLayout(false);
			this.roundedPanel13.ResumeLayout(false);
			this.ManualControlPage.ResumeLayout(false);
			// EndInit on each numeric box follows all of its property settings. This is where a
			// box that held back checks during BeginInit applies its final Minimum, Maximum and
			// Value together.
			this.roundedPanel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_SAM_MF_UD)).EndInit();
			this.roundedPanel8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_PAM_MF_UD)).EndInit();
			this.roundedPanel9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_BFM_MF_UD)).EndInit();
			this.roundedPanel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Right_TAtt_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_TOff_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_TOn_UD)).EndInit();
			this.roundedPanel11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Right_Base_Frequency_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Volume_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Volume_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Right_Base_Frequency_UD)).EndInit();
			this.roundedPanel12.ResumeLayout(false);
			// The playlist strip resumes before its single numeric box, TrackTimeUD, ends
			// initialization, mirroring the suspend order at the top.
			this.roundedPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TrackTimeUD)).EndInit();
			this.roundedPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_SAM_MF_UD)).EndInit();
			this.roundedPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_PAM_MF_UD)).EndInit();
			this.roundedPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MF_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MD_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MD_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_BFM_MF_UD)).EndInit();
			this.roundedPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Left_TAtt_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_TOff_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_TOn_UD)).EndInit();
			this.roundedPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Left_Base_Frequency_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Volume_Change_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Volume_UD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Left_Base_Frequency_UD)).EndInit();
			// The last four containers, the Debug, Network, Script and Remote pages and their
			// panels, have no numeric boxes, so they only resume layout.
			this.roundedPanel0.ResumeLayout(false);
			this.DebugTabPage.ResumeLayout(false);
			this.DebugroundedPanel.ResumeLayout(false);
			this.NetworkPage.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.SessionScriptEditorPage.ResumeLayout(false);
			this.roundedPanel16.ResumeLayout(false);
			this.RemoteControltabPage.ResumeLayout(false);
			this.roundedPanel17.ResumeLayout(false);
			// The form resumes last, after every child container, so the whole tree is complete
			// before any layout pass can run.
			this.ResumeLayout(false);
		}
	}
}
