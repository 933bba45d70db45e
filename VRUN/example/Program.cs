/*
 * Loads templates once from the first argument's folder, then retries generation into the second
 * argument's file until one try throws nothing.
 */
using System;
using System.IO;
using VRUN;

// Writes one generated map: VRUN.Example.exe <folder holding rooms\> <map file>
class Program
{
    static void Main(string[] args)
    {
        GlobalGenerator.reloadAllTemplates(Path.GetFullPath(args[0]));
        // Templates stay loaded across tries; only generation repeats.
        while (true)
        {
            try
            {
                Generator.GenerateMap(args[1]);
                break;
            }
            catch (Exception e)
            {
                Console.WriteLine("Generation failed, trying again: " + e.Message);
            }
        }
        Console.WriteLine("Map written to " + args[1]);
    }
}
