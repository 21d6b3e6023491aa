// The device shell's command line: one command a line on standard input, the screen after each.
using System;
using System.IO;

namespace PrisaRel.Device
{
    static class Program
    {
        static void Main(string[] args)
        {
            var data = Path.GetFullPath(args.Length > 0 ? args[0] : "phone-data");
            var phone = new Phone(typeof(LoaderActivity).Assembly, data);
            Console.Write(phone.Run("screen"));
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine("> " + line);
                Console.Write(phone.Run(line));
            }
        }
    }
}
