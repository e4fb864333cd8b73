// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX.DirectSound), which can't be had here:
// a plain sound device that plays nothing. A secondary buffer keeps the bytes written to it; while
// it plays, its play cursor moves at the format's byte rate, wraps around the buffer (looping) and
// signals the position notifications it passes, as the real device does.
using System;
using System.Collections;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Microsoft.DirectX.DirectSound
{
	public enum CooperativeLevel { Priority = 2 }

	public enum WaveFormatTag { Pcm = 1 }

	[Flags]
	public enum BufferPlayFlags { Default = 0, Looping = 1 }

	[Flags]
	public enum LockFlag { None = 0 }

	public class SoundException : Exception
	{
	}

	public struct DeviceInformation
	{
		public Guid DriverGuid;
		public string Description;
	}

	/// <summary>
	/// The sound devices of the machine: here only the default one (Guid.Empty).
	/// </summary>
	public class DevicesCollection : IEnumerable
	{
		private DeviceInformation[] m_Devices;

		public DevicesCollection()
		{
			DeviceInformation Default = new DeviceInformation();
			Default.DriverGuid = Guid.Empty;
			Default.Description = "Primary Sound Driver";
			m_Devices = new DeviceInformation[] { Default };
		}

		public IEnumerator GetEnumerator() { return m_Devices.GetEnumerator(); }
	}

	public class Device
	{
		public Device() { }

		public Device(Guid driverGuid) { }

		public void SetCooperativeLevel(System.Windows.Forms.Control owner, CooperativeLevel level) { }
	}

	public struct WaveFormat
	{
		public WaveFormatTag FormatTag { get; set; }
		public short Channels { get; set; }
		public int SamplesPerSecond { get; set; }
		public int AverageBytesPerSecond { get; set; }
		public short BlockAlign { get; set; }
		public short BitsPerSample { get; set; }
	}

	public class BufferDescription : IDisposable
	{
		public BufferDescription(WaveFormat format) { Format = format; }

		public WaveFormat Format { get; set; }
		public int BufferBytes { get; set; }
		public bool ControlPositionNotify { get; set; }
		public bool GlobalFocus { get; set; }

		public void Dispose() { }
	}

	public struct BufferPositionNotify
	{
		public int Offset;
		public IntPtr EventNotifyHandle;
	}

	public class SecondaryBuffer : IDisposable
	{
		private readonly object m_Lock = new object();
		private byte[] m_Data;
		private WaveFormat m_Format;
		private bool m_Disposed = false;
		private bool m_Playing = false;
		private bool m_Looping = false;
		private int m_PlayPosition = 0;
		private int m_PlayRun = 0;
		private BufferPositionNotify[] m_Notifications = new BufferPositionNotify[0];
		private EventWaitHandle[] m_NotifyEvents = new EventWaitHandle[0];

		public SecondaryBuffer(BufferDescription description, Device parent)
		{
			m_Format = description.Format;
			m_Data = new byte[description.BufferBytes];
		}

		public WaveFormat Format { get { return m_Format; } }

		public bool Disposed { get { return m_Disposed; } }

		public int PlayPosition { get { lock (m_Lock) { return m_PlayPosition; } } }

		public void Play(int priority, BufferPlayFlags flags)
		{
			lock (m_Lock)
			{
				m_Looping = (flags & BufferPlayFlags.Looping) != 0;
				if (m_Playing) { return; }
				m_Playing = true;
				// A cursor thread left over from an earlier Play sees the new run number and ends.
				m_PlayRun++;
				int Run = m_PlayRun;
				Thread PlayThread = new Thread(delegate() { RunPlayCursor(Run); });
				PlayThread.IsBackground = true;
				PlayThread.Start();
			}
		}

		public void Stop()
		{
			lock (m_Lock) { m_Playing = false; }
		}

		public void SetCurrentPosition(int newPosition)
		{
			lock (m_Lock) { m_PlayPosition = newPosition % m_Data.Length; }
		}

		/// <summary>
		/// Copies data (an array of a primitive type, e.g. byte[] or short[]) into the buffer at
		/// offset; what does not fit before the end of the buffer continues at its start.
		/// </summary>
		public void Write(int bufferStartingLocation, Array data, LockFlag flags)
		{
			int Length = System.Buffer.ByteLength(data);
			lock (m_Lock)
			{
				int First = Math.Min(Length, m_Data.Length - bufferStartingLocation);
				System.Buffer.BlockCopy(data, 0, m_Data, bufferStartingLocation, First);
				if (Length > First) { System.Buffer.BlockCopy(data, First, m_Data, 0, Math.Min(Length - First, m_Data.Length)); }
			}
		}

		/// <summary>
		/// Returns a copy of length bytes of the buffer from offset (not part of DirectSound; lets
		/// tests see what was written).
		/// </summary>
		public byte[] Read(int offset, int length)
		{
			byte[] Copy = new byte[length];
			lock (m_Lock) { System.Buffer.BlockCopy(m_Data, offset, Copy, 0, length); }
			return Copy;
		}

		public void Dispose()
		{
			lock (m_Lock)
			{
				m_Playing = false;
				m_Disposed = true;
			}
		}

		internal void SetNotifications(BufferPositionNotify[] positions)
		{
			EventWaitHandle[] Events = new EventWaitHandle[positions.Length];
			for (int i = 0; i < positions.Length; i++)
			{
				// The handle comes from WaitHandle.Handle; this wrapper signals that same event
				// without owning it.
				Events[i] = new EventWaitHandle(false, EventResetMode.AutoReset);
				Events[i].SafeWaitHandle = new SafeWaitHandle(positions[i].EventNotifyHandle, false);
			}
			lock (m_Lock)
			{
				m_Notifications = (BufferPositionNotify[])positions.Clone();
				m_NotifyEvents = Events;
			}
		}

		/// <summary>
		/// Moves the play cursor every few milliseconds by the bytes due at the format's byte rate
		/// (whole blocks), and signals each notification whose offset it passes.
		/// </summary>
		private void RunPlayCursor(int Run)
		{
			System.Diagnostics.Stopwatch Clock = System.Diagnostics.Stopwatch.StartNew();
			long BytesPlayed = 0;
			int BlockAlign = Math.Max((int)m_Format.BlockAlign, 1);
			while (true)
			{
				Thread.Sleep(2);
				lock (m_Lock)
				{
					if (!m_Playing || Run != m_PlayRun) { return; }
					long Due = (long)(Clock.Elapsed.TotalSeconds * m_Format.AverageBytesPerSecond) / BlockAlign * BlockAlign;
					long Advance = Due - BytesPlayed;
					if (Advance <= 0) { continue; }
					BytesPlayed = Due;

					long From = m_PlayPosition;
					long To = From + Advance;
					for (int i = 0; i < m_Notifications.Length; i++)
					{
						// An offset is passed when it lies in (From, To] of the unwrapped cursor,
						// once per loop that the advance covers.
						long Offset = m_Notifications[i].Offset;
						long FirstPass = Offset > From ? Offset : Offset + m_Data.Length * ((From - Offset) / m_Data.Length + 1);
						if (FirstPass <= To) { m_NotifyEvents[i].Set(); }
					}
					if (To >= m_Data.Length && !m_Looping)
					{
						m_PlayPosition = 0;
						m_Playing = false;
						return;
					}
					m_PlayPosition = (int)(To % m_Data.Length);
				}
			}
		}
	}

	public class Notify
	{
		private SecondaryBuffer m_Buffer;

		public Notify(SecondaryBuffer buffer) { m_Buffer = buffer; }

		public void SetNotificationPositions(BufferPositionNotify[] positionArray)
		{
			m_Buffer.SetNotifications(positionArray);
		}
	}
}
