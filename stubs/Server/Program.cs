// Console entry of the stand-in SmartStim server (see ChatServer.cs): listens on the SmartStim port, or
// the one given as the first argument, until Enter or Ctrl+C; without a terminal it runs until killed.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using SmartStim.Client.Common;

namespace SmartStimServer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port = SmartStimShared.DefaultPort;
			if (args.Length > 0 && !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: SmartStimServer [port]");
				return 2;
			}
			ChatServer chat = new ChatServer { Log = Console.Out };
			try
			{
				chat.Start(port);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			Console.WriteLine("SmartStim stand-in server on port " + port + "; Enter or Ctrl+C stops it.");

			ManualResetEvent stop = new ManualResetEvent(false);
			// On Mono, hooking Ctrl+C sets up the terminal driver, which clears the screen; there Ctrl+C's
			// default, ending the process, closes the connections as well.
			if (Environment.OSVersion.Platform != PlatformID.Unix)
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			new Thread(() => WaitForEnter(stop)) { IsBackground = true }.Start();
			stop.WaitOne();
			chat.Stop();
			return 0;
		}

		// Only a terminal is read: a line typed there stops the server. Anything else (no input, a closed
		// stdin whose descriptor the runtime may have reused, a file) is left alone, so it runs on. The
		// raw stream is read so the console's own terminal handling stays out of it.
		static void WaitForEnter(ManualResetEvent stop)
		{
			try
			{
				bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
				if (unix ? isatty(0) != 1 : Console.IsInputRedirected) return;
				// A background job reading its terminal would be stopped by SIGTTIN; ignored, the read just fails.
				if (unix) signal(SIGTTIN, SIG_IGN);
				if (new StreamReader(Console.OpenStandardInput()).ReadLine() != null) stop.Set();
			}
			catch (Exception)
			{
			}
		}

		const int SIGTTIN = 21;
		static readonly IntPtr SIG_IGN = (IntPtr)1;
		[DllImport("libc")]
		static extern IntPtr signal(int signum, IntPtr handler);
		[DllImport("libc")]
		static extern int isatty(int fd);
	}
}
