/*
 * Starts the program either as a window or as a command-line converter. With no arguments it runs
 * the main form; otherwise it collects an input file from a -p argument and an output folder from
 * an -xd argument, and, only when both were given, has a form instance that is never shown write
 * the XML output, else it prints usage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ArchiCalcV11
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)//the first executed
        {
            // Any argument at all selects command-line mode, even if none of them match.
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormArchiCalc());
            }
            else
            {
                String plaFileName = null;
                String outputFolderName = null;
                // Never passed to Application.Run; it serves only to call MakeXMLOutput.
                FormArchiCalc PseudoForm = new FormArchiCalc();
                foreach (String arg in args)
                {
                    // The prefix is cut off, so "-pplan.pla" yields "plan.pla"; a later matching
                    // argument overwrites an earlier one.
                    if (arg.StartsWith("-p"))
                    {
                        plaFileName = arg;
                        //removes the String "-p" from plaFileName
                        plaFileName = plaFileName.Remove(0, 2);
                    }
                    else if (arg.StartsWith("-xd"))
                    {
                        outputFolderName = arg;
                        //removes the String "-xd" from outputFolderName
                        outputFolderName = outputFolderName.Remove(0, 3);
                    }
                }
                if (plaFileName != null && outputFolderName != null)
                {
                    PseudoForm.MakeXMLOutput(plaFileName, outputFolderName);
                }
                else
                {
                    Console.WriteLine("Usage: ArchiCalc -p'inputFileName.pla'"
                        + " -xd'outputFolderName'");
                }
            }
        }
    }
}
