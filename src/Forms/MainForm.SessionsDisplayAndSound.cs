/*
 * Links the main window's controls to the signal generator (SigGen) and the current session
 * (m_Session). The Sessions folder next to the executable fills the session list, and a
 * FileSystemWatcher keeps that list current. Picking a file inflates and deserializes a Session,
 * rebuilds the playlist and selects the first track, which loads that track into SigGen and
 * refreshes every display. A timer tick pushes indicator values to the displays, counts the track
 * time down, moves to the next track and copies the generator's values back into the controls.
 * Control handlers write each edit into GeneratorInfo[channel], where 0 is left and 1 is right,
 * and forward it to StimConnectionServer when one exists.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SmartStim.Client;
using SmartStim.Signal_Generator;
using SmartStim.Display_Controls;


namespace SmartStim.Forms
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// MoveDown returns an index, and UpdatePlaylist selects that index after it rebuilds the
		/// list.
		/// </summary>
		private void MoveDownTrackBTN_Click(object sender, System.EventArgs e)
		{
			UpdatePlaylist(m_Session.MoveDown(PlayListBox.SelectedIndex));
		}

        /// <summary>
        /// A new generator is built only when the dialog returns OK. The stream is stopped before
        /// the old generator is disposed, and the new one is created from the dialog's channel
        /// count, bit depth and sample rate.
        /// </summary>
        private void Menu_Options_Setup_Click(object sender, System.EventArgs e)
        {

            if (Setupform.ShowDialog() == DialogResult.OK)
            {
                StatusBarPanel1.Text = "Setup Changed.";
                StopSoundStream();
                SigGen.Dispose(true);
                WaveData wd =new WaveData();
                wd.Channels = Setupform.Channels;
                wd.BitsPerSample=(short)Setupform.BitPerSample;
                wd.SamplesPerSecond = (int)Setupform.SampleRate;
                // This buffer length is fixed here and does not come from the dialog.
                wd.BufferLengthInTenthOfaSeconds = 2;
                if (Guid.Empty == Setupform.DeviceInformation.info.DriverGuid)
                    SigGen = new SignalGenerator(wd, System.Guid.Empty, this);
                else
                    SigGen = new SignalGenerator(wd, Setupform.DeviceInformation.info.DriverGuid, this);
                SetGeneratorInfo();
                // Selecting track 0 raises PlayListBox_SelectedIndexChanged, which loads that
                // track into the newly created generator and refreshes the displays.
                UpdatePlaylist(0);
                return;
            }
            else
            {
                StatusBarPanel1.Text = "Setup Canceled.";
            }
        }

        /// <summary>
        /// Restores the window after it has been hidden by closing or minimizing to the tray.
        /// </summary>
        private void TrayIcon_Click(object sender, System.EventArgs e)
		{
			Show();
			BringToFront();
			Focus();
		}
		private void File_Exit_Click(object sender, System.EventArgs e)
		{
			Exit();
		}
		private void I_CM_Exit_Click(object sender, System.EventArgs e)
		{		
			Exit();
		}
#region Handle Automatic Updating
		/// <summary>
		/// Toggles the menu check. m_Exit is its inverse, so while the item is checked, closing the
		/// window only hides it (see MainForm_Closing), and while it is unchecked, closing ends the
		/// program.
		/// </summary>
		private void Options_Minimize_Menu_Click(object sender, System.EventArgs e)
		{    
			((MenuItem)sender).Checked = !((MenuItem)sender).Checked;
			m_Exit = !((MenuItem)sender).Checked;
		}
		/// <summary>
		/// Each Changed, Created or Deleted event rebuilds the whole list instead of patching one
		/// entry.
		/// </summary>
		private void SessionFileChanged(object sender, System.IO.FileSystemEventArgs e)
		{
			UpdateSessionFileListBox();
		}
		/// <summary>
		/// Renamed events carry RenamedEventArgs and need their own handler signature, but they do
		/// the same full rebuild.
		/// </summary>
		private void SessionFileRenamed(object sender, System.IO.RenamedEventArgs e)
		{
			UpdateSessionFileListBox();
		}
		/// <summary>
		/// The window is hidden in both cases. The close is cancelled unless m_Exit is true, so the
		/// program keeps running with the window hidden.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Hide();
			if(m_Exit == false)
			{
				e.Cancel = true;
			}
        }
		/// <summary>
		/// m_Exit must be set before Close, because MainForm_Closing reads it to decide whether to
		/// cancel.
		/// </summary>
		private void Exit()
		{
			m_Exit = true;
			this.Close();
		}
		/// <summary>
		/// Casts sender to MenuItem, so this handler expects to be wired to a menu item. It hides
		/// the form when that item is checked.
		/// </summary>
		private void MainForm_MinimumSizeChanged(object sender, System.EventArgs e)
		{
			MenuItem temp= (MenuItem)sender;
			if(temp.Checked == true)
			{
				Hide();
			}
		}
		/// <summary>
		/// Fills the session list from the Sessions folder next to the executable, showing names
		/// without the extension, so "Calm.SmrtStm" appears as "Calm". Directory.GetFiles throws if
		/// the folder does not exist.
		/// </summary>
		private void UpdateSessionFileListBox()
		{
			SessionFileListBox.Items.Clear();
			string[] SesFileNames = System.IO.Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath)+ @"\Sessions", "*" + @".SmrtStm");
			for (int i = 0; i < SesFileNames.Length; i++)
			{
				SessionFileListBox.Items.Add(Path.GetFileNameWithoutExtension(SesFileNames[i]));
			}
		}
		#endregion Handle Automatic Updating
		#region Update Displayed Data / Time
		/// <summary>
		/// Rebuilds the playlist from m_Session's tracks and then selects ItemIndex. When the
		/// selection changes, SelectedIndexChanged loads that track into SigGen.
		/// </summary>
		public void UpdatePlaylist(int ItemIndex)
		{
			PlayListBox.Items.Clear();
			for (int i = 0 ; i < m_Session.Tracks; i++)
			{
				PlayListBox.Items.Add(m_Session[i]);
			}
			PlayListBox.SelectedIndex = ItemIndex;
		}
		/// <summary>
		/// Called on every display timer tick. It subtracts 0.1 per call, so a TrackTime of 2.0
		/// runs out after about twenty calls. It does nothing while the playlist checkbox is off.
		/// </summary>
		private void UpdateTrackTime()
		{   
			if (PlaylistEnablecheckBox.Checked == true)
			{
				SigGen.TrackTime -= 0.1;
				if (SigGen.TrackTime <= 0)
				{
					// At the last track the playlist wraps to the first one.
					if(PlayListBox.SelectedIndex == PlayListBox.Items.Count - 1)
					{
						// With a single track, the last index is also 0. Assigning 0 to an index
						// that is already 0 raises no SelectedIndexChanged, so the handler is
						// called directly to reload the track and reset its time.
						if (PlayListBox.SelectedIndex == 0)
							PlayListBox_SelectedIndexChanged(PlayListBox, EventArgs.Empty);
						PlayListBox.SelectedIndex = 0;
					}
					else
					{
						// Changing the index raises SelectedIndexChanged, which loads the next
						// track and its TrackTime.
						PlayListBox.SelectedIndex++;
					}
				}
			}
		}
		/// <summary>
		/// Copies every value, and each per-value "_Change" amount, from both generator channels
		/// into the up/down controls. Assigning Value raises ValueChanged when the value differs,
		/// which runs the handlers below and forwards the change.
		/// </summary>
		private void UpdateChanges()
		{
			Left_Base_Frequency_UD.Value = (decimal)SigGen.GeneratorInfo[0].Base_Pattern.Frequency;
			Left_Base_Frequency_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Base_Pattern.Frequency_Change;
			// Volumes are stored as fractions and shown as percentages, so 0.25 appears as 25. The
			// volume handlers divide by 100 again.
			Left_Volume_UD.Value = 100 * (decimal)SigGen.GeneratorInfo[0].Volume;
			Left_Volume_Change_UD.Value = 100 * (decimal)SigGen.GeneratorInfo[0].Volume_Change;
			
			Left_BFM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency;
			Left_BFM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency_Change;
			Left_BFM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Depth;
			Left_BFM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Depth_Change;
			
			Left_PAM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[0].Primary_Amplitude.Frequency;
			Left_PAM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Primary_Amplitude.Frequency_Change;
			Left_PAM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[0].Primary_Amplitude.Depth;
			Left_PAM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Primary_Amplitude.Depth_Change;

			Left_SAM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[0].Secondary_Amplitude.Frequency;
			Left_SAM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Secondary_Amplitude.Frequency_Change;
			Left_SAM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[0].Secondary_Amplitude.Depth;
			Left_SAM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[0].Secondary_Amplitude.Depth_Change;

			//right channel
			Right_Base_Frequency_UD.Value = (decimal)SigGen.GeneratorInfo[1].Base_Pattern.Frequency;
			Right_Base_Frequency_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Base_Pattern.Frequency_Change;
			Right_Volume_UD.Value = 100 * (decimal)SigGen.GeneratorInfo[1].Volume;
			Right_Volume_Change_UD.Value = 100 * (decimal)SigGen.GeneratorInfo[1].Volume_Change;
			
			Right_BFM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency;
			Right_BFM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency_Change;
			Right_BFM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Depth;
			Right_BFM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Depth_Change;
			
			Right_PAM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[1].Primary_Amplitude.Frequency;
			Right_PAM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Primary_Amplitude.Frequency_Change;
			Right_PAM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[1].Primary_Amplitude.Depth;
			Right_PAM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Primary_Amplitude.Depth_Change;

			Right_SAM_MF_UD.Value = (decimal)SigGen.GeneratorInfo[1].Secondary_Amplitude.Frequency;
			Right_SAM_MF_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Secondary_Amplitude.Frequency_Change;
			Right_SAM_MD_UD.Value = (decimal)SigGen.GeneratorInfo[1].Secondary_Amplitude.Depth;
			Right_SAM_MD_Change_UD.Value = (decimal)SigGen.GeneratorInfo[1].Secondary_Amplitude.Depth_Change;

			// Shows the time left on the current track. The timer calls this every tick, so the
			// display follows the countdown in UpdateTrackTime.
			TrackTimeUD.Value = (decimal)SigGen.TrackTime;
		}
		/// <summary>
		/// Runs after a track is loaded. It hands each pattern display its pattern object and
		/// redraws it, sets the timing bounds and checkboxes, and then fills the numeric values
		/// through UpdateChanges.
		/// </summary>
		private void UpdateAll()
		{
            //left
            Left_Base_Pattern_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[0].Base_Pattern;
            Left_Base_Frequency_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[0].Frequency_Modulation;
            Left_Primary_Amplitude_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[0].Primary_Amplitude;
            Left_Secondary_Amplitude_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[0].Secondary_Amplitude;

            Left_Base_Pattern_Display.Refresh();
            Left_Base_Frequency_Modulation_Display.Refresh();
            Left_Primary_Amplitude_Modulation_Display.Refresh();
            Left_Secondary_Amplitude_Modulation_Display.Refresh();
			
			// The bounds are set before the values and tie TAtt to TOn: attack may not exceed on
			// time, and on time may not drop below attack. For example, with TOn 4 and TAtt 1,
			// TAtt may range up to 4 and TOn may not go below 1.
			Left_TAtt_UD.Maximum = (decimal)SigGen.GeneratorInfo[0].TState.TOn;
			Left_TOn_UD.Minimum = (decimal)SigGen.GeneratorInfo[0].TState.TAtt;
			
			Left_TOn_UD.Value = (decimal)SigGen.GeneratorInfo[0].TState.TOn;
			Left_TOff_UD.Value = (decimal)SigGen.GeneratorInfo[0].TState.TOff;
			Left_TAtt_UD.Value = (decimal)SigGen.GeneratorInfo[0].TState.TAtt;

			Left_BFM_Active_CB.Checked = SigGen.GeneratorInfo[0].Frequency_Modulation_Active;
			Left_PAM_Active_CB.Checked = SigGen.GeneratorInfo[0].Primary_Amplitude_Active;
			Left_SAM_Active_CB.Checked = SigGen.GeneratorInfo[0].Secondary_Amplitude_Active;
			// The frequency-modulation depth range is symmetric around zero. The base-frequency
			// handler sets Max_Depth to the base frequency, so a base of 10 allows a depth from
			// -10 to 10.
			Left_BFM_MD_UD.Minimum = -(decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth;
			Left_BFM_MD_UD.Maximum = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth;

            //Right
            Right_Base_Pattern_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[1].Base_Pattern;
            Right_Base_Frequency_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[1].Frequency_Modulation;
            Right_Primary_Amplitude_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[1].Primary_Amplitude;
            Right_Secondary_Amplitude_Modulation_Display.DisplayedSoundPattern = SigGen.GeneratorInfo[1].Secondary_Amplitude;

            Right_Base_Pattern_Display.Refresh();
            Right_Base_Frequency_Modulation_Display.Refresh();
            Right_Primary_Amplitude_Modulation_Display.Refresh();
            Right_Secondary_Amplitude_Modulation_Display.Refresh();
			
			Right_TAtt_UD.Maximum = (decimal)SigGen.GeneratorInfo[1].TState.TOn;
			Right_TOn_UD.Minimum = (decimal)SigGen.GeneratorInfo[1].TState.TAtt;
			
			Right_TOn_UD.Value = (decimal)SigGen.GeneratorInfo[1].TState.TOn;
			Right_TOff_UD.Value = (decimal)SigGen.GeneratorInfo[1].TState.TOff;
			Right_TAtt_UD.Value = (decimal)SigGen.GeneratorInfo[1].TState.TAtt;

			Right_BFM_Active_CB.Checked = SigGen.GeneratorInfo[1].Frequency_Modulation_Active;
			Right_PAM_Active_CB.Checked = SigGen.GeneratorInfo[1].Primary_Amplitude_Active;
			Right_SAM_Active_CB.Checked = SigGen.GeneratorInfo[1].Secondary_Amplitude_Active;
			Right_BFM_MD_UD.Minimum = -(decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth;
			Right_BFM_MD_UD.Maximum = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth;
			// Values are filled last, so they land inside the bounds set above.
			UpdateChanges();
		}
		/// <summary>
		/// Indicators go only to the three modulation displays, not to the base pattern displays.
		/// After that, the track time counts down, which may switch tracks, and the controls are
		/// refreshed from SigGen.
		/// </summary>
		private void DisplayUpdateTimer_Tick(object sender, System.EventArgs e)
		{

            //left
            Left_Base_Frequency_Modulation_Display.Indicator = SigGen.IndicatorsInfo[0].Frequency_Modulation_Indicator;
            Left_Primary_Amplitude_Modulation_Display.Indicator = SigGen.IndicatorsInfo[0].Primary_Amplitude_Indicator;
            Left_Secondary_Amplitude_Modulation_Display.Indicator = SigGen.IndicatorsInfo[0].Secondary_Amplitude_Indicator;
            //right
            Right_Base_Frequency_Modulation_Display.Indicator = SigGen.IndicatorsInfo[1].Frequency_Modulation_Indicator;
            Right_Primary_Amplitude_Modulation_Display.Indicator = SigGen.IndicatorsInfo[1].Primary_Amplitude_Indicator;
            Right_Secondary_Amplitude_Modulation_Display.Indicator = SigGen.IndicatorsInfo[1].Secondary_Amplitude_Indicator;
			UpdateTrackTime();
            
			UpdateChanges();
		}
		/// <summary>
		/// Shows the product version, followed by the session name when the name is not empty.
		/// </summary>
		private void UpdateTitle()
		{
			this.Text = "SmartStim Version : " + Application.ProductVersion+ " Beta.";
			if(m_Session.Session_Name != "")
			{
				this.Text += " - " + m_Session.Session_Name;
			}
		}
#endregion
		#region Load Session and Create fsw
		/// <summary>
		/// The list is filled once first, and the watcher then keeps it current.
		/// SynchronizingObject = this makes the watcher raise its events on the form's thread,
		/// which the ListBox handlers need. Raising is enabled last, after every handler is
		/// attached.
		/// </summary>
		private void CreateFSW()
		{
			UpdateSessionFileListBox();
			FSW = new System.IO.FileSystemWatcher(Path.GetDirectoryName(Application.ExecutablePath)+ @"\Sessions", @"*" + @".SmrtStm");
			FSW.Changed +=new System.IO.FileSystemEventHandler(SessionFileChanged);
			FSW.Created +=new System.IO.FileSystemEventHandler(SessionFileChanged);
			FSW.Deleted +=new System.IO.FileSystemEventHandler(SessionFileChanged);
			FSW.Renamed +=new System.IO.RenamedEventHandler(SessionFileRenamed);
			FSW.SynchronizingObject = this;
			FSW.EnableRaisingEvents = true;
		}
		/// <summary>
		/// Starts a session sized to the generator's channel count and stamps the creation and
		/// modification times and the user. It then passes track 0 to SigGen.Save after
		/// SetGeneratorInfo, before the playlist and title are rebuilt.
		/// </summary>
		private void NewSession()
		{
			
			m_Session = new Session(SigGen.Channels);
			m_Session.Modification_DateTime = DateTime.Now;
			m_Session.Creation_DateTime = DateTime.Now;
			m_Session.Creator_Username = m_Username;
			SetGeneratorInfo();
			SigGen.Save(m_Session[0]);
			UpdatePlaylist(0);
			UpdateTitle();
		}
		/// <summary>
		/// Same steps as the other overload, but the session starts from the given track and has a
		/// name, so the title shows that name.
		/// </summary>
		private void NewSession(string SessionName, Track FirstTrk)
		{
			m_Session = new Session(FirstTrk);
			m_Session.Modification_DateTime = DateTime.Now;
			m_Session.Creation_DateTime = DateTime.Now;
            m_Session.Creator_Username = m_Username;
            m_Session.Session_Name = SessionName;
            SetGeneratorInfo();
            SigGen.Save(m_Session[0]);
			UpdatePlaylist(0);
			UpdateTitle();
		}
		/// <summary>
		/// Session files are zlib-deflated BinaryFormatter data, so the stream is wrapped in
		/// SharpZipLib's inflater before deserializing. SessionBinder limits the types that may
		/// appear.
		/// </summary>
		private void LoadSessionFromStream(Stream s)
		{
			s = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(s);
			BinaryFormatter f = new BinaryFormatter();
			f.Binder = new SessionBinder();
			object o = f.Deserialize(s);
			s.Close();
			// m_Session is replaced only after Deserialize returns. If the root object is not a
			// Session, this cast throws and the old session stays in place.
			m_Session = (Session)o;
			UpdateTitle();
			UpdatePlaylist(0);
			// Turning the playlist on lets UpdateTrackTime count down and advance through the
			// loaded session's tracks.
			PlaylistEnablecheckBox.Checked = true;
		}
		/// <summary>
		/// Lets a session file make only the types a session is made of, so a file can't make others.
		/// </summary>
		private class SessionBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Matches on the full type name only and ignores assemblyName. Nested types use '+' in
			/// FullName, as in Track+SubTrack. Any other name throws, which stops Deserialize.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				foreach (Type T in new Type[] { typeof(Session), typeof(Track), typeof(Track.SubTrack), typeof(System.Collections.ArrayList) })
					if (T.FullName == typeName) return T;
				throw new System.Runtime.Serialization.SerializationException(typeName + " is not part of a session.");
			}
		}
		/// <summary>
		/// Load a session from a file and reset the playlist and displays, and update the title bar
		/// </summary>
		private void SessionFileListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{// load a session from the current, selected directory
			// SelectedItem is null when nothing is selected, for example right after the list is
			// cleared and rebuilt.
			if (((ListBox)sender).SelectedItem == null)
				return;
			try
			{ //Open the selected session file and deserialize it

				// The file path is built the same way as in UpdateSessionFileListBox: the
				// executable folder, then Sessions, then the item name and the extension. The
				// using block closes the file even when loading fails.
				using (FileStream fs = new FileStream(Path.GetDirectoryName(Application.ExecutablePath)+ @"\Sessions\" + ((ListBox)sender).SelectedItem.ToString() +  @".SmrtStm", FileMode.Open))
					LoadSessionFromStream(fs);
			}
			catch (Exception)
			{
				// Any failure, such as a missing file, corrupt data or a rejected type, is
				// reported only in the status bar.
				StatusBarPanel1.Text = "Cannot load " + ((ListBox)sender).SelectedItem.ToString() +  @".SmrtStm";
			}
		}
#endregion Load Session and Create fsw
		#region Sound Stream Control
		
				
		/// <summary>
		/// The generator calls this once it has actually stopped. It re-enables the buttons that
		/// StopStartSound disabled with "Wait".
		/// </summary>
		private void SoundStopped(SmartStim.Signal_Generator.SignalGenerator Sender)
		{
			SetStartStopBTNS("Start", true);
		}


		
		private void StopStartBTN(object sender, System.EventArgs e)
		{
            StopStartSound();
		}

		/// <summary>
		/// The three start/stop buttons always show the same text and enabled state.
		/// </summary>
		private void SetStartStopBTNS(string BTNtext, bool BTNenabled)
		{
			StartStopBTN1.Enabled = BTNenabled;
			StartStopBTN1.Text = BTNtext;
			StartStopBTN2.Enabled = BTNenabled;
			StartStopBTN2.Text = BTNtext;
            StartStopBTN3.Enabled = BTNenabled;
            StartStopBTN3.Text = BTNtext;
        }

		/// <summary>
		/// Sets the enabled state of both ServStop buttons together.
		/// </summary>
		private void SetServStopServBTNSEnabled(bool BTNenabled)
		{
			ServStopBtn1.Enabled = BTNenabled;
			ServStopBtn2.Enabled = BTNenabled;
		}

        /// <summary>
        /// Sets the text of both ServStop buttons together.
        /// </summary>
        private void SetServStopServBTNSText(string BTNtext)
		{
			ServStopBtn1.Text = BTNtext;
			ServStopBtn2.Text = BTNtext;
		}
        /// <summary>
        /// Toggles playback and does nothing before a generator exists. In both directions, a
        /// connected peer is told before the local stream changes.
        /// </summary>
        private void StopStartSound()
        { if (SigGen == null)
                return;
            if (SigGen.IsStreaming)
            {

                // Stopping is not immediate, so the buttons stay disabled with "Wait" until
                // SoundStopped resets them to "Start".
                SetStartStopBTNS("Wait", false);
                if (client.UserToUserConnection.m_InternalServer.StimConnectionServer != null)
                    client.UserToUserConnection.m_InternalServer.StimConnectionServer.SendStop(0, true);
                StopSoundStream();
            }
            else
            {
                // Starting updates the buttons at once, with no wait state.
                SetStartStopBTNS("Stop", true);
                if (client.UserToUserConnection.m_InternalServer.StimConnectionServer != null)
                    client.UserToUserConnection.m_InternalServer.StimConnectionServer.SendStart(0, true);
                StartSoundStream();
            }
        }
        

        #endregion Sound Stream Control
		#region Handle Display Change
		/// <summary>
		/// Loads the selected track into the generator, sends that whole track to a connected peer
		/// and redraws everything from the new generator state.
		/// </summary>
		private void PlayListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SigGen.Load(m_Session[PlayListBox.SelectedIndex]);
            if (client.UserToUserConnection.m_InternalServer.StimConnectionServer != null)
                client.UserToUserConnection.m_InternalServer.StimConnectionServer.SendTrack(0, m_Session[PlayListBox.SelectedIndex], true);
			UpdateAll();
		}
		/// <summary>
		/// Sends one changed track component for one channel, 0 for left and 1 for right. Nothing
		/// is sent when no StimConnectionServer exists.
		/// </summary>
		private void UpdateStimConnectionServer(object Val, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent TC, int Channel)
		{
			if(client.UserToUserConnection.m_InternalServer.StimConnectionServer != null)
				client.UserToUserConnection.m_InternalServer.StimConnectionServer.SendTrackChange(0, Val, TC, Channel, true);
        }
        #region Event Handlers
        /// <summary>
        /// Each checkbox handler below turns one modulation on or off for its channel in the
        /// generator, then forwards the new state.
        /// </summary>
        private void Left_BFM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Frequency_Modulation_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequencyModulation_Active, 0);
        }
        private void Left_PAM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Primary_Amplitude_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_Active, 0);
        }
        private void Left_SAM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Secondary_Amplitude_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_Active, 0);
        }
        private void Right_BFM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Frequency_Modulation_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequencyModulation_Active, 1);
        }
        private void Right_PAM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Primary_Amplitude_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_Active, 1);
        }
        private void Right_SAM_Active_CB_CheckedChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Secondary_Amplitude_Active = ((CheckBox)sender).Checked;
            UpdateStimConnectionServer(((CheckBox)sender).Checked, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_Active, 1);
        }
        /// <summary>
        /// The base frequency also becomes the frequency-modulation Max_Depth, and the depth
        /// control is re-bounded to match. Setting 8 limits the depth to the range -8 to 8.
        /// </summary>
        private void Left_Base_Frequency_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Base_Pattern.Frequency = (double)((ValidNumericUpDown)sender).Value;
            SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth =  (double)((ValidNumericUpDown)sender).Value;
            Left_BFM_MD_UD.Minimum = -(decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth;
            Left_BFM_MD_UD.Maximum = (decimal)SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency, 0);
        }
        /// <summary>
        /// Right-channel counterpart: the base frequency also sets Max_Depth and re-bounds the
        /// depth control.
        /// </summary>
        private void Right_Base_Frequency_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Base_Pattern.Frequency = (double)((ValidNumericUpDown)sender).Value;
            SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth =  (double)((ValidNumericUpDown)sender).Value;
            Right_BFM_MD_UD.Minimum = -(decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth;
            Right_BFM_MD_UD.Maximum = (decimal)SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency, 1);
        }
        /// <summary>
        /// Stores the rate of change for the base frequency. The generator may move the frequency
        /// over time, and UpdateChanges shows the drift on each tick.
        /// </summary>
        private void Left_Base_Frequency_Change_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Base_Pattern.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency_Change, 0);
        }
        private void Right_Base_Frequency_Change_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Base_Pattern.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency_Change, 1);
        }
        /// <summary>
        /// Only the generator value is zeroed. The control shows 0 on the next timer tick, when
        /// UpdateChanges copies the value back.
        /// </summary>
        private void Left_Base_Frequency_Change_Reset_BTN_Click(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Base_Pattern.Frequency_Change = 0;
            UpdateStimConnectionServer(0.0, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency_Change, 0);
        }
        private void Right_Base_Frequency_Change_Reset_BTN_Click(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Base_Pattern.Frequency_Change = 0;
            UpdateStimConnectionServer(0.0, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.BaseFrequency_Change, 1);
        }
        /// <summary>
        /// Converts percent to a fraction in decimal before casting to double, so 50 becomes 0.5.
        /// </summary>
        private void Left_Volume_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Volume = (double)(((ValidNumericUpDown)sender).Value / 100);
            UpdateStimConnectionServer(((double)(((ValidNumericUpDown)sender).Value / 100)), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume, 0);
        }
        private void Right_Volume_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Volume = (double)(((ValidNumericUpDown)sender).Value / 100);
            UpdateStimConnectionServer(((double)(((ValidNumericUpDown)sender).Value / 100)), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume, 1);
        }
        private void Left_Volume_Change_UD_ValueChanged(object sender, System.EventArgs e)
        {
            // Here the cast happens before dividing, so the division is done in double, but the
            // result matches: 5 becomes 0.05.
            SigGen.GeneratorInfo[0].Volume_Change = (double)((ValidNumericUpDown)sender).Value / 100;
            UpdateStimConnectionServer(((double)(((ValidNumericUpDown)sender).Value / 100)), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume_Change, 0);
        }
        private void Right_Volume_Change_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Volume_Change = (double)((ValidNumericUpDown)sender).Value / 100;
            UpdateStimConnectionServer(((double)(((ValidNumericUpDown)sender).Value / 100)), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume_Change, 1);

        }
        /// <summary>
        /// Zeroes the volume change in the generator and sends 0.0. The control catches up on the
        /// next tick.
        /// </summary>
        private void Left_Volume_Change_Reset_BTN_Click(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].Volume_Change = 0;
            UpdateStimConnectionServer(0.0, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume_Change, 0);
        }
        private void Right_Volume_Change_Reset_BTN_Click(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].Volume_Change = 0;
            UpdateStimConnectionServer(0.0, SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.Volume_Change, 1);
        }
        /// <summary>
        /// TOn becomes the new upper bound for the attack time, so TAtt can never exceed the on
        /// time. For example, TOn 3 allows TAtt up to 3.
        /// </summary>
        private void Left_TOn_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].TState.TOn = (double)((ValidNumericUpDown)sender).Value;
            Left_TAtt_UD.Maximum = ((ValidNumericUpDown)sender).Value;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.TOn, 0);
        }
        private void Right_TOn_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[1].TState.TOn = (double)((ValidNumericUpDown)sender).Value;
            Right_TAtt_UD.Maximum = ((ValidNumericUpDown)sender).Value;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.TOn, 1);
        }
        /// <summary>
        /// TOff is stored and forwarded with no bounds tied to it, unlike TOn and TAtt.
        /// </summary>
        private void Left_TOff_UD_ValueChanged(object sender, System.EventArgs e)
        {
            SigGen.GeneratorInfo[0].TState.TOff = (double)((ValidNumericUpDown)sender).Value;
            UpdateStimConnectionServer(((double)((ValidNumericUpDown)sender).Value), SmartStim.Client.Modules.UserToUserConnections.StimConnectionServer.TrackComponent.TOff, 0);
        }
        #endregion Event Handlers

        #endregion Handle Display Change
    }
}
