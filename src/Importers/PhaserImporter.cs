using System;
using System.IO;
using System.Globalization;
using SmartStim.Signal_Generator;

namespace SmartStim.Importers
{
	/// <summary>
	/// Reads a plain text phaser session: one track a line,
	/// "seconds, left Hz, right Hz, left volume %, right volume %[, name]".
	/// Blank lines and lines starting with '#' are skipped. The README documents the format.
	/// </summary>
	public class PhaserImporter
	{
		private Stream m_Stream;

		public PhaserImporter(Stream S)
		{
			m_Stream = S;
		}

		/// <summary>
		/// Returns the session, or null when the file holds no track or a line it can't read.
		/// </summary>
		public Session Import(string SessionName, string Username)
		{
			Session S = null;
			StreamReader SR = new StreamReader(m_Stream);
			string Line;
			while ((Line = SR.ReadLine()) != null)
			{
				Line = Line.Trim();
				if (Line == "" || Line.StartsWith("#")) { continue; }
				string[] Fields = Line.Split(',');
				double[] Values = new double[5];
				if (Fields.Length < 5 || Fields.Length > 6) { return null; }
				for (int i = 0; i < 5; i++)
				{
					if (!double.TryParse(Fields[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out Values[i])) { return null; }
				}
				if (Values[0] <= 0 || Values[1] < 0 || Values[1] > 6000 || Values[2] < 0 || Values[2] > 6000
					|| Values[3] < 0 || Values[3] > 100 || Values[4] < 0 || Values[4] > 100) { return null; }

				Track T;
				if (S == null) { S = new Session(new Track(2)); T = S[0]; }
				else { S.AddTrack(S.Tracks - 1, S.Tracks); T = S[S.Tracks - 1]; }
				T.TrackTime = Values[0];
				T.TrackName = Fields.Length == 6 ? Fields[5].Trim() : "Track " + S.Tracks;
				T[0].BF = Values[1];
				T[1].BF = Values[2];
				T[0].Vol = Values[3] / 100;
				T[1].Vol = Values[4] / 100;
			}
			if (S != null)
			{
				S.Session_Name = SessionName;
				S.Creator_Username = Username;
			}
			return S;
		}
	}
}
