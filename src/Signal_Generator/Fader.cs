using System;

namespace SmartStim.Signal_Generator
{
	/// <summary>
	/// A value that moves toward its target over ChangeTime seconds, one FadeStep per sample, so
	/// changes do not jump and click.
	/// </summary>
	public class Fader
	{
		#region Declerations.
		#region Variables
		private double m_Value;
		private double m_Fade_To_Value;
		private double m_Step = 0;
		private int m_SamplesPerSecond;
		private double m_ChangeTime;
		#endregion
		#endregion

		#region Constructors
		public Fader(double Value, int SamplesPerSecond, double ChangeTime)
		{
			m_Value = Value;
			m_Fade_To_Value = Value;
			m_SamplesPerSecond = SamplesPerSecond;
			m_ChangeTime = ChangeTime;
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Get returns the current value; set makes the value the new target. The step is chosen so
		/// the current value reaches the target in ChangeTime * SamplesPerSecond steps, or at once
		/// when that is less than one step.
		/// </summary>
		public double Value
		{
			get { return m_Value; }
			set
			{
				m_Fade_To_Value = value;
				double Steps = m_ChangeTime * m_SamplesPerSecond;
				if (Steps < 1)
				{
					m_Value = value;
					m_Step = 0;
				}
				else { m_Step = (value - m_Value) / Steps; }
			}
		}

		public double Fade_To_Value
		{
			get { return m_Fade_To_Value; }
		}

		public double ChangeTime
		{
			get { return m_ChangeTime; }
			set { m_ChangeTime = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the current value and the target at once, without fading.
		/// </summary>
		public void ForceValue(double Value)
		{
			m_Value = Value;
			m_Fade_To_Value = Value;
			m_Step = 0;
		}

		/// <summary>
		/// Moves the current value one step toward the target, stopping exactly on it.
		/// </summary>
		public void FadeStep()
		{
			if (m_Step == 0) { return; }
			m_Value += m_Step;
			if ((m_Step > 0 && m_Value >= m_Fade_To_Value) || (m_Step < 0 && m_Value <= m_Fade_To_Value))
			{
				m_Value = m_Fade_To_Value;
				m_Step = 0;
			}
		}
		#endregion
	}
}
