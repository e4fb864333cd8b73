/*
 * Tests the main window's playlist, session files, Phaser import, wave export and setup, and also
 * Session and Track on their own. SessionTests shows a fresh MainForm for each test and drives it
 * through its private handlers and fields by name with FormAccess. Dialogs are answered by
 * handlers registered with WhenShown before the click that opens them. ImportTests feeds text to
 * PhaserImporter through a memory stream. SessionRulesTests checks Session's track rules and a
 * Track round trip through a NetworkPacket.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SmartStim.Forms;
using SmartStim.Importers;
using SmartStim.Signal_Generator;
using Xunit;

namespace SmartStim.Tests
{
	[Collection("Forms")]
	public class SessionTests : IDisposable
	{
		MainForm F = new MainForm();
		ListBox PlayList;

		public SessionTests()
		{
			F.Show();
			// Pumps messages so the window finishes showing before its fields are read.
			FormAccess.Pump(100);
			PlayList = FormAccess.Field<ListBox>(F, "PlayListBox");
		}

		public void Dispose()
		{
			FormAccess.Call(F, "Exit");
			FormAccess.Pump(50);
		}

		/// <summary>
		/// Both are read on every use, because the window can replace its session or generator, as
		/// the setup test shows.
		/// </summary>
		Session CurrentSession { get { return FormAccess.Field<Session>(F, "m_Session"); } }
		SignalGenerator SigGen { get { return FormAccess.Field<SignalGenerator>(F, "SigGen"); } }

		string[] Names()
		{
			string[] N = new string[PlayList.Items.Count];
			for (int i = 0; i < N.Length; i++) N[i] = PlayList.Items[i].ToString();
			return N;
		}

		void Rename(string name)
		{
			// The query handler is set before the click, so the name is typed when the dialog
			// opens; the rename applies to the selected track.
			FormAccess.WhenShown<QueryForm>(q => { q.Input = name; q.DialogResult = DialogResult.OK; });
			FormAccess.Click(F, "SetTrackNameMenuItem_Click");
		}

		[Fact]
		public void PlaylistAddsRemovesMovesRenamesAndAdvances()
		{
			Rename("A");
			FormAccess.Click(F, "AddTrackBTN_Click");
			// The new track is appended and selected.
			Assert.Equal(1, PlayList.SelectedIndex);
			Rename("B");
			FormAccess.Click(F, "AddTrackBTN_Click");
			Rename("C");
			Assert.Equal(new[] { "A", "B", "C" }, Names());

			// Moving up swaps C with B, and the moved track stays selected at index 1.
			FormAccess.Click(F, "MoveUpTrackBTN_Click");
			Assert.Equal(new[] { "A", "C", "B" }, Names());
			Assert.Equal(1, PlayList.SelectedIndex);
			// The first move down puts C back at the end. The second, already at the end, changes
			// nothing, and C stays selected at 2.
			FormAccess.Click(F, "MoveDownTrackBTN_Click");
			FormAccess.Click(F, "MoveDownTrackBTN_Click");
			Assert.Equal(new[] { "A", "B", "C" }, Names());
			Assert.Equal(2, PlayList.SelectedIndex);

			// Update stores the generator in the selected track; selecting a track loads it.
			SigGen.GeneratorInfo[0].Base_Pattern.Frequency = 1234;
			FormAccess.Click(F, "UpdateTrackBTN_Click");
			PlayList.SelectedIndex = 0;
			Assert.Equal(600, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);
			PlayList.SelectedIndex = 2;
			Assert.Equal(1234, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);

			// Removing the last track selects the one before it.
			FormAccess.Click(F, "RemoveTrackBTN_Click");
			Assert.Equal(new[] { "A", "B" }, Names());
			Assert.Equal(1, PlayList.SelectedIndex);
			// Removing down to a single track leaves A, and the third remove changes nothing.
			FormAccess.Click(F, "RemoveTrackBTN_Click");
			FormAccess.Click(F, "RemoveTrackBTN_Click");
			Assert.Equal(new[] { "A" }, Names());

			// With "Playlist" checked, the next track starts when the track time is used up.
			FormAccess.Click(F, "AddTrackBTN_Click");
			PlayList.SelectedIndex = 0;
			FormAccess.Field<CheckBox>(F, "PlaylistEnablecheckBox").Checked = true;
			// With almost no track time left, UpdateTrackTime moves to the next track.
			SigGen.TrackTime = 0.05;
			FormAccess.Call(F, "UpdateTrackTime");
			Assert.Equal(1, PlayList.SelectedIndex);
			// A playlist of one track starts that track over, through the display timer.
			FormAccess.Click(F, "RemoveTrackBTN_Click");
			SigGen.TrackTime = 0.05;
			// With one track, the timer tick restarts it, resetting the generator's time to the
			// track's stored time.
			FormAccess.Click(F, "DisplayUpdateTimer_Tick");
			Assert.Equal(CurrentSession[0].TrackTime, SigGen.TrackTime);
		}

		/// <summary>An object as File -> Save Session writes it.</summary>
		static MemoryStream Saved(object o)
		{
			MemoryStream M = new MemoryStream();
			// The stream is deflated at best compression around BinaryFormatter output.
			var DOS = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(M,
				new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(ICSharpCode.SharpZipLib.Zip.Compression.Deflater.BEST_COMPRESSION));
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(DOS, o);
			// Finish writes the compressed tail but leaves M open, so it can be rewound and read.
			DOS.Finish();
			M.Position = 0;
			return M;
		}

		/// <summary>Not part of a session: it tells when a file makes one.</summary>
		[Serializable]
		public class Marker : System.Runtime.Serialization.ISerializable
		{
			public static bool Made;
			public Marker() { }
			/// <summary>
			/// Only the deserialization constructor sets Made, so Made stays false as long as
			/// loading refuses the type before building it.
			/// </summary>
			protected Marker(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { Made = true; }
			public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
		}

		[Fact]
		public void SavedSessionLoadsBackThroughTheSessionsList()
		{
			FormAccess.Click(F, "AddTrackBTN_Click");
			Rename("Second");
			// A unique name avoids clashes with real sessions in the Sessions folder next to the
			// executable.
			string name = "test-" + Guid.NewGuid().ToString("N");
			string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Sessions", name + ".SmrtStm");
			int WatcherThread = 0;
			// Records which thread the watcher's Created event runs on.
			FormAccess.Field<FileSystemWatcher>(F, "FSW").Created += (s, e) => WatcherThread = Environment.CurrentManagedThreadId;
			File.WriteAllBytes(file, Saved(CurrentSession).ToArray());
			try
			{
				// A new session leaves one track, so loading the saved file has a visible effect.
				FormAccess.Click(F, "Menu_File_NewSession_Click");
				Assert.Single(PlayList.Items);

				ListBox Sessions = FormAccess.Field<ListBox>(F, "SessionFileListBox");
				Assert.True(FormAccess.PumpUntil(() => Sessions.Items.Contains(name) && WatcherThread != 0, 3000));
				// The watcher's events reach the window on its own thread.
				Assert.Equal(Environment.CurrentManagedThreadId, WatcherThread);
				Sessions.SelectedItem = name;
				Assert.Equal(new[] { "New track", "Second" }, Names());

				// A file holding anything but a session is refused before it makes its objects.
				Assert.ThrowsAny<Exception>(() => FormAccess.Call(F, "LoadSessionFromStream", Saved(new Marker())));
				Assert.False(Marker.Made);
				Assert.Equal(new[] { "New track", "Second" }, Names());
			}
			finally { File.Delete(file); }
		}

		[Fact]
		public void ImportOfAnUnreadableFileLeavesTheSessionAsItWas()
		{
			string file = Path.Combine(Path.GetTempPath(), "bad-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, "not a track\n");
			Session Before = CurrentSession;
			// File -> Import -> Phaser File: the file is opened in the dialog, and the error is closed.
			FormAccess.WhenShown<Form>(d =>
			{
				// The editable combo box is the file-name field; typing the path and clicking Open
				// picks the file.
				d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				d.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			}, d => d.Text == "Open a phaser session");
			// The error message box is closed so that the click returns.
			FormAccess.WhenShown<Form>(m => m.Close(), m => m.GetType().Name == "MessageBoxForm");
			try { FormAccess.Click(F, "File_Import_Phaser_Menu_Click"); }
			finally { File.Delete(file); }
			// The same instance means the failed import did not replace the session.
			Assert.Same(Before, CurrentSession);
			Assert.NotEqual("Phaser Import", CurrentSession.Creator_Username);
		}

		[Fact]
		public void ExportWritesEachTrackForItsTimeAtItsFrequency()
		{
			Session S = new Session(2);
			// Session(2) starts with one track, and AddTrack makes a second. Both tracks last 0.5
			// s at full volume on both channels, at 200 Hz and 400 Hz.
			S.AddTrack(0, 1);
			for (int i = 0; i < 2; i++)
			{
				S[i].TrackTime = 0.5;
				S[i][0].BF = S[i][1].BF = 200 * (i + 1);
				S[i][0].Vol = S[i][1].Vol = 1;
			}
			string file = Path.GetTempFileName();
			try
			{
				SigGen.ExportWave(file, S);
				byte[] W = File.ReadAllBytes(file);
				Assert.Equal("RIFF", Encoding.ASCII.GetString(W, 0, 4));
				Assert.Equal("WAVE", Encoding.ASCII.GetString(W, 8, 4));
				Assert.Equal(2, BitConverter.ToInt16(W, 22));        // channels
				int Rate = BitConverter.ToInt32(W, 24);
				Assert.Equal(16, BitConverter.ToInt16(W, 34));       // bits
				// Bytes 40 to 43 of the 44-byte header hold the size of the data chunk.
				byte[] Data = new byte[BitConverter.ToInt32(W, 40)];
				Assert.Equal(Rate * 4, Data.Length);                  // 2 x 0.5 s of 4-byte frames
				Assert.Equal(44 + Data.Length, W.Length);
				// The last 0.3 s of each track, after the generator's glide from the track before.
				Array.Copy(W, 44, Data, 0, Data.Length);
				// Channel reads 16-bit samples from 4-byte frames; channel 0 is the left one.
				short[] Left = GeneratorTests.Channel(Data, new Microsoft.DirectX.DirectSound.WaveFormat { BitsPerSample = 16, BlockAlign = 4 }, 0);
				// Tail is 0.3 s of frames. At 200 Hz that holds 60 rising zero crossings and at
				// 400 Hz 120, each checked within plus or minus 2.
				int Tail = Rate * 3 / 10;
				Assert.InRange(GeneratorTests.RisingZeroCrossings(Left, Rate / 2 - Tail, Rate / 2), 58, 62);
				Assert.InRange(GeneratorTests.RisingZeroCrossings(Left, Rate - Tail, Rate), 118, 122);
			}
			finally { File.Delete(file); }
		}

		[Fact]
		public void SetupWithAnotherSampleRateRebuildsTheGenerator()
		{
			SignalGenerator Before = SigGen;
			Microsoft.Win32.RegistryKey Key = FormAccess.Field<Microsoft.Win32.RegistryKey>(F, "m_Key");
			// Kept so it can be restored afterwards, or deleted if there was no value.
			object Kept = Key.GetValue("SampleRate");
			FormAccess.WhenShown<ConfigurationForm>(c =>
			{
				// Setup is answered with 22050 and OK, and the window then builds a new
				// SignalGenerator at that rate.
				FormAccess.Field<ComboBox>(c, "SampleRateComboBox").SelectedItem = 22050;
				FormAccess.Field<Button>(c, "OKButton").PerformClick();
			});
			try
			{
				FormAccess.Click(F, "Menu_Options_Setup_Click");
				Assert.NotSame(Before, SigGen);
				Assert.Equal(22050, FormAccess.Field<WaveData>(SigGen, "m_WD").SamplesPerSecond);
			}
			finally { if (Kept == null) Key.DeleteValue("SampleRate", false); else Key.SetValue("SampleRate", Kept); }
		}
	}

	public class ImportTests
	{
		static Session Import(string text)
		{
			return new PhaserImporter(new MemoryStream(Encoding.ASCII.GetBytes(text))).Import("S", "me");
		}

		[Fact]
		public void TextSessionGivesItsTracks()
		{
			// Comment and blank lines are skipped. Fields are time, left and right frequency, left
			// and right volume in percent, and an optional name, so the right volume 40 becomes
			// 0.4.
			Session S = Import("# comment\n60, 600, 620, 50, 40, Warm up\n\n1.5,800,810,70,70\n");
			Assert.Equal(2, S.Tracks);
			Assert.Equal("Warm up", S[0].TrackName);
			Assert.Equal(60, S[0].TrackTime);
			Assert.Equal(620, S[0][1].BF);
			Assert.Equal(0.4, S[0][1].Vol, 6);
			Assert.Equal(1.5, S[1].TrackTime);
			Assert.Equal(800, S[1][0].BF);
			Assert.Equal("S", S.Session_Name);
		}

		/// <summary>
		/// Empty text, too few fields, a non-number and a frequency of 9000 each give null rather
		/// than a partial session.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("60, 600, 620, 50\n")]
		[InlineData("60, 600, abc, 50, 50\n")]
		[InlineData("60, 9000, 620, 50, 50\n")]
		public void UnreadableFileGivesNull(string text)
		{
			Assert.Null(Import(text));
		}
	}

	public class SessionRulesTests
	{
		[Fact]
		public void SessionKeepsOneTrackAndMovesStopAtTheEnds()
		{
			Session S = new Session(2);
			// Removing the only track still leaves one.
			S.RemoveTrack(0);
			Assert.Equal(1, S.Tracks);
			// The added track is separate from track 0: renaming it and changing its pattern leave
			// track 0 as it was.
			S.AddTrack(0, 1);
			S[1].TrackName = "copy";
			Assert.Equal("New track", S[0].TrackName);
			S[1][0].BF_Pattern[0] = 9;
			Assert.NotEqual(9, S[0][0].BF_Pattern[0]);
			// Moving the first track up or the last track down returns its index unchanged.
			Assert.Equal(0, S.MoveUp(0));
			Assert.Equal(1, S.MoveDown(1));
		}

		[Fact]
		public void TrackPacketReadsBackWhatWasWritten()
		{
			Track T = new Track(2);
			T.TrackName = "x";
			T.TrackTime = 3;
			T[1].BF = 700;
			T[1].SAM_Act = true;
			T[0].PAM_Pattern[5] = 0.25;
			Microsoft.DirectX.DirectPlay.NetworkPacket P = T.ToPacket(new Microsoft.DirectX.DirectPlay.NetworkPacket());
			// Rewound, since writing leaves the position at the end.
			P.Position = 0;
			Track R = new Track(2);
			R.FromPacket(P);
			Assert.Equal("x", R.TrackName);
			Assert.Equal(3, R.TrackTime);
			Assert.Equal(700, R[1].BF);
			Assert.True(R[1].SAM_Act);
			Assert.Equal(0.25, R[0].PAM_Pattern[5]);
		}
	}
}
