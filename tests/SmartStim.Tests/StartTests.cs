using System.Linq;
using System.Windows.Forms;
using SmartStim.Forms;
using Xunit;

namespace SmartStim.Tests
{
	[Collection("Forms")]
	public class StartTests
	{
		[Fact]
		public void MainWindowStartsWithOneTrackAndHidesToTrayOrCloses()
		{
			MainForm F = new MainForm();
			F.Show();
			FormAccess.Pump(200);
			Assert.StartsWith("SmartStim Version", F.Text);
			Assert.Single(FormAccess.Field<ListBox>(F, "PlayListBox").Items);
			Assert.Equal(4, FormAccess.Field<TabControl>(F, "MainTabControl").TabPages.Count);

			// Options -> "Minimize to tray" is checked: closing only hides the window.
			MenuItem Minimize = FormAccess.Field<MenuItem>(F, "Options_Minimize_Menu");
			if (!Minimize.Checked) { FormAccess.Call(F, "Options_Minimize_Menu_Click", Minimize, System.EventArgs.Empty); }
			F.Close();
			FormAccess.Pump(100);
			Assert.False(F.Visible);
			Assert.False(F.IsDisposed);

			// The tray icon brings it back; unchecked, closing ends it.
			FormAccess.Click(F, "TrayIcon_Click");
			Assert.True(F.Visible);
			FormAccess.Call(F, "Options_Minimize_Menu_Click", Minimize, System.EventArgs.Empty);
			F.Close();
			FormAccess.Pump(100);
			Assert.True(F.IsDisposed);
		}
	
		[Fact]
		public void DebugTabOpensWithCtrlAltShiftDAndSetsTheServerHost()
		{
			MainForm F = new MainForm();
			F.Show();
			TabControl Tabs = FormAccess.Field<TabControl>(F, "MainTabControl");
			FormAccess.Call(F, "MainForm_KeyDown", F, new KeyEventArgs(Keys.D | Keys.Control | Keys.Alt | Keys.Shift));
			Assert.Contains(FormAccess.Field<TabPage>(F, "DebugTabPage"), Tabs.TabPages.Cast<TabPage>());

			FormAccess.Field<TextBox>(F, "DebugServerTextBox").Text = "127.0.0.1";
			FormAccess.Click(F, "button7_Click");
			Assert.Equal("127.0.0.1", FormAccess.Field<SmartStim.Client.SmrtstmClnt>(F, "client").Server_Hostname);
			// The track packet round trip.
			FormAccess.Click(F, "button6_Click");
			FormAccess.Call(F, "Exit");
		}
	}
}
