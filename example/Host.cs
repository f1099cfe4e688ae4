// A stand-in for the script host, which is not to be had here: it finds the functions of
// src/API.cs by their Name and calls them with the arguments of each line of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Sputnik;

public static class Host
{
    private static readonly Dictionary<string, SPKDLLImport> functions = typeof(SPKDLLImport).Assembly.GetTypes()
        .Where(t => t.IsSubclassOf(typeof(SPKDLLImport)) && !t.IsAbstract)
        .Select(t => (SPKDLLImport)Activator.CreateInstance(t))
        .ToDictionary(f => f.Name);

    public static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Handle(line));
        }
    }

    // A line is a name and its arguments: "text" is a string, a whole number a long, and @ with
    // hex digits is copied into unmanaged memory and passed as its address.
    public static string Handle(string line)
    {
        var memory = new List<IntPtr>();
        try
        {
            var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();
            var args = new List<Computable>();
            foreach (var word in words.Skip(1))
            {
                object value;
                if (word.StartsWith("\""))
                {
                    value = word.Substring(1, word.Length - 2);
                }
                else if (word.StartsWith("@"))
                {
                    var bytes = Convert.FromHexString(word.Substring(1));
                    var address = Marshal.AllocHGlobal(bytes.Length);
                    Marshal.Copy(bytes, 0, address, bytes.Length);
                    memory.Add(address);
                    value = address;
                }
                else
                {
                    value = long.Parse(word, CultureInfo.InvariantCulture);
                }
                args.Add(new Computable(new SV { RealSv = value }));
            }
            var rs = new ReturnStruct();
            functions[words.FirstOrDefault() ?? ""].Call(rs, args, new STACK(), new STACK(), null);
            return Convert.ToString((object)rs.Sv.RealSv, CultureInfo.InvariantCulture);
        }
        catch (Exception e)
        {
            return "error: " + e.Message;
        }
        finally
        {
            memory.ForEach(Marshal.FreeHGlobal);
        }
    }
}
