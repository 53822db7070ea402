using System;
using System.IO;

/// <summary>
/// The start: plays Unity's part. Registers the scenes and assets, then reads commands, one a line,
/// from a script file given as argument or from stdin, and runs frames between them.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.Register();
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            try
            {
                Commands.Run(line);
                Services.EchoTip();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + line + ": " + e);
            }
        }
        return 0;
    }
}
