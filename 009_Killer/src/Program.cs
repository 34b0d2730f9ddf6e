/*
 * Kills the process whose numeric id is the first command-line argument and reports whether it was
 * killed or not found.
 */
using System;
using System.Diagnostics;

namespace Killer
{
    class Program
    {
        static void Main(string[] args)
        {
            // A missing or non-numeric argument ends the program silently.
            if ( args.Length == 0)
            {
                return;
            }

            int id = 0;
            if( ! int.TryParse(args[0], out id))
            {
                return;
            }

            try
            {
                Process proc = Process.GetProcessById(id);
                proc.Kill();
                Console.WriteLine("Process id=" + id + " killed!");
            }
            catch( InvalidOperationException)
            {
                Console.WriteLine("Process id=" + id + " not found!");
            }
            catch( ArgumentException)
            {
                // GetProcessById throws this when no process has the id, so it is reported the
                // same as the other not-found case.
                Console.WriteLine("Process id=" + id + " not found!");
            }
        }
    }
}
