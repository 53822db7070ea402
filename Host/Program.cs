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
        Play(args.Length > 0 ? new StreamReader(args[0]) : Console.In, args.Length > 0 ? Path.GetDirectoryName(args[0]) : "");
        return 0;
    }

    // "run FILE" plays another script (its path taken from this script's folder); false once "quit" is read
    static bool Play(TextReader input, string folder)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") return false;
            try
            {
                if (line.StartsWith("run "))
                {
                    string file = Path.Combine(folder, line.Substring(4));
                    if (!Play(new StreamReader(file), Path.GetDirectoryName(file))) return false;
                    continue;
                }
                Commands.Run(line);
                Services.EchoTip();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + line + ": " + e);
            }
        }
        return true;
    }
}
