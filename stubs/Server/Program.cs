// Console entry of the stand-in SmartStim server (see ChatServer.cs): listens on the SmartStim port
// until the process is stopped (Ctrl+C or kill).
using System;
using System.Threading;
using SmartStim.Client.Common;

namespace SmartStimServer
{
	static class Program
	{
		static void Main()
		{
			new ChatServer { Log = Console.Out }.Start(SmartStimShared.DefaultPort);
			Console.WriteLine("SmartStim stand-in server on port " + SmartStimShared.DefaultPort + "; Ctrl+C or kill stops it.");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
