/*
 * Holds one period of a waveform as a table of doubles and walks through it at a chosen frequency.
 * NextStep turns a sample rate and a frequency into the next table index by accumulating a
 * fractional phase. The indexer returns the value at that index and records the index for
 * Indicator. HandleChanges, called per sample, ramps the frequency and the depth by their
 * per-second change rates and clamps them to their allowed ranges, while the SetAs methods
 * overwrite the table in place with fixed shapes.
 */
using System;

namespace SmartStim.Signal_Generator
{
	public class SoundPattern
	{
		#region Declerations.

		#region Variables
 		private double [] m_SoundPattern = null;
		
		private bool	   m_Active	= false;
		private double	   m_Max_Depth		= 0;
		private double	   m_Depth		= 0;
		private double	   m_Frequency_Change		= 0;
		private double	   m_Depth_Change		= 0;
		private int m_LastIndexRequested = 0;
		/// <summary>
		/// Unwrapped fractional phase, counted in table entries; NextStep adds to it and applies
		/// the modulo only to the index it returns.
		/// </summary>
		private double m_LastStep = 0;

		private Fader m_Frequency;
		/// <summary>
		/// Upper bound for Frequency and for the ramp in HandleChanges; the lower bound is 0.
		/// </summary>
		private double m_MaxFrequency = 6000;
		#endregion 
		#endregion
		#region Constructors
		/// <summary>
		/// Allocates a zero-filled table of PatternSize entries; the frequency Fader starts at 0.
		/// </summary>
		public SoundPattern(ushort PatternSize, double Max_Depth, int SamplesPerSecond, double ChangeTime)
		{
			m_Frequency = new Fader(0, SamplesPerSecond, ChangeTime);
			m_Max_Depth = Max_Depth;
			m_SoundPattern = new double[PatternSize];
		}

		/// <summary>
		/// Keeps the caller's array itself, not a copy, so later writes by the caller or by the
		/// SetAs methods go to the same array.
		/// </summary>
		public SoundPattern(double[] Pattern, double Max_Depth, int SamplesPerSecond, double ChangeTime)
		{
			m_Frequency = new Fader(0, SamplesPerSecond, ChangeTime);
			m_Max_Depth = Max_Depth;
			m_SoundPattern = Pattern;
		}

		// Update Pattern without forgetting the past.
		public void UpdatePattern(double[] Pattern, double Max_Depth, double ChangeTime)
		{
			m_Frequency.ChangeTime = ChangeTime;
			m_Max_Depth = Max_Depth;
			m_SoundPattern = Pattern;
		}
		public void UpdatePattern(double[] Pattern) { m_SoundPattern = Pattern; }
		#endregion

		#region Properties
		#region Global
		/// <summary>
		/// Returns a copy, so changing the result leaves the table untouched.
		/// </summary>
		public double[] Pattern
		{ 
			get
			{
				double [] Copy = new double[ m_SoundPattern.Length ];
				for(int i_Index=0;i_Index<m_SoundPattern.Length; i_Index++)
				{ Copy[i_Index] = m_SoundPattern[i_Index]; }
				return Copy;
			}
		}
		#endregion

		#region Attributes

		public bool Active
		{ 
			get { return m_Active; }
			set { m_Active = value; }
		}

		/// <summary>
		/// Does nothing while inactive. Example: a Frequency_Change of 100 at 44100 samples per
		/// second adds about 0.00227 per call, so 44100 calls raise the target by 100. Depth ramps
		/// the same way within ±Max_Depth.
		/// </summary>
		public void HandleChanges(int SamplesPerSecond, double ChangeTime)
		{
			if (!Active) { return; }
			else
			{
				m_Frequency.FadeStep();
				if (	Frequency_Change!=0)
				{
					// The change rate is per second, so each sample adds one sample's share of it.
					// When the target goes past 0 or m_MaxFrequency, the range the Frequency setter
					// allows, it is clamped and the change stops.
					double newF = m_Frequency.Fade_To_Value + (m_Frequency_Change / SamplesPerSecond);
					if (newF > m_MaxFrequency)
					{
						newF = m_MaxFrequency;
						m_Frequency_Change = 0;
					}
					if (newF < 0)
					{
						newF = 0;
						m_Frequency_Change = 0;
					}
					m_Frequency.Value = newF;
				}

				if (		   m_Depth_Change!=0)
				{
					double newD = m_Depth + (m_Depth_Change / SamplesPerSecond);
					
					// Normalize First.
					if (newD > m_Max_Depth)
					{
						newD = m_Max_Depth;
						m_Depth_Change = 0;
					}
					if (newD < -m_Max_Depth)
					{
						newD = -m_Max_Depth;
						m_Depth_Change = 0;
					}
					m_Depth = newD;
				}
			}
		}
		#endregion
		#endregion

		#region Accessors
		#region Global
		public ushort PatternLength { get { return (ushort) m_SoundPattern.Length; } }
		#endregion

		#region Attributes

		#region Frequency
		/// <summary>
		/// Reads and writes the Fader's target value, while ActualFrequency reads its current value
		/// and forces it directly.
		/// </summary>
		public double Frequency 
		{ 
			get { return m_Frequency.Fade_To_Value; } 
			set 
			{ 
				if (value>m_MaxFrequency || value < 0) 
				{ throw new System.ArgumentOutOfRangeException("Frequency", "out of range."); } 
				else 
				{ m_Frequency.Value = value; } 
			}
		}

		public double ActualFrequency
		{
			get { return m_Frequency.Value; }
			set { m_Frequency.ForceValue(value); }
		}

		public double Frequency_Change 
		{ 
			get { return m_Frequency_Change; } 
			set { m_Frequency_Change = value; }
		}
  
		#endregion  
		#region Amplitude
		public double Max_Depth 
		{ 
			get { return m_Max_Depth; } 
			set 
			{ 
				// Stored as an absolute value, after which Depth is pulled back inside ±Max_Depth;
				// lowering the limit from 50 to 30 turns a depth of -40 into -30.
				m_Max_Depth = Math.Abs(value); // Security.
				if (m_Depth > m_Max_Depth) { m_Depth = m_Max_Depth; }
				// For AM we have negative Depths.
				if (m_Depth < 0 && Math.Abs(m_Depth) > m_Max_Depth) {m_Depth = -m_Max_Depth;}
			}
		}

		public double Depth 
		{ 
			get { return m_Depth; } 
			set 
			{ 
				// Value cant be bigger than the maximun allows and for symetrical waves cant be smaller.
				if (Math.Abs(value) > m_Max_Depth) 
					{ throw new System.ArgumentOutOfRangeException("Depth", "out of range."); }
				else { m_Depth = value; }
			}
		}

		public double Depth_Change 
		{ 
			get { return m_Depth_Change; } 
			set { m_Depth_Change=value; 	}
		}

		public ushort LastIndexRequested
		{
			get 
			{ if (m_LastIndexRequested < 0) throw new Exception("LastIndexRequested is invalid at this time."); 
				else     return (ushort) m_LastIndexRequested;}
		}

		/// <summary>
		/// Fraction of the table reached by the last indexer read, from 0 up to just under 1, since
		/// the indexer rejects indexes at or beyond the length.
		/// </summary>
		public double Indicator
		{
			get 
			{  
				lock(this)
				{
					return (double)m_LastIndexRequested / (double)m_SoundPattern.Length;
				}
			}
		}
		#endregion  
		#endregion

		#endregion

		#region Indexers

		/// <summary>
		/// Every successful read records its index for Indicator and LastIndexRequested.
		/// </summary>
		public double this[ushort index]
		{
			get 
			{
				if (index >= m_SoundPattern.Length) { throw new System.ArgumentOutOfRangeException("index", "out of range."); }
				m_LastIndexRequested = index;
				return m_SoundPattern[index];
			}
		}
		#endregion

		#region Methods

		// Public members.
		public bool LoadFromFile()
		{
			return false;
		}
		
		public bool SaveToFile()
		{
			return false;
		}

		/// <summary>
		/// One full sine period, starting at 0.
		/// </summary>
		public void SetAsSine()
		{
			for(int i_Index=0;i_Index<m_SoundPattern.Length;i_Index++)
				m_SoundPattern[i_Index] = Math.Sin( (2 * Math.PI) * (i_Index/(double)(m_SoundPattern.Length)));
		}

		/// <summary>
		/// First half +1 and second half -1, with the ends and the middle eased through ±0.5 and 0.
		/// A length of 8 gives 0, 0.5, 1, 0.5, 0, -0.5, -0.5, 0.
		/// </summary>
		public void SetAsSquare()
		{
			// Create Data.
			for(int i_Index=2;i_Index<m_SoundPattern.Length-2; i_Index++)
				if (i_Index < (m_SoundPattern.Length/2)) m_SoundPattern[i_Index] = 1; 
				else m_SoundPattern[i_Index] = -1;

			// Smooth it out a bit.
			m_SoundPattern[0] = 0; 
			m_SoundPattern[1] = 0.5;
			m_SoundPattern[m_SoundPattern.Length/2 - 1] = 0.5; 
			m_SoundPattern[m_SoundPattern.Length/2] = 0.0; 
			m_SoundPattern[m_SoundPattern.Length/2 + 1] = -0.5;
			m_SoundPattern[m_SoundPattern.Length-2] = -0.5; 
			m_SoundPattern[m_SoundPattern.Length-1] = 0.0;
		}

		// Follows a sine scaled by 1/sin(Sine_Part*90°) and clipped at ±1, so Sine_Part of the
		// period is sine-shaped and the rest is held at full amplitude (1 gives a sine, toward 0
		// a square).
		public void SetAsSineSquare(double Sine_Part)
		{
			double Scale = Math.Sin(Sine_Part * Math.PI / 2);
			for(int i_Index=0;i_Index<m_SoundPattern.Length;i_Index++)
			{
				double Value = Math.Sin( (2 * Math.PI) * (i_Index/(double)(m_SoundPattern.Length))) / Scale;
				if (Value > 1) Value = 1;
				if (Value < -1) Value = -1;
				m_SoundPattern[i_Index] = Value;
			}
		}

		/// <summary>
		/// Positive pulse from 1/6 to 1/3 of the period and negative pulse from 2/3 to 5/6, with
		/// 0.5-high edges. A length of 12 gives 1 at indexes 2–4 and -1 at 8–10, then sets 2 and 4
		/// to 0.5 and 8 and 10 to -0.5.
		/// </summary>
		public void SetAsBiPolar()
		{
			for(int i_Index=0; i_Index< m_SoundPattern.Length; i_Index++)
			{
				m_SoundPattern[i_Index] = 0.0;
				if (i_Index >= ((m_SoundPattern.Length/6d)) 
					&& i_Index <= (m_SoundPattern.Length*(1/3d))) m_SoundPattern[i_Index] = 1;
				if (i_Index >= (m_SoundPattern.Length*(2/3d))
					&& i_Index <= (m_SoundPattern.Length*(5/6d))) m_SoundPattern[i_Index] = -1;
			}

			m_SoundPattern[(int)Math.Round( (m_SoundPattern.Length*(1/6d)) ) ] = 0.5; 
			m_SoundPattern[(int)Math.Round( (m_SoundPattern.Length*(1/3d)) ) ] =   0.5;
			m_SoundPattern[(int)Math.Round( m_SoundPattern.Length*(2/3d) )]  = -0.5; 
			m_SoundPattern[(int)Math.Round( m_SoundPattern.Length*(5/6d) )]  = -0.5;
		}

		/// <summary>
		/// The positive pulse of SetAsBiPolar alone; the rest of the period stays 0.
		/// </summary>
		public void SetAsUniPolar()
		{
			for(int i_Index=0; i_Index< m_SoundPattern.Length; i_Index++)
			{
				m_SoundPattern[i_Index] = 0.0;
				if (i_Index >= ((m_SoundPattern.Length/6d)) 
					&& i_Index <= (m_SoundPattern.Length*(1/3d))) m_SoundPattern[i_Index] = 1;
			}

			m_SoundPattern[(int)Math.Round( (m_SoundPattern.Length*(1/6d)) ) ] = 0.5; 
			m_SoundPattern[(int)Math.Round( (m_SoundPattern.Length*(1/3d)) ) ] =   0.5;
		}

		public void ResetStep()
		{
			m_LastStep = 0;
		}

		/// <summary>
		/// The increment is table entries per sample: a 1000-entry table at 44100 samples per
		/// second and frequency 441 gives 10. The returned index is already advanced, so the first
		/// call returns 10. A frequency of 0 gives an increment of 0, and the index stays where it
		/// is.
		/// </summary>
		public ushort NextStep(int SamplesPerSecond, double Current_Frequency)
		{
			// How many steps need to be taken to get a sound lenght of 1 second... 
			double increment		= m_SoundPattern.Length / (SamplesPerSecond / Current_Frequency);
			// What is the index that needs to be sent to the buffer...
			double index = Math.Round(m_LastStep + increment) % m_SoundPattern.Length;
			// A negative frequency steps backwards and leaves a negative remainder, which is moved
			// back into 0…Length-1.
			if (index < 0) { index += m_SoundPattern.Length; }
			ushort ret_step_at_index	= (ushort) index;

			m_LastStep += increment;
	
			return ret_step_at_index;
		}
		#endregion
	}
}
