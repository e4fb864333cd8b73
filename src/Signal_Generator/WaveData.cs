/*
 * Carries the PCM settings SignalGenerator reads to build its sound buffer.
 */
namespace SmartStim.Signal_Generator
{
	public class WaveData

	{
		private short m_Channels;
		private short m_BitsPerSample;
		private int m_SamplesPerSecond;
		private byte m_BufferLengthInTenthOfaSeconds;

		/// <summary>
		/// 16-bit stereo at 44100 gives 44100 × 2 × 2 = 176400.
		/// </summary>
		public int AverageBytesPerSecond { get {	return m_SamplesPerSecond * m_Channels * (m_BitsPerSample / 8); }}

		public short Channels { get { return m_Channels; } set { m_Channels=value; }}
		public short BitsPerSample { get { return m_BitsPerSample; } set { m_BitsPerSample=value; }}
		public int SamplesPerSecond { get { return m_SamplesPerSecond; } set { m_SamplesPerSecond=value; }}
		public byte BufferLengthInTenthOfaSeconds { get { return m_BufferLengthInTenthOfaSeconds; } set { m_BufferLengthInTenthOfaSeconds=value; }}
		public WaveData()
		{
		}
	}
}
