// Starts the game in the host: `dotnet run --project example -- [--save DIR] [FILE]`; commands come from FILE or
// standard input, one a line (see README). The save folder is --save DIR, else $FARM_SAVE, else ./save.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        string save = Environment.GetEnvironmentVariable("FARM_SAVE") ?? "save", file = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
            else file = args[i];
        }
        var input = file == null ? Console.In : new StreamReader(file);
        var host = new FarmHost(Path.GetFullPath(save), Console.Out);
        host.Start();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (!host.Execute(line)) return;
        }
        host.Execute("quit");
    }
}
