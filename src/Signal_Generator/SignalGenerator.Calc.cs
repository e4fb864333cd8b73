using System;

using Microsoft.DirectX.DirectSound;

namespace SmartStim.Signal_Generator
{
	public partial class SignalGenerator
	{
		#region Calc Buffer
		/// <summary>
		/// Fills the sound buffer's bytes from..to (whole sample frames) with the next samples and
		/// records where it stopped in m_LastOffsetCalculated.
		/// </summary>
		private void CalcBuffer(uint from, uint to)
		{
			int BlockAlign = ApplicationSoundBufferDescription.Format.BlockAlign;
			int Frames = (int)(to - from) / BlockAlign;
			if (Frames <= 0) { return; }

			ApplicationSoundBuffer.Write((int)from, CalcSamples(Frames), LockFlag.None);
			m_LastOffsetCalculated = from + (uint)(Frames * BlockAlign);
		}

		/// <summary>
		/// Computes the next Frames sample frames of every channel as PCM in the WaveData's format:
		/// channels interleaved, 8 bit unsigned or 16 bit signed little-endian. The sound buffer
		/// and the WAV export both take their samples from here.
		/// </summary>
		internal byte[] CalcSamples(int Frames)
		{
			int Channels = m_GeneratorInfo.Length;
			int BytesPerSample = m_WD.BitsPerSample / 8;
			byte[] Data = new byte[Frames * Channels * BytesPerSample];

			int i_Byte = 0;
			for (int i_Frame = 0; i_Frame < Frames; i_Frame++)
			{
				for (int i_Channel = 0; i_Channel < Channels; i_Channel++)
				{
					double Sample = CalcSample(m_GeneratorInfo[i_Channel]);
					// Clipped so a sample never wraps around.
					if (Sample > 1) { Sample = 1; }
					if (Sample < -1) { Sample = -1; }

					if (BytesPerSample == 1)
					{
						Data[i_Byte++] = (byte)Math.Round(128 + Sample * 127);
					}
					else
					{
						short Value = (short)Math.Round(Sample * 32767);
						Data[i_Byte++] = (byte)(Value & 0xFF);
						Data[i_Byte++] = (byte)((Value >> 8) & 0xFF);
					}
				}
			}
			return Data;
		}

		/// <summary>
		/// Steps the channel on by one sample and returns that sample (-1…1): the base pattern at
		/// its frequency plus the frequency modulation, times the amplitude modulations, the TENS
		/// factor and the current volume.
		/// </summary>
		private double CalcSample(GeneratorInformation GI)
		{
			int SamplesPerSecond = m_WD.SamplesPerSecond;
			GI.HandleChanges();

			double Frequency = GI.Base_Pattern.ActualFrequency;
			if (GI.Frequency_Modulation_Active)
			{
				SoundPattern FM = GI.Frequency_Modulation;
				Frequency += FM.Depth * FM[FM.NextStep(SamplesPerSecond, FM.ActualFrequency)];
			}
			double Sample = GI.Base_Pattern[GI.Base_Pattern.NextStep(SamplesPerSecond, Frequency)];

			if (GI.Primary_Amplitude_Active) { Sample *= AmplitudeFactor(GI.Primary_Amplitude, SamplesPerSecond); }
			if (GI.Secondary_Amplitude_Active) { Sample *= AmplitudeFactor(GI.Secondary_Amplitude, SamplesPerSecond); }

			return Sample * GI.TState.CalcTFactor() * GI.ActualVolume;
		}

		/// <summary>
		/// The gain (0…1) of an amplitude modulation at its next step. Depth is in percent: at
		/// depth d the gain swings between 1 (pattern at 1) and 1-d/100 (pattern at -1). A negative
		/// depth turns the pattern upside down.
		/// </summary>
		private double AmplitudeFactor(SoundPattern AM, int SamplesPerSecond)
		{
			double Modulation = AM[AM.NextStep(SamplesPerSecond, AM.ActualFrequency)];
			if (AM.Depth < 0) { Modulation = -Modulation; }
			return 1 - Math.Abs(AM.Depth) / 100 * (1 - Modulation) / 2;
		}
		#endregion
	}
}
