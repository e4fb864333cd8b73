/*
 * Computes a per-sample gain that switches a signal on and off in a repeating cycle: 0 for TOff,
 * rising over TAtt, 1 until TOn, then falling to 0 over the change time. CalcTFactor is called
 * once per sample. It counts a phase down, moves to the next phase when the count reaches 0, and
 * returns the gain for the current phase. When TOff or TOn is 0, the cycle drops to an idle state
 * at its next on phase, and the gain stays 1 there.
 */
using System;

namespace SmartStim.Signal_Generator
{
	public class TStatus
	{
		#region Declerations.
		#region Variables
		enum TStatuses { None, TOff, TOn, TAtt, TPreOff };
		TStatuses m_TStatus = TStatuses.None;
		int m_TStepsleft = 0;
		int m_SamplesPerSecond;
		double m_ChangeTime;

		double m_TOff = 0.000, m_TAtt = 0.100, m_TOn = 0.100;
		#endregion
		#endregion

		#region Constructors
		public TStatus(int SamplesPerSecond, double ChangeTime)
		{
			m_SamplesPerSecond = SamplesPerSecond;
			m_ChangeTime = ChangeTime;
		}
		#endregion

		#region Accessors
		public double TOff { 
			get { return m_TOff; } 
			set 
			{ if (value < 0) { throw new System.ArgumentOutOfRangeException("TOff", "out of range, value < 0"); } 
			else 
				{ m_TOff = value; 
					if (m_TStatus == TStatuses.TOff) { CalcTStepsleft(); } 
				} 
			} 
		} 

		public double TAtt { 
			get { return m_TAtt; } 
			set 
			{ 
				if (value < 0 || value > m_TOn) { throw new System.ArgumentOutOfRangeException("TAtt", "out of range, value < 0"); } 
				else { m_TAtt = value;
					if (m_TStatus == TStatuses.TAtt) { CalcTStepsleft(); } 
				} 
			} 
		} 

		/// <summary>
		/// TAtt may not exceed TOn, so to raise both set TOn first, and to lower both set TAtt
		/// first. Changing the value of the current phase restarts that phase's count.
		/// </summary>
		public double TOn { 
			get { return m_TOn; } 
			set { if (value < 0 || value < m_TAtt) { throw new System.ArgumentOutOfRangeException("m_TOn", "out of range, value < 0"); } 
				else { m_TOn = value; 
					if (m_TStatus == TStatuses.TOn)	 { CalcTStepsleft(); } 
				} 
			} 
		} 
		#endregion

		#region Methods
		private void CalcTStepsleft()
		{

			switch (m_TStatus)
			{
				case TStatuses.TAtt:
					m_TStepsleft = (int) Math.Round(TAtt * m_SamplesPerSecond);
					break;
				case TStatuses.TOn:
					// TOn includes the attack: TOn 0.5 and TAtt 0.1 at 44100 leave 17640 samples
					// at full gain.
					m_TStepsleft = (int) Math.Round((TOn - TAtt)* m_SamplesPerSecond);
					break;
				case TStatuses.TPreOff:
					m_TStepsleft = (int) Math.Round(m_ChangeTime * m_SamplesPerSecond);
					break;
				case TStatuses.TOff:
					m_TStepsleft = (int) Math.Round(TOff * m_SamplesPerSecond);
					break;
				default:
					throw new System.ArgumentException("invalid  m_Tstatus.");
			}
		}

		public void Reset()
		{
			m_TStatus = TStatuses.None;
			m_TStepsleft = 0;
		}

		private void CheckForTStatusChange()
		{
			if (m_TStatus == TStatuses.None	) { return; } // Nothing to do...
			// A phase of N steps lasts N+1 calls: the transition call sets N, then N calls count
			// down to 0.
			if (m_TStepsleft == 0)
			{
				switch (m_TStatus)
				{
						case TStatuses.TOff  : m_TStatus = TStatuses.TAtt; break;
						case TStatuses.TAtt  : m_TStatus = TStatuses.TOn; break;
						case TStatuses.TOn   : m_TStatus = TStatuses.TPreOff; break;
						case TStatuses.TPreOff : m_TStatus = TStatuses.TOff; break;
						default				   : throw new System.ArgumentException("invalid  m_Tstatus.");
				}
				CalcTStepsleft();
			}
			else
			{ m_TStepsleft--; }
		}

		public double CalcTFactor()
		{
			CheckForTStatusChange();
			switch (m_TStatus)
			{
				case TStatuses.TOff  :  
					return 0;
				case TStatuses.TAtt :
					// Rises from 0 toward 1 as the attack samples count down; an attack of no
					// samples is at 1 at once.
					if (m_TStepsleft == 0) { return 1; }
					return 1-(m_TStepsleft/Math.Round(TAtt * m_SamplesPerSecond));
				case TStatuses.TOn  :
					if ((m_TOff > 0 && m_TOn > 0) == false)
					{
						m_TStatus = TStatuses.None;
						m_TStepsleft = 0;
					}
					return 1;
				case TStatuses.TPreOff : 
					return m_TStepsleft/Math.Round(m_ChangeTime * m_SamplesPerSecond);
				case TStatuses.None  :
					if ((m_TOff > 0 && m_TOn > 0) == true)
					{
						m_TStatus = TStatuses.TPreOff;
					}
					return 1;
				default				   : 	
					throw new System.ArgumentException("invalid  m_Tstatus.");
			}
		
		}
		#endregion



	}
}
