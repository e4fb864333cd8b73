/*
 * Declares the fields of the main window: the menus, tabs, tray icon, status bar and the
 * Left_/Right_ parameter controls, plus non-control state for a file watcher, a client, a registry
 * key, a username and password, an exit flag and the current session. The part holds only
 * declarations, and because MainForm is partial these fields are shared by every part of the
 * class, so a name used here can't be declared again in another part. Fields with an explicit
 * initializer start at null or false, the same values C# would give them without one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using SmartStim.Signal_Generator;
using SmartStim.Client;

namespace SmartStim.Forms
{

	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// A FileSystemWatcher raises its events on thread-pool threads unless its
		/// SynchronizingObject is set, so any handler that touches the controls declared below has
		/// to marshal back to the UI thread first.
		/// </summary>
		private System.IO.FileSystemWatcher FSW;
		/// <summary>
		/// Declared without an initializer, so it is null until assigned, and any use before that
		/// throws a NullReferenceException.
		/// </summary>
		private SmartStimClient client;

		/// <summary>
		/// RegistryKey implements IDisposable, so a key held here keeps its handle open until it is
		/// closed or disposed; it starts null, so every read has to allow for no key.
		/// </summary>
		private Microsoft.Win32.RegistryKey m_Key = null;
		/// <summary>
		/// Username and password both start null, which stands for no value rather than an empty
		/// one.
		/// </summary>
		private string m_Username = null;
		private string m_Password = null;
	
		/// <summary>
		/// A StatusBar shows its panels, here StatusBarPanel1, only while its ShowPanels property
		/// is true; otherwise it shows its own Text.
		/// </summary>
		private System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.StatusBarPanel StatusBarPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// These MenuItem fields take effect only once they are added to the MenuItems of MainMenu,
		/// or of a parent item, and MainMenu is assigned to the form's Menu property.
		/// </summary>
		private System.Windows.Forms.MenuItem Menu_File;
		private System.Windows.Forms.MenuItem Menu_Options;
		private System.Windows.Forms.MenuItem Menu_Options_Setup;
		private System.Windows.Forms.MainMenu MainMenu;
		private SmartStim.Signal_Generator.SignalGenerator SigGen;
		private System.Windows.Forms.TabPage ManualControlPage;
		/// <summary>
		/// The NotifyIcon stays in the notification area while Visible is true, so it has to be
		/// hidden or disposed when the form goes away; IconcontextMenu and the I_CM_ items are the
		/// menu fields typed to go with it.
		/// </summary>
		private System.Windows.Forms.NotifyIcon TrayIcon;
		private System.Windows.Forms.ContextMenu IconcontextMenu;
		private System.Windows.Forms.MenuItem I_CM_Start;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem I_CM_Exit;
		/// <summary>
		/// Starts false, the same as the default for a bool field.
		/// </summary>
		private bool m_Exit = false;
		/// <summary>
		/// The only control field here declared internal rather than private, so other types in the
		/// same assembly can reach this tab page directly.
		/// </summary>
		internal System.Windows.Forms.TabPage NetworkPage;
		private System.Windows.Forms.TabPage SessionScriptEditorPage;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem Options_Minimize_Menu;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel3;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel5;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel2;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel6;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel7;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel8;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel9;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel10;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel11;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel12;
		private System.Windows.Forms.Label label46;
		/// <summary>
		/// The Left_ and Right_ control fields mirror each other: every Left_ field from here to
		/// the Right_BFM group has a Right_ field with the same suffix and type, so a control
		/// added, renamed or removed on one side needs the matching change on the other. For
		/// Volume, Base_Frequency, BFM, PAM and SAM each side has value up-downs, _Change_ up-downs
		/// and a _Change_Reset_BTN per value; BFM, PAM and SAM also have an _Active_CB check box.
		/// </summary>
		private System.Windows.Forms.Button Left_Volume_Change_Reset_BTN;
		private System.Windows.Forms.Button Left_Base_Frequency_Change_Reset_BTN;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_Base_Frequency_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_Volume_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_Volume_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_Base_Frequency_UD;
		private System.Windows.Forms.CheckBox Left_BFM_Active_CB;
		/// <summary>
		/// The TAtt, TOff and TOn up-downs have Right_ counterparts in Right_TAtt_UD, Right_TOff_UD
		/// and Right_TOn_UD.
		/// </summary>
		private SmartStim.Display_Controls.ValidNumericUpDown Left_TAtt_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_TOff_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_TOn_UD;
		private System.Windows.Forms.Button Left_BFM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Left_BFM_MF_Change_Reset_BTN;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_BFM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_BFM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_BFM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_BFM_MF_UD;
		/// <summary>
		/// Each side has four SoundPatternDisplay fields: a base pattern display and three
		/// modulation displays, named Base_Frequency, Primary_Amplitude and Secondary_Amplitude.
		/// </summary>
		private SmartStim.Display_Controls.SoundPatternDisplay Right_Secondary_Amplitude_Modulation_Display;
		private SmartStim.Display_Controls.SoundPatternDisplay Right_Primary_Amplitude_Modulation_Display;
		private SmartStim.Display_Controls.SoundPatternDisplay Right_Base_Frequency_Modulation_Display;
		private SmartStim.Display_Controls.SoundPatternDisplay Left_Secondary_Amplitude_Modulation_Display;
		private System.Windows.Forms.Button Left_PAM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Left_PAM_MF_Change_Reset_BTN;
		private System.Windows.Forms.CheckBox Left_PAM_Active_CB;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_PAM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_PAM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_PAM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_PAM_MF_UD;
		private SmartStim.Display_Controls.SoundPatternDisplay Left_Primary_Amplitude_Modulation_Display;
		private SmartStim.Display_Controls.SoundPatternDisplay Left_Base_Frequency_Modulation_Display;
		private System.Windows.Forms.Button Right_Base_Frequency_Change_Reset_BTN;
		private System.Windows.Forms.Button Right_Volume_Change_Reset_BTN;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_Base_Frequency_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_Volume_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_Volume_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_Base_Frequency_UD;
		private System.Windows.Forms.Button Left_SAM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Left_SAM_MF_Change_Reset_BTN;
		private System.Windows.Forms.CheckBox Left_SAM_Active_CB;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_SAM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_SAM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_SAM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Left_SAM_MF_UD;
		private SmartStim.Display_Controls.SoundPatternDisplay Left_Base_Pattern_Display;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_TAtt_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_TOff_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_TOn_UD;
		private SmartStim.Display_Controls.SoundPatternDisplay Right_Base_Pattern_Display;
		private System.Windows.Forms.Button Right_SAM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Right_SAM_MF_Change_Reset_BTN;
		private System.Windows.Forms.CheckBox Right_SAM_Active_CB;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_SAM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_SAM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_SAM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_SAM_MF_UD;
		private System.Windows.Forms.Button Right_PAM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Right_PAM_MF_Change_Reset_BTN;
		private System.Windows.Forms.CheckBox Right_PAM_Active_CB;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_PAM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_PAM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_PAM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_PAM_MF_UD;
		private System.Windows.Forms.Button Right_BFM_MD_Change_Reset_BTN;
		private System.Windows.Forms.Button Right_BFM_MF_Change_Reset_BTN;
		private System.Windows.Forms.CheckBox Right_BFM_Active_CB;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_BFM_MF_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_BFM_MD_Change_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_BFM_MD_UD;
		private SmartStim.Display_Controls.ValidNumericUpDown Right_BFM_MF_UD;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.Button RemoveTrackBTN;
		private System.Windows.Forms.Label label49;
		/// <summary>
		/// The menu items from SetSinemenuItem down to SetUniPolarmenuItem are typed and grouped to
		/// sit with this context menu; they hold Sine and Square, nine SetS items from SetS10 to
		/// SetS90 in steps of ten, and BiPolar and UniPolar.
		/// </summary>
		private System.Windows.Forms.ContextMenu PatternDisplayContextMenu;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem menuItem35;
		private System.Windows.Forms.MenuItem menuItem38;
		private System.Windows.Forms.MenuItem SetSinemenuItem;
		private System.Windows.Forms.MenuItem SetSquaremenuItem;
		private System.Windows.Forms.MenuItem SetS10menuItem;
		private System.Windows.Forms.MenuItem SetS20menuItem;
		private System.Windows.Forms.MenuItem SetS30menuItem;
		private System.Windows.Forms.MenuItem SetS40menuItem;
		private System.Windows.Forms.MenuItem SetS50menuItem;
		private System.Windows.Forms.MenuItem SetS60menuItem;
		private System.Windows.Forms.MenuItem SetS70menuItem;
		private System.Windows.Forms.MenuItem SetS80menuItem;
		private System.Windows.Forms.MenuItem SetS90menuItem;
		private System.Windows.Forms.MenuItem SetBiPolarmenuItem;
		private System.Windows.Forms.MenuItem SetUniPolarmenuItem;
		/// <summary>
		/// A Windows Forms Timer raises Tick on the UI thread through the message loop, so its
		/// handler can touch the controls directly, but a slow handler holds up input and painting
		/// for the whole window.
		/// </summary>
		private System.Windows.Forms.Timer DisplayUpdateTimer;
		/// <summary>
		/// Has the same type as the Left_ and Right_ pattern displays, so it can point at any one
		/// of them; it has no initializer and starts null.
		/// </summary>
		private SmartStim.Display_Controls.SoundPatternDisplay m_ClickedPatternDisplay;
		/// <summary>
		/// The playlist controls are PlayListBox, its PlaylistContextMenu, the Add, Remove, MoveUp,
		/// MoveDown and Update track buttons, TrackTimeUD and PlaylistEnablecheckBox.
		/// </summary>
		private System.Windows.Forms.ListBox PlayListBox;
		private System.Windows.Forms.ContextMenu PlaylistContextMenu;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.Button AddTrackBTN;
		private System.Windows.Forms.Button MoveDownTrackBTN;
		private System.Windows.Forms.Button MoveUpTrackBTN;
		private System.Windows.Forms.Button UpdateTrackBTN;
		/// <summary>
		/// The session commands on the File menu, new, open and save, go with m_Session at the end
		/// of the class, which starts null.
		/// </summary>
		private System.Windows.Forms.MenuItem Menu_File_NewSession;
		private System.Windows.Forms.MenuItem Menu_File_OpenSession;
		private System.Windows.Forms.MenuItem Menu_File_SaveSession;
		private SmartStim.Display_Controls.ValidNumericUpDown TrackTimeUD;
		private System.Windows.Forms.CheckBox PlaylistEnablecheckBox;
		private System.Windows.Forms.MenuItem SetTrackNameMenuItem;
		private System.Windows.Forms.MenuItem File_Export_Wavefile_Menu;
		private System.Windows.Forms.MenuItem File_Import_Phaser_Menu;
		/// <summary>
		/// Connect, disconnect, register and login items for the network menu, next to the client
		/// field typed SmartStimClient.
		/// </summary>
		private System.Windows.Forms.MenuItem Network_Connect_Menu;
		private System.Windows.Forms.MenuItem Network_Disconnect_Menu;
		private System.Windows.Forms.MenuItem Network_Register_Menu;
		private System.Windows.Forms.MenuItem Network_Login_Menu;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// A Splitter resizes the control docked just before it in the z-order, so the order in
		/// which panel1, the splitter and panel2 are added to their parent decides which panel it
		/// resizes.
		/// </summary>
		private System.Windows.Forms.Splitter Mainsplitter;
		/// <summary>
		/// A TreeView takes node icons from an ImageList by index, so an image index on a node
		/// points into whichever of imageList or imageList1 is attached to it, and reordering that
		/// list's images changes the icons shown.
		/// </summary>
		private System.Windows.Forms.TreeView ChatroomTreeView;
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Like every control here, this RichTextBox can only be updated from the UI thread, which
		/// matters when the network client writes to it.
		/// </summary>
		private System.Windows.Forms.RichTextBox NetworkLog;
		private System.Windows.Forms.ContextMenu TreeNodeContextMenu;
		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage AutoControlTab;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel13;
		private System.Windows.Forms.Label label47;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel14;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel15;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Button LoadSessionBTN;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox SessionFileListBox;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel0;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.TabPage DebugTabPage;
		private SmartStim.Display_Controls.RoundedPanel DebugroundedPanel;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel16;
		private System.Windows.Forms.RichTextBox ScriptRichTextBox;
		private SmartStim.Display_Controls.RoundedPanel roundedPanel17;
		private System.Windows.Forms.TabPage RemoteControltabPage;
		private System.Windows.Forms.MenuItem Menu_Network;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button8;
		/// <summary>
		/// The text box and the two buttons above it sit on the debug tab with DebugroundedPanel.
		/// </summary>
		private System.Windows.Forms.TextBox DebugServerTextBox;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		/// <summary>
		/// The knobs come in R/L pairs, RS/LS, RWL/LWL and RF/LF, plus one more, RC_MAXVOL_KC,
		/// labelled by MaxVollabel.
		/// </summary>
		private SmartStim.Display_Controls.KnobControl RS_knobControl;
		private SmartStim.Display_Controls.KnobControl RWL_knobControl;
		private SmartStim.Display_Controls.KnobControl RF_knobControl;
		private SmartStim.Display_Controls.KnobControl LS_knobControl;
		private SmartStim.Display_Controls.KnobControl LWL_knobControl;
		private SmartStim.Display_Controls.KnobControl LF_knobControl;
		private SmartStim.Display_Controls.KnobControl RC_MAXVOL_KC;
		private System.Windows.Forms.Label MaxVollabel;
		private System.Windows.Forms.CheckBox TenslikecheckBox;
		/// <summary>
		/// Three StartStop buttons and two ServStop buttons are declared here; each is a separate
		/// field, so each needs its own handler or a shared one wired to it.
		/// </summary>
		private System.Windows.Forms.Button ServStopBtn1;
		private System.Windows.Forms.Button StartStopBTN3;
		private System.Windows.Forms.Button ServStopBtn2;
		private System.Windows.Forms.Button StartStopBTN2;
		private System.Windows.Forms.Button StartStopBTN1;
		/// <summary>
		/// Starts null, so code that reads the current session has to allow for none being loaded
		/// yet.
		/// </summary>
		private SmartStim.Signal_Generator.Session m_Session = null;
	}
}
