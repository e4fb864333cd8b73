using System;
using System.IO;

namespace SmartStim.Signal_Generator
{
	/// <summary>
	/// Writes a session as a PCM WAV file: every track in turn, each for its TrackTime, with the
	/// samples the generator computes for the sound buffer.
	/// </summary>
	public class Exporter
	{
		#region Declerations.
		#region Variables
		private string m_Filename;
		private WaveData m_WD;
		private SignalGenerator m_Generator;
		private Session m_Session;

		// Samples are computed and written one second at a time.
		private const int FramesPerBlock = 44100;
		#endregion
		#endregion

		#region Constructors
		public Exporter(string Filename, WaveData WD, SignalGenerator Generator, Session session)
		{
			m_Filename = Filename;
			m_WD = WD;
			m_Generator = Generator;
			m_Session = session;
		}
		#endregion

		#region Methods
		public void Export()
		{
			short BlockAlign = (short)(m_WD.Channels * (m_WD.BitsPerSample / 8));

			int[] TrackFrames = new int[m_Session.Tracks];
			int DataBytes = 0;
			for (int i_Track = 0; i_Track < m_Session.Tracks; i_Track++)
			{
				TrackFrames[i_Track] = (int)Math.Round(m_Session[i_Track].TrackTime * m_WD.SamplesPerSecond);
				DataBytes += TrackFrames[i_Track] * BlockAlign;
			}

			using (BinaryWriter Writer = new BinaryWriter(new FileStream(m_Filename, FileMode.Create, FileAccess.Write)))
			{
				// RIFF header, then the format chunk and the data chunk.
				Writer.Write(new char[] { 'R', 'I', 'F', 'F' });
				Writer.Write(36 + DataBytes);
				Writer.Write(new char[] { 'W', 'A', 'V', 'E' });
				Writer.Write(new char[] { 'f', 'm', 't', ' ' });
				Writer.Write(16);
				Writer.Write((short)1); // PCM
				Writer.Write(m_WD.Channels);
				Writer.Write(m_WD.SamplesPerSecond);
				Writer.Write(m_WD.AverageBytesPerSecond);
				Writer.Write(BlockAlign);
				Writer.Write(m_WD.BitsPerSample);
				Writer.Write(new char[] { 'd', 'a', 't', 'a' });
				Writer.Write(DataBytes);

				for (int i_Track = 0; i_Track < m_Session.Tracks; i_Track++)
				{
					m_Generator.Load(m_Session[i_Track]);
					for (int i_Channel = 0; i_Channel < m_Generator.GeneratorInfo.Length; i_Channel++)
					{ m_Generator.GeneratorInfo[i_Channel].ResetSteps(); }

					for (int Done = 0; Done < TrackFrames[i_Track]; Done += FramesPerBlock)
					{
						Writer.Write(m_Generator.CalcSamples(Math.Min(FramesPerBlock, TrackFrames[i_Track] - Done)));
					}
				}
			}
		}
		#endregion
	}
}
