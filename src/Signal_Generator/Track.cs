/*
 * Holds a track's settings: a name, a length in seconds and one sub-track per channel. Copy makes
 * a deep duplicate. ToPacket writes every field to a NetworkPacket, and FromPacket rebuilds the
 * sub-tracks from one. No separate format description exists: the order of the Write calls in
 * ToPacket and the Read calls in FromPacket is the format. A field added, removed or moved in one
 * method must change in the same place in the other.
 */
using System;
using Microsoft.DirectX.DirectPlay;

namespace SmartStim.Signal_Generator
{
	/// <summary>
	/// One track of a session: a sub-track of generator settings for each channel, and how long the
	/// track plays. SignalGenerator.Save and Load copy the generator to and from it.
	/// </summary>
	[Serializable]
	public class Track
	{
		/// <summary>
		/// The settings of one channel, field for field as SignalGenerator.Save writes them.
		/// </summary>
		[Serializable]
		public class SubTrack
		{
			public double BF = 600, BFC = 0, Vol = 0.5, VolC = 0;
			public double TOn = 0.1, TOff = 0, TAtt = 0.1;
			/// <summary>
			/// Field initializers run for each new SubTrack, and each SinePattern call builds a
			/// fresh SoundPattern. So every sub-track starts with pattern arrays of its own.
			/// </summary>
			public double[] BF_Pattern = SinePattern();

			public double[] BFM_Pattern = SinePattern();
			public bool		BFM_Act = false;
			public double	BFM_MF = 0, BFM_MFC = 0, BFM_MD = 0, BFM_MDC = 0;

			public double[] PAM_Pattern = SinePattern();
			public bool		PAM_Act = false;
			public double	PAM_MF = 0, PAM_MFC = 0, PAM_MD = 0, PAM_MDC = 0;

			public double[] SAM_Pattern = SinePattern();
			public bool		SAM_Act = false;
			public double	SAM_MF = 0, SAM_MFC = 0, SAM_MD = 0, SAM_MDC = 0;

			internal SubTrack Copy()
			{
				// MemberwiseClone copies the numbers and flags but leaves the four arrays shared
				// with this instance. The lines below give the copy its own arrays, so editing one
				// track's pattern leaves the other track unchanged.
				SubTrack S = (SubTrack)MemberwiseClone();
				S.BF_Pattern = (double[])BF_Pattern.Clone();
				S.BFM_Pattern = (double[])BFM_Pattern.Clone();
				S.PAM_Pattern = (double[])PAM_Pattern.Clone();
				S.SAM_Pattern = (double[])SAM_Pattern.Clone();
				return S;
			}

			private static double[] SinePattern()
			{
				// Only the pattern array is kept, and the SoundPattern is dropped. The size of 360
				// matches the pattern size GeneratorInformation uses.
				SoundPattern SP = new SoundPattern(360, 0, 44100, .1);
				SP.SetAsSine();
				return SP.Pattern;
			}
		}

		#region Variables
		private SubTrack[] m_SubTracks;
		private double m_TrackTime = 120;
		private string m_TrackName = "New track";
		#endregion

		#region Constructors
		public Track(int SubTracks)
		{
			m_SubTracks = new SubTrack[SubTracks];
			for(int i_Channel = 0; i_Channel < SubTracks; i_Channel++)
			{ m_SubTracks[i_Channel] = new SubTrack(); }
		}
		#endregion

		#region Properties
		public int SubTracks { get { return m_SubTracks.Length; } }

		public SubTrack this[int index] { get { return m_SubTracks[index]; } }

		/// <summary>Track length in seconds.</summary>
		public double TrackTime
		{
			get { return m_TrackTime; }
			set { m_TrackTime = value; }
		}

		public string TrackName
		{
			get { return m_TrackName; }
			set { m_TrackName = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The playlist shows each track by its name.
		/// </summary>
		public override string ToString()
		{
			return m_TrackName;
		}

		/// <summary>
		/// A deep copy, used when the playlist adds a track after the selected one.
		/// </summary>
		internal Track Copy()
		{
			// Track(0) starts with an empty sub-track array, so no default sub-tracks are built
			// only to be replaced. The array is swapped below for one the same length as this
			// track's.
			Track T = new Track(0);
			T.m_TrackTime = m_TrackTime;
			T.m_TrackName = m_TrackName;
			T.m_SubTracks = new SubTrack[m_SubTracks.Length];
			for(int i_Channel = 0; i_Channel < m_SubTracks.Length; i_Channel++)
			{
				T.m_SubTracks[i_Channel] = m_SubTracks[i_Channel].Copy();
			}
			return T;
		}

		/// <summary>
		/// Writes the name, the time and every sub-track's fields; FromPacket reads them back in the
		/// same order.
		/// </summary>
		public NetworkPacket ToPacket(NetworkPacket Packet)
		{
			Packet.Write(m_TrackName);
			Packet.Write(m_TrackTime);
			// The count goes ahead of the sub-tracks so FromPacket can size its array before
			// reading them.
			Packet.Write(m_SubTracks.Length);
			foreach(SubTrack S in m_SubTracks)
			{
				Packet.Write(S.BF); Packet.Write(S.BFC); Packet.Write(S.Vol); Packet.Write(S.VolC);
				Packet.Write(S.TOn); Packet.Write(S.TOff); Packet.Write(S.TAtt);
				// NetworkPacket writes a double[] as an Int32 count followed by the elements, so a
				// pattern of any length goes through and comes back at that length.
				Packet.Write(S.BF_Pattern);
				Packet.Write(S.BFM_Pattern); Packet.Write(S.BFM_Act);
				Packet.Write(S.BFM_MF); Packet.Write(S.BFM_MFC); Packet.Write(S.BFM_MD); Packet.Write(S.BFM_MDC);
				Packet.Write(S.PAM_Pattern); Packet.Write(S.PAM_Act);
				Packet.Write(S.PAM_MF); Packet.Write(S.PAM_MFC); Packet.Write(S.PAM_MD); Packet.Write(S.PAM_MDC);
				Packet.Write(S.SAM_Pattern); Packet.Write(S.SAM_Act);
				Packet.Write(S.SAM_MF); Packet.Write(S.SAM_MFC); Packet.Write(S.SAM_MD); Packet.Write(S.SAM_MDC);
			}
			return Packet;
		}

		public void FromPacket(NetworkPacket Packet)
		{
			m_TrackName = Packet.ReadString();
			// Read returns a boxed object, and the cast unboxes it. If the packet ends early,
			// NetworkPacket throws DirectXException. The fields already read by then stay
			// replaced.
			m_TrackTime = (double)Packet.Read(typeof(double));
			m_SubTracks = new SubTrack[(int)Packet.Read(typeof(int))];
			for(int i_Channel = 0; i_Channel < m_SubTracks.Length; i_Channel++)
			{
				// A new SubTrack brings its defaults, but every one of its fields is overwritten
				// below. The reads must follow ToPacket's writes field for field, or values land
				// in the wrong fields.
				SubTrack S = new SubTrack();
				S.BF = ReadDouble(Packet); S.BFC = ReadDouble(Packet); S.Vol = ReadDouble(Packet); S.VolC = ReadDouble(Packet);
				S.TOn = ReadDouble(Packet); S.TOff = ReadDouble(Packet); S.TAtt = ReadDouble(Packet);
				S.BF_Pattern = ReadPattern(Packet);
				S.BFM_Pattern = ReadPattern(Packet); S.BFM_Act = (bool)Packet.Read(typeof(bool));
				S.BFM_MF = ReadDouble(Packet); S.BFM_MFC = ReadDouble(Packet); S.BFM_MD = ReadDouble(Packet); S.BFM_MDC = ReadDouble(Packet);
				S.PAM_Pattern = ReadPattern(Packet); S.PAM_Act = (bool)Packet.Read(typeof(bool));
				S.PAM_MF = ReadDouble(Packet); S.PAM_MFC = ReadDouble(Packet); S.PAM_MD = ReadDouble(Packet); S.PAM_MDC = ReadDouble(Packet);
				S.SAM_Pattern = ReadPattern(Packet); S.SAM_Act = (bool)Packet.Read(typeof(bool));
				S.SAM_MF = ReadDouble(Packet); S.SAM_MFC = ReadDouble(Packet); S.SAM_MD = ReadDouble(Packet); S.SAM_MDC = ReadDouble(Packet);
				m_SubTracks[i_Channel] = S;
			}
		}

		private static double ReadDouble(NetworkPacket Packet) { return (double)Packet.Read(typeof(double)); }
		private static double[] ReadPattern(NetworkPacket Packet) { return (double[])Packet.Read(typeof(double[])); }
		#endregion
	}
}
