using System;

namespace SmartStim.Signal_Generator
{
	public delegate void StreamEvent(SignalGenerator sender);

	/// <summary>
	/// Everything one channel of the generator plays: the base pattern, its three modulations,
	/// the volume and the TENS pulse state.
	/// </summary>
	public class GeneratorInformation
	{
		#region Declerations.
		#region Variables
		// Samples per pattern period, as the pattern displays use.
		private const ushort PatternSize = 360;

		private int m_SamplesPerSecond;
		private double m_ChangeTime = 0.1;

		private SoundPattern m_Base_Pattern;
		private SoundPattern m_Frequency_Modulation;
		private SoundPattern m_Primary_Amplitude;
		private SoundPattern m_Secondary_Amplitude;

		private Fader m_Volume;
		private double m_Volume_Change = 0;
		private TStatus m_TState;
		#endregion
		#endregion

		#region Constructors
		public GeneratorInformation(int SamplesPerSecond)
		{
			m_SamplesPerSecond = SamplesPerSecond;

			m_Base_Pattern = new SoundPattern(PatternSize, 6000, SamplesPerSecond, m_ChangeTime);
			m_Base_Pattern.SetAsSine();
			m_Base_Pattern.Active = true;

			// Frequency modulation may swing by at most the base frequency, which starts at 0.
			m_Frequency_Modulation = new SoundPattern(PatternSize, m_Base_Pattern.Frequency, SamplesPerSecond, m_ChangeTime);
			m_Frequency_Modulation.SetAsSine();
			m_Primary_Amplitude = new SoundPattern(PatternSize, 100, SamplesPerSecond, m_ChangeTime);
			m_Primary_Amplitude.SetAsSine();
			m_Secondary_Amplitude = new SoundPattern(PatternSize, 100, SamplesPerSecond, m_ChangeTime);
			m_Secondary_Amplitude.SetAsSine();

			m_Volume = new Fader(0, SamplesPerSecond, m_ChangeTime);
			m_TState = new TStatus(SamplesPerSecond, m_ChangeTime);
		}
		#endregion

		#region Properties
		public SoundPattern Base_Pattern { get { return m_Base_Pattern; } }
		public SoundPattern Frequency_Modulation { get { return m_Frequency_Modulation; } }
		public SoundPattern Primary_Amplitude { get { return m_Primary_Amplitude; } }
		public SoundPattern Secondary_Amplitude { get { return m_Secondary_Amplitude; } }

		// The same values as each pattern's Active, under a second name.
		public bool Frequency_Modulation_Active
		{
			get { return m_Frequency_Modulation.Active; }
			set { m_Frequency_Modulation.Active = value; }
		}

		public bool Primary_Amplitude_Active
		{
			get { return m_Primary_Amplitude.Active; }
			set { m_Primary_Amplitude.Active = value; }
		}

		public bool Secondary_Amplitude_Active
		{
			get { return m_Secondary_Amplitude.Active; }
			set { m_Secondary_Amplitude.Active = value; }
		}

		/// <summary>
		/// Get returns the target volume (0…1); set fades to it over ChangeTime.
		/// </summary>
		public double Volume
		{
			get { return m_Volume.Fade_To_Value; }
			set
			{
				if (value > 1 || value < 0)
				{ throw new System.ArgumentOutOfRangeException("Volume", "out of range."); }
				else
				{ m_Volume.Value = value; }
			}
		}

		/// <summary>
		/// Sets the volume at once, without fading.
		/// </summary>
		public double ForceVolume
		{
			set { m_Volume.ForceValue(value); }
		}

		/// <summary>
		/// The volume being played now, on its way to Volume.
		/// </summary>
		public double ActualVolume
		{
			get { return m_Volume.Value; }
		}

		/// <summary>
		/// Volume change per second.
		/// </summary>
		public double Volume_Change
		{
			get { return m_Volume_Change; }
			set { m_Volume_Change = value; }
		}

		public TStatus TState { get { return m_TState; } }

		public double ChangeTime { get { return m_ChangeTime; } }
		#endregion

		#region Methods
		/// <summary>
		/// Starts every pattern from its first sample and the TENS cycle from its beginning.
		/// </summary>
		public void ResetSteps()
		{
			m_Base_Pattern.ResetStep();
			m_Frequency_Modulation.ResetStep();
			m_Primary_Amplitude.ResetStep();
			m_Secondary_Amplitude.ResetStep();
			m_TState.Reset();
		}

		/// <summary>
		/// Advances the per-sample changes by one sample: the patterns' frequency and depth changes
		/// and the volume, as SoundPattern.HandleChanges does for the frequency.
		/// </summary>
		public void HandleChanges()
		{
			m_Base_Pattern.HandleChanges(m_SamplesPerSecond, m_ChangeTime);
			m_Frequency_Modulation.HandleChanges(m_SamplesPerSecond, m_ChangeTime);
			m_Primary_Amplitude.HandleChanges(m_SamplesPerSecond, m_ChangeTime);
			m_Secondary_Amplitude.HandleChanges(m_SamplesPerSecond, m_ChangeTime);

			m_Volume.FadeStep();
			if (m_Volume_Change != 0)
			{
				// The change rate is per second, so each sample adds one sample's share of it. The
				// target is clamped to 0…1, and the change stops there.
				double newV = m_Volume.Fade_To_Value + (m_Volume_Change / m_SamplesPerSecond);
				if (newV > 1)
				{
					newV = 1;
					m_Volume_Change = 0;
				}
				if (newV < 0)
				{
					newV = 0;
					m_Volume_Change = 0;
				}
				m_Volume.Value = newV;
			}
		}
		#endregion
	}

	/// <summary>
	/// How far (0–100) each modulation of a channel is through its pattern, for the displays.
	/// </summary>
	public class IndicatorsInformation
	{
		public double Frequency_Modulation_Indicator = 0;
		public double Primary_Amplitude_Indicator = 0;
		public double Secondary_Amplitude_Indicator = 0;
	}
}
