/*
 * Runs the calculator window when started with no arguments; otherwise reads a plan path and an
 * output folder from the switches and exports the plan as XML without showing a window.
 */
using System;
using System.Windows.Forms;

namespace ArchiCalcV10
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				Application.EnableVisualStyles();
				Application.Run(new FormArchiCalc());
				return;
			}
			string plan = null, folder = null;
			foreach (string arg in args)
			{
				// A switch's value is the rest of the same argument, so "-pplan.pla" gives
				// "plan.pla"; a repeated switch keeps its last value.
				if (arg.StartsWith("-p"))
					plan = arg.Substring(2);
				else if (arg.StartsWith("-xd"))
					folder = arg.Substring(3);
			}
			if (plan != null && folder != null)
				new FormArchiCalc().MakeXMLOutput(plan, folder);
			else
				Console.WriteLine("Usage: ArchiCalc -p'inputFileName.pla' -xd'outputFolderName'");
		}
	}
}
