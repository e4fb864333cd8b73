using System;
using System.Collections;

namespace SmartStim.Signal_Generator
{
	/// <summary>
	/// A session: the playlist of tracks, with its name, creator and dates. It always holds at
	/// least one track, since the playlist selects index 0 after a removal.
	/// </summary>
	[Serializable]
	public class Session
	{
		#region Variables
		private ArrayList m_Tracks = new ArrayList();
		private string m_Session_Name = "";
		private string m_Creator_Username = "";
		private DateTime m_Creation_DateTime = DateTime.Now;
		private DateTime m_Modification_DateTime = DateTime.Now;
		#endregion

		#region Constructors
		/// <summary>A session of one track with a sub-track for each channel.</summary>
		public Session(int Channels)
		{
			m_Tracks.Add(new Track(Channels));
		}

		public Session(Track FirstTrack)
		{
			m_Tracks.Add(FirstTrack);
		}
		#endregion

		#region Properties
		public Track this[int index] { get { return (Track)m_Tracks[index]; } }

		/// <summary>The number of tracks.</summary>
		public int Tracks { get { return m_Tracks.Count; } }

		public string Session_Name
		{
			get { return m_Session_Name; }
			set { m_Session_Name = value; }
		}

		public string Creator_Username
		{
			get { return m_Creator_Username; }
			set { m_Creator_Username = value; }
		}

		public DateTime Creation_DateTime
		{
			get { return m_Creation_DateTime; }
			set { m_Creation_DateTime = value; }
		}

		public DateTime Modification_DateTime
		{
			get { return m_Modification_DateTime; }
			set { m_Modification_DateTime = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Inserts a copy of track CopyOf at Position, so a new track starts from the selected one's
		/// settings.
		/// </summary>
		public void AddTrack(int CopyOf, int Position)
		{
			m_Tracks.Insert(Position, this[CopyOf].Copy());
		}

		/// <summary>Removes a track unless it is the last one.</summary>
		public void RemoveTrack(int index)
		{
			if (m_Tracks.Count > 1) { m_Tracks.RemoveAt(index); }
		}

		/// <summary>Moves a track one place up and returns its new index.</summary>
		public int MoveUp(int index)
		{
			if (index <= 0) { return index; }
			object T = m_Tracks[index];
			m_Tracks[index] = m_Tracks[index - 1];
			m_Tracks[index - 1] = T;
			return index - 1;
		}

		/// <summary>Moves a track one place down and returns its new index.</summary>
		public int MoveDown(int index)
		{
			if (index >= m_Tracks.Count - 1) { return index; }
			object T = m_Tracks[index];
			m_Tracks[index] = m_Tracks[index + 1];
			m_Tracks[index + 1] = T;
			return index + 1;
		}
		#endregion
	}
}
