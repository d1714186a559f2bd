/*
 * Stores the single command-line argument as a name. It loads ExampleOptions through
 * OptionsManager, or creates and registers an empty one on the first run. It then prints the
 * previous name, sets and saves the new one, and reports the elapsed seconds from
 * PerfomanceCounter.
 */
using System;
using Utilities.Options;
using Utilities.Utils;

namespace Example
{
    public class ExampleOptions : IOptions
    {
        public string Name;
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: Example.exe NAME");
                return;
            }

            PerfomanceCounter.Start();
            ExampleOptions options = OptionsManager.GetOptions<ExampleOptions>();
            if (options == null)
            {
                options = new ExampleOptions();
                // Handing the fresh instance to SaveOptions is what lets the argument-free save
                // below write it.
                OptionsManager.SaveOptions(options);
            }

            Console.WriteLine(options.Name == null ? "No name was stored before." : "Name stored before: " + options.Name);
            options.Name = args[0];
            OptionsManager.SaveOptions();
            Console.WriteLine("Took {0} s.", PerfomanceCounter.Finish());
        }
    }
}
