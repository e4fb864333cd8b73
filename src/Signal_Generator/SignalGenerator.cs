/*
 * Streams generated PCM audio through a looping DirectSound secondary buffer that is refilled
 * while it plays. The constructor opens the device and builds the buffer with evenly spaced
 * position notifications tied to one AutoResetEvent. It then starts a background thread that waits
 * on that event and, on each wake, calls CalcBuffer for the byte range between the last computed
 * offset and the play cursor. Each channel has one GeneratorInformation and one
 * IndicatorsInformation entry, and Save and Load copy those settings to and from a Track. Stopping
 * first zeroes the volumes and lets a 300 ms form timer halt the buffer and restore them, so
 * IsStreaming stays true until that tick.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;

namespace SmartStim.Signal_Generator
{
	public partial class SignalGenerator
	{
		#region Declerations.
		#region Variables
		private bool m_IsStreaming = false;
		/// <summary>
		/// Track length in seconds; in this class it is only read or written by Save, Load and the
		/// TrackTime property.
		/// </summary>
		private double m_TrackTime = 120;

		Microsoft.DirectX.DirectSound.Device ApplicationDevice = null;
		Microsoft.DirectX.DirectSound.SecondaryBuffer ApplicationSoundBuffer = null;
		Microsoft.DirectX.DirectSound.BufferDescription ApplicationSoundBufferDescription = null;
		/// <summary>
		/// Signalled at every notification position in the buffer, and the refill thread blocks on
		/// it; as an AutoResetEvent it lets one waiting thread through per signal.
		/// </summary>
		AutoResetEvent UpdateBufferEvent = null;
		Thread UpdateBufferThread = null;

		// Streaming Event handlers.
		public event StreamEvent SoundStreamStarted;
		public event StreamEvent SoundStreamStopped;
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// SetDeviceAndBuffer runs before StopBufferTimer exists. This works because the buffer is
		/// still null then, so the StopSoundStream call inside Initialize_SoundBuffer returns
		/// before it touches the timer. The 300 ms interval is how long the silenced buffer keeps
		/// playing after StopSoundStream before it is halted.
		/// </summary>
		public SignalGenerator(WaveData WD, Guid Driver_Guid, Form Owner_Form)
		{
			m_WD = WD;
			m_Driver_Guid = Driver_Guid;
			m_Owner_Form = Owner_Form;

			SetDeviceAndBuffer(m_WD, true);

			StopBufferTimer = new System.Windows.Forms.Timer();
			StopBufferTimer.Interval = 300;
			StopBufferTimer.Enabled = false;
			StopBufferTimer.Tick += new EventHandler(StopApplicationSoundBuffer);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Set by OnSoundStreamStarted and cleared by OnSoundStreamStopped, which fires on the
		/// timer tick rather than inside StopSoundStream.
		/// </summary>
		public bool IsStreaming { get { return m_IsStreaming; } }
		
		public int Channels 
		{ 
			// Read from the live buffer's format, which Initialize_SoundBuffer built from
			// WaveData.Channels.
			get { return	ApplicationSoundBuffer.Format.Channels; } 
		}

		public double TrackTime 
		{ 
			get { return	m_TrackTime; } 
			set {	m_TrackTime = value; }
		}
		#endregion
		#region Events

		/// <summary>
		/// The flag is set before the handlers run, so a handler reading IsStreaming already sees
		/// the new state.
		/// </summary>
		protected virtual void OnSoundStreamStarted(SignalGenerator sender)
		{
			m_IsStreaming = true;
			if (SoundStreamStarted != null) { SoundStreamStarted(sender); }
		}

		protected virtual void OnSoundStreamStopped(SignalGenerator sender)
		{
			m_IsStreaming = false;
			if (SoundStreamStopped != null){ SoundStreamStopped(sender); }
		}
		#endregion
		#region Methods

		public GeneratorInformation[] GeneratorInfo
		{
			get { return m_GeneratorInfo; }
		}

		public IndicatorsInformation[] IndicatorsInfo
		{
			get { return m_IndicatorsInfo; }
		}

		/// <summary>
		/// Only starts the silent stop; the buffer itself is halted later by the timer tick. With
		/// disposing true, the refill thread is aborted as well.
		/// </summary>
		public void Dispose(bool disposing)
		{
			StopSoundStream();
			if (disposing) { UpdateBufferThread.Abort(); }
		}

		private void CreateApplicationDevice()
		{
			try
			{
				// An empty GUID selects the default sound device; any other value opens that
				// specific driver.
				if (Guid.Empty==m_Driver_Guid)
				{ ApplicationDevice = new Microsoft.DirectX.DirectSound.Device(); }
				else
				{ ApplicationDevice = new Microsoft.DirectX.DirectSound.Device(m_Driver_Guid); }
				
				// Priority cooperative level, bound to the owner form's window.
				ApplicationDevice.SetCooperativeLevel(m_Owner_Form, Microsoft.DirectX.DirectSound.CooperativeLevel.Priority);
			}
			catch (Microsoft.DirectX.DirectSound.SoundException SoundExpt)
			{
				throw SoundExpt;
			}
		}

			
		/// <summary>
		/// The order matters. The event must exist before Initialize_SoundBuffer, which registers
		/// its handle at each notification position. The per-channel arrays must exist before the
		/// refill thread starts, since each wake calls UpdateIndicators over them. A refill thread
		/// from an earlier call is aborted before the new one, which reads the new event and
		/// buffer, is started.
		/// </summary>
		private void SetDeviceAndBuffer(WaveData WD, bool CreateDevice)
		{
			if (CreateDevice) { CreateApplicationDevice(); }

			UpdateBufferEvent = new AutoResetEvent(false);
			// 20 notification points per pass, so the refill thread wakes 20 times per buffer
			// length; with a one-second buffer that is every 50 ms.
			Initialize_SoundBuffer(
				WD.BufferLengthInTenthOfaSeconds, 
				20, 
				WD.SamplesPerSecond, 
				WD.BitsPerSample, 
				WD.Channels);

			// One entry per channel, indexed by channel number; the channel loops elsewhere in
			// this class count to the buffer's channel count and rely on these lengths matching
			// it.
			m_GeneratorInfo = new GeneratorInformation[WD.Channels];
			m_IndicatorsInfo = new IndicatorsInformation[WD.Channels];
			for(int i_Channel = 0; i_Channel < WD.Channels; i_Channel++)
			{ 
				m_GeneratorInfo[i_Channel] = new GeneratorInformation(WD.SamplesPerSecond);
				m_IndicatorsInfo[i_Channel] = new IndicatorsInformation();
			}

			if (UpdateBufferThread!=null) { UpdateBufferThread.Abort(); }
			UpdateBufferThread= new Thread(new ThreadStart(UpdateBuffer));
			UpdateBufferThread.Priority=ThreadPriority.Highest;
			// A background thread, so it never keeps the program alive on its own.
			UpdateBufferThread.IsBackground=true;
			UpdateBufferThread.Start();
		}

		private GeneratorInformation[] m_GeneratorInfo;
		private IndicatorsInformation[] m_IndicatorsInfo;
		/// <summary>
		/// For each channel, an indicator takes the modulation's Indicator times 100 only when that
		/// modulation is active and its Frequency is below 2. An inactive or faster modulation
		/// reads 0.
		/// </summary>
		private void UpdateIndicators()
		{
			for(int i_Channel = 0; i_Channel < m_GeneratorInfo.Length; i_Channel++)
			{ 
				if (m_GeneratorInfo[i_Channel].Frequency_Modulation_Active && m_GeneratorInfo[i_Channel].Frequency_Modulation.Frequency<2) 
				{ m_IndicatorsInfo[i_Channel].Frequency_Modulation_Indicator = m_GeneratorInfo[i_Channel].Frequency_Modulation.Indicator*100; }
				else
				{ m_IndicatorsInfo[i_Channel].Frequency_Modulation_Indicator = 0; }

				if (m_GeneratorInfo[i_Channel].Primary_Amplitude_Active && m_GeneratorInfo[i_Channel].Primary_Amplitude.Frequency<2) 
				{ m_IndicatorsInfo[i_Channel].Primary_Amplitude_Indicator = m_GeneratorInfo[i_Channel].Primary_Amplitude.Indicator*100; }
				else
				{ m_IndicatorsInfo[i_Channel].Primary_Amplitude_Indicator = 0; }

				if (m_GeneratorInfo[i_Channel].Secondary_Amplitude_Active && m_GeneratorInfo[i_Channel].Secondary_Amplitude.Frequency<2) 
				{ m_IndicatorsInfo[i_Channel].Secondary_Amplitude_Indicator = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Indicator*100; }
				else
				{ m_IndicatorsInfo[i_Channel].Secondary_Amplitude_Indicator = 0; }
			}
		}

		/// <summary>
		/// Runs forever on the background thread, once per notification. If the last computed
		/// offset is ahead of the play cursor, the cursor has wrapped past the end of the looping
		/// buffer, so the range is computed in two parts. Example: a 176400-byte buffer, last
		/// offset 170000 and cursor 5000 give CalcBuffer(170000, 176400); the offset is then set to
		/// 0 and CalcBuffer(0, 5000) follows.
		/// </summary>
		private void UpdateBuffer()
		{
			while (true)
			{
				UpdateBufferEvent.WaitOne();

				UpdateIndicators();

				int CurrentPlayPosition = ApplicationSoundBuffer.PlayPosition;
				if (m_LastOffsetCalculated > CurrentPlayPosition)
				{
					CalcBuffer(m_LastOffsetCalculated, (uint)ApplicationSoundBufferDescription.BufferBytes);
					m_LastOffsetCalculated = 0;
				}
				CalcBuffer(m_LastOffsetCalculated, (uint)CurrentPlayPosition);
			}
		}

		/// <summary>
		/// Clears the computed offset, calls ResetSteps on each channel and computes the whole
		/// buffer from 0, so playback starting at position 0 does not begin with data left from a
		/// previous run.
		/// </summary>
		private void ResetBuffer()
		{
			m_LastOffsetCalculated = 0;
			for(int i_Channel = 0; i_Channel < ApplicationSoundBufferDescription.Format.Channels; i_Channel++)
			{
				m_GeneratorInfo[i_Channel].ResetSteps();
			}
			CalcBuffer(0, (uint)ApplicationSoundBufferDescription.BufferBytes);
		}
		#endregion
		#region Public Members
		/// <summary>
		/// Returns false and writes nothing when the track's SubTracks count differs from the
		/// channel count; otherwise it copies the track time and every channel's settings into the
		/// matching sub-track.
		/// </summary>
		public bool Save(Track m_Track)
		{
			// Make sure all is OK and return false if not.
			if (m_Track.SubTracks != m_GeneratorInfo.Length) { return false; }
			
			// Track Length in seconds.
			m_Track.TrackTime = m_TrackTime;

			for(int i_Channel = 0; i_Channel < m_GeneratorInfo.Length; i_Channel++)
			{
				m_Track[i_Channel].BF	= m_GeneratorInfo[i_Channel].Base_Pattern.Frequency;
				m_Track[i_Channel].BFC	= m_GeneratorInfo[i_Channel].Base_Pattern.Frequency_Change;
				m_Track[i_Channel].Vol	= m_GeneratorInfo[i_Channel].Volume;			
				m_Track[i_Channel].VolC	= m_GeneratorInfo[i_Channel].Volume_Change;		
		
				m_Track[i_Channel].TOn	= m_GeneratorInfo[i_Channel].TState.TOn;		
				m_Track[i_Channel].TOff = m_GeneratorInfo[i_Channel].TState.TOff;		
				m_Track[i_Channel].TAtt = m_GeneratorInfo[i_Channel].TState.TAtt;	

				m_Track[i_Channel].BF_Pattern	 = m_GeneratorInfo[i_Channel].Base_Pattern.Pattern;	
			
				m_Track[i_Channel].BFM_Pattern = m_GeneratorInfo[i_Channel].Frequency_Modulation.Pattern;
				m_Track[i_Channel].BFM_Act	   = m_GeneratorInfo[i_Channel].Frequency_Modulation.Active;
				m_Track[i_Channel].BFM_MF	   = m_GeneratorInfo[i_Channel].Frequency_Modulation.Frequency;
				m_Track[i_Channel].BFM_MFC	   = m_GeneratorInfo[i_Channel].Frequency_Modulation.Frequency_Change;
				m_Track[i_Channel].BFM_MD	   = m_GeneratorInfo[i_Channel].Frequency_Modulation.Depth;
				m_Track[i_Channel].BFM_MDC	   = m_GeneratorInfo[i_Channel].Frequency_Modulation.Depth_Change;

				m_Track[i_Channel].PAM_Pattern = m_GeneratorInfo[i_Channel].Primary_Amplitude.Pattern;
				m_Track[i_Channel].PAM_Act	   = m_GeneratorInfo[i_Channel].Primary_Amplitude.Active;
				m_Track[i_Channel].PAM_MF	   = m_GeneratorInfo[i_Channel].Primary_Amplitude.Frequency;
				m_Track[i_Channel].PAM_MFC	   = m_GeneratorInfo[i_Channel].Primary_Amplitude.Frequency_Change;
				m_Track[i_Channel].PAM_MD	   = m_GeneratorInfo[i_Channel].Primary_Amplitude.Depth;
				m_Track[i_Channel].PAM_MDC	   = m_GeneratorInfo[i_Channel].Primary_Amplitude.Depth_Change;

				m_Track[i_Channel].SAM_Pattern = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Pattern;
				m_Track[i_Channel].SAM_Act	   = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Active;
				m_Track[i_Channel].SAM_MF	   = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Frequency;
				m_Track[i_Channel].SAM_MFC	   = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Frequency_Change;
				m_Track[i_Channel].SAM_MD	   = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Depth;
				m_Track[i_Channel].SAM_MDC	   = m_GeneratorInfo[i_Channel].Secondary_Amplitude.Depth_Change;			
			}
			return true;
		}

		public bool Load(Track m_Track)
		{
			// Make sure all is OK and return false if not.
			if (m_Track.SubTracks != m_GeneratorInfo.Length) { return false; }

			// Track Length in seconds.
			m_TrackTime = m_Track.TrackTime;

			for(int i_Channel = 0; i_Channel < m_GeneratorInfo.Length; i_Channel++)
			{
				// Maximum depths passed here: 6000 for the base pattern, 100 for both amplitude
				// patterns, and the track's base frequency BF for frequency modulation.
				m_GeneratorInfo[i_Channel].Base_Pattern.UpdatePattern(m_Track[i_Channel].BF_Pattern, 6000, m_GeneratorInfo[i_Channel].ChangeTime);
				m_GeneratorInfo[i_Channel].Base_Pattern.Active = true;
				m_GeneratorInfo[i_Channel].Primary_Amplitude.UpdatePattern(m_Track[i_Channel].PAM_Pattern, 100, m_GeneratorInfo[i_Channel].ChangeTime);
				m_GeneratorInfo[i_Channel].Frequency_Modulation.UpdatePattern(m_Track[i_Channel].BFM_Pattern, m_Track[i_Channel].BF, m_GeneratorInfo[i_Channel].ChangeTime);
				m_GeneratorInfo[i_Channel].Secondary_Amplitude.UpdatePattern(m_Track[i_Channel].SAM_Pattern, 100, m_GeneratorInfo[i_Channel].ChangeTime);
				
				m_GeneratorInfo[i_Channel].Base_Pattern.Frequency			= m_Track[i_Channel].BF;
				m_GeneratorInfo[i_Channel].Base_Pattern.Frequency_Change	= m_Track[i_Channel].BFC;
				m_GeneratorInfo[i_Channel].Volume							= m_Track[i_Channel].Vol;
				m_GeneratorInfo[i_Channel].Volume_Change					= m_Track[i_Channel].VolC;

				// TAtt is set to 0.1 before TOn is assigned and is then capped at TOn; a stored
				// TAtt of 0.8 with TOn 0.5 loads as 0.5.
				m_GeneratorInfo[i_Channel].TState.TAtt						= 0.1; // Safety
				m_GeneratorInfo[i_Channel].TState.TOn						= m_Track[i_Channel].TOn;
				if (m_Track[i_Channel].TAtt < m_Track[i_Channel].TOn) { m_GeneratorInfo[i_Channel].TState.TAtt = m_Track[i_Channel].TAtt; }
				else { m_GeneratorInfo[i_Channel].TState.TAtt = m_Track[i_Channel].TOn; }
				m_GeneratorInfo[i_Channel].TState.TOff						= m_Track[i_Channel].TOff;
		
				m_GeneratorInfo[i_Channel].Frequency_Modulation.Active				= m_Track[i_Channel].BFM_Act;
				m_GeneratorInfo[i_Channel].Frequency_Modulation.Frequency			= m_Track[i_Channel].BFM_MF;
				m_GeneratorInfo[i_Channel].Frequency_Modulation.Frequency_Change	= m_Track[i_Channel].BFM_MFC;
				m_GeneratorInfo[i_Channel].Frequency_Modulation.Depth				= m_Track[i_Channel].BFM_MD;
				m_GeneratorInfo[i_Channel].Frequency_Modulation.Depth_Change		= m_Track[i_Channel].BFM_MDC;

				m_GeneratorInfo[i_Channel].Primary_Amplitude.Active				= m_Track[i_Channel].PAM_Act;
				m_GeneratorInfo[i_Channel].Primary_Amplitude.Frequency			= m_Track[i_Channel].PAM_MF;
				m_GeneratorInfo[i_Channel].Primary_Amplitude.Frequency_Change	= m_Track[i_Channel].PAM_MFC;
				m_GeneratorInfo[i_Channel].Primary_Amplitude.Depth				= m_Track[i_Channel].PAM_MD;
				m_GeneratorInfo[i_Channel].Primary_Amplitude.Depth_Change		= m_Track[i_Channel].PAM_MDC;

				m_GeneratorInfo[i_Channel].Secondary_Amplitude.Active				= m_Track[i_Channel].SAM_Act;
				m_GeneratorInfo[i_Channel].Secondary_Amplitude.Frequency			= m_Track[i_Channel].SAM_MF;
				m_GeneratorInfo[i_Channel].Secondary_Amplitude.Frequency_Change		= m_Track[i_Channel].SAM_MFC;
				m_GeneratorInfo[i_Channel].Secondary_Amplitude.Depth				= m_Track[i_Channel].SAM_MD;
				m_GeneratorInfo[i_Channel].Secondary_Amplitude.Depth_Change			= m_Track[i_Channel].SAM_MDC;
			}
			return true;
		}
		#endregion
		#region Sound Streaming


		// Make a copy of the current Volume to be restored when StartSoundStream 
		//  is fired and stop the sound using a fade-out while still executing the callback procedure.
		// We do this to make sure nothing stops abruptly, causing a "click" effect.
		private double[] m_Prev_Volume;
		private System.Windows.Forms.Timer StopBufferTimer;
		/// <summary>
		/// Returns false only when there is no live buffer. Otherwise it saves each channel's
		/// volume, sets it to 0 and arms the timer. The buffer keeps playing, and being refilled,
		/// at zero volume until the tick.
		/// </summary>
		public bool StopSoundStream()
		{
			if (ApplicationSoundBuffer!=null && !ApplicationSoundBuffer.Disposed)
			{
				// A second stop before the timer fires keeps the volumes the first one saved.
				if (StopBufferTimer.Enabled) { return true; }
				m_Prev_Volume = new double[ApplicationSoundBufferDescription.Format.Channels];
				for(int i_Channel = 0; i_Channel < ApplicationSoundBufferDescription.Format.Channels; i_Channel++)
				{ 
					m_Prev_Volume[i_Channel] = m_GeneratorInfo[i_Channel].Volume;
					m_GeneratorInfo[i_Channel].Volume = 0;
				}
				StopBufferTimer.Enabled = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs as a Forms timer tick on the UI thread. Disabling the timer first keeps it from
		/// firing again. The buffer is then halted, the volumes saved by StopSoundStream are
		/// written back through ForceVolume, and the stopped event is raised.
		/// </summary>
		private void StopApplicationSoundBuffer(Object sender, EventArgs e)
		{
			((System.Windows.Forms.Timer)sender).Enabled = false;
			ApplicationSoundBuffer.Stop();
			for(int i_Channel = 0; i_Channel < ApplicationSoundBufferDescription.Format.Channels; i_Channel++)
			{ m_GeneratorInfo[i_Channel].ForceVolume = m_Prev_Volume[i_Channel]; }
			OnSoundStreamStopped(this);
		}

		/// <summary>
		/// Fills the whole buffer before Play, so the first pass holds freshly computed data.
		/// Looping keeps the buffer cycling until Stop, while the refill thread rewrites the range
		/// the cursor has just passed at each notification.
		/// </summary>
		public bool StartSoundStream()
		{
			if (ApplicationSoundBuffer!=null && !ApplicationSoundBuffer.Disposed)
			{
				ResetBuffer();
				ApplicationSoundBuffer.SetCurrentPosition(0);
				ApplicationSoundBuffer.Play(0, BufferPlayFlags.Looping);
				OnSoundStreamStarted(this);
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Any running stream is stopped, and the old description and buffer are disposed, before
		/// new ones are made.
		/// </summary>
		private void Initialize_SoundBuffer
			  (byte Buffer_Length_In_Tenth_Of_A_Seconds, byte NumOfUpdatesPerBuffer, int i_SamplesPerSecond_in_hertz, short s_BitsPerSample, short s_Channels)
		{	
			StopSoundStream();
			
			if (ApplicationSoundBufferDescription!=null) { ApplicationSoundBufferDescription.Dispose(); }
			if (ApplicationSoundBuffer!=null) { ApplicationSoundBuffer.Dispose(); }

			Microsoft.DirectX.DirectSound.WaveFormat _format = BuildWaveFormat(i_SamplesPerSecond_in_hertz, s_BitsPerSample, s_Channels);

			ApplicationSoundBufferDescription = new BufferDescription(_format);
			// ControlPositionNotify is needed for the Notify object below to set positions;
			// GlobalFocus keeps the buffer audible while another application has focus.
			ApplicationSoundBufferDescription.ControlPositionNotify = true;
			ApplicationSoundBufferDescription.GlobalFocus = true;
			// Integer arithmetic, multiplied before dividing: 16-bit stereo at 44100 Hz is 176400
			// bytes per second, and a length of 10 tenths gives 176400 bytes.
			ApplicationSoundBufferDescription.BufferBytes = _format.AverageBytesPerSecond * Buffer_Length_In_Tenth_Of_A_Seconds / 10;

			ApplicationSoundBuffer = new SecondaryBuffer(ApplicationSoundBufferDescription, ApplicationDevice);
			Microsoft.DirectX.DirectSound.Notify notify = new Notify(ApplicationSoundBuffer);

			// Positions split the buffer into NumOfUpdatesPerBuffer equal parts, each at the last
			// byte of its part. For example, 176400 bytes in 20 parts gives 8820-byte parts and
			// offsets 8819, 17639, … 176399. Every position signals the same event.
			Microsoft.DirectX.DirectSound.BufferPositionNotify[] _bookmarks = new BufferPositionNotify[NumOfUpdatesPerBuffer];
			for(int i=0; i< NumOfUpdatesPerBuffer; i++)
			{
				_bookmarks[i].Offset = (i+1) * (ApplicationSoundBufferDescription.BufferBytes / NumOfUpdatesPerBuffer) - 1;
				_bookmarks[i].EventNotifyHandle = UpdateBufferEvent.Handle;
			}
			notify.SetNotificationPositions(_bookmarks);

		}

		/// <summary>
		/// BlockAlign is the bytes per sample frame, channels × (bits / 8) with integer division,
		/// and AverageBytesPerSecond is BlockAlign × sample rate; 16-bit stereo gives 4 and, at
		/// 44100 Hz, 176400.
		/// </summary>
		private WaveFormat BuildWaveFormat(int i_SamplesPerSecond_in_hertz, short s_BitsPerSample, short s_Channels)
		{
			Microsoft.DirectX.DirectSound.WaveFormat _format = new WaveFormat();
			_format.SamplesPerSecond = i_SamplesPerSecond_in_hertz;
			_format.BitsPerSample = s_BitsPerSample;
			_format.Channels = s_Channels; // 2 for Stereo.
			_format.BlockAlign = (short) (_format.Channels * (_format.BitsPerSample / 8));
			_format.AverageBytesPerSecond = _format.BlockAlign * _format.SamplesPerSecond;
			_format.FormatTag = WaveFormatTag.Pcm;

			return _format;
		}

		#endregion
		#region Respond to request for Buffer info and calc Buffer.
		/// <summary>
		/// Runs the export synchronously on the calling thread, with the same WaveData and this
		/// generator, and drops the exporter once Export returns.
		/// </summary>
		public void ExportWave(string Filename, Session session)
		{
			m_Exporter = new Exporter(Filename, m_WD, this, session);
			m_Exporter.Export();
			m_Exporter = null;
		}


		private WaveData m_WD;
		#endregion
		#region WAVE Export

		/// <summary>
		/// Byte offset in the buffer up to which data has been computed; ResetBuffer and each wrap
		/// in UpdateBuffer set it to 0.
		/// </summary>
		private uint m_LastOffsetCalculated;
		private System.Windows.Forms.Form m_Owner_Form;
		private System.Guid m_Driver_Guid;
		private Exporter m_Exporter;

		#endregion

	}
}
