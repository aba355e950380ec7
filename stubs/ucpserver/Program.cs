// Stand-in for the UCP telephony server: the console program that loads the configuration, serves the stand-in and takes commands.
using System;
using System.Diagnostics;
using System.IO;

namespace ucpserver
{
	public static class Program
	{
		/// <summary>Argument: the configuration file (default ucpserver.properties next to the program).</summary>
		public static void Main(string[] args)
		{
			Trace.Listeners.Add(new ConsoleTraceListener());
			string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ucpserver.properties");
			java.util.Properties configuration = UcpServerStandIn.loadConfiguration(path);
			UcpServerStandIn standIn = new UcpServerStandIn(configuration);
			standIn.addServing(new DirectUcpServing(standIn));
			standIn.addServing(new XmppUcpServing(standIn, configuration));
			standIn.addServing(new HttpUcpServing(standIn, configuration));
			standIn.start();
			Console.WriteLine("UCP server stand-in running. Commands: ring <login> <fromNumber> [<toNumber>], quit");
			for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
				Console.WriteLine(standIn.execute(line));
			standIn.stop();
		}
	}
}
