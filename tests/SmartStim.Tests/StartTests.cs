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
			Assert.Equal(1, FormAccess.Field<ListBox>(F, "PlayListBox").Items.Count);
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
	}
}
