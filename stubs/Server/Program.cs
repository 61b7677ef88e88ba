// The game server's stand-in: `dotnet run --project stubs/Server -- PORT`.
using System;
using System.Threading;

static class Program {

	public static void Main(string[] args) {
		new RankServer().Start(int.Parse(args[0]));
		Console.WriteLine("rank and time server on port " + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}
}
