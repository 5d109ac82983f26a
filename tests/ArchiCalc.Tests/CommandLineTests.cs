/*
 * Runs both programs as separate mono processes and checks what they do from the command line. A
 * run with no arguments shows the main window. A run with both switches exports a generated plan,
 * and the test reads the XML files back to check totals, nesting and column names. A run missing a
 * switch prints the usage. A missing plan gives a failing exit code, a log entry and no output.
 * Each test works in a new plan folder from Ui.NewPlanFolder, and Ui.Run records the exit code
 * that the last test reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace ArchiCalc.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// Both program types, so each theory runs once against V10 and once against V11.
        /// </summary>
        public static readonly TheoryData<Type> Programs = new TheoryData<Type>
        {
            typeof(ArchiCalcV10.FormArchiCalc), typeof(ArchiCalcV11.FormArchiCalc)
        };

        [Theory]
        [InlineData(typeof(ArchiCalcV10.FormArchiCalc), "Archi Calc V10")]
        [InlineData(typeof(ArchiCalcV11.FormArchiCalc), "Archi Calc V11")]
        public void NoArguments_OpensTheMainWindow(Type program, string title)
        {
            // StartWindow runs the program's real entry point with no arguments and returns the
            // window after closing it.
            Form shown = Ui.StartWindow(program);
            Assert.Equal(title, shown.Text);
            Assert.NotNull(shown.BackgroundImage);
        }

        [Theory, MemberData(nameof(Programs))]
        public void Export_WritesTheSevenPairsWithTotalsNestingAndRenamedColumns(Type program)
        {
            string dir = Ui.NewPlanFolder();
            string output = Path.Combine(dir, "out");
            Directory.CreateDirectory(output);
            // Each whole switch is quoted, prefix included, so a path with spaces stays in one
            // argument and its value still follows the prefix directly.
            Ui.Run("mono", "\"" + Ui.Exe(program) + "\" \"-p" + Path.Combine(dir, "plan.pla") + "\" \"-xd" + output + "\"", dir);

            // Fourteen files beginning with normAG are the seven pairs that the test name counts.
            Assert.Equal(14, Ui.Outputs(output).Length);
            XElement[] totals = XDocument.Load(Path.Combine(output, "normAGkomponente.xml")).Root.Elements("komponenta").ToArray();
            // Looks up the one komponenta element with the given Code and returns its Kolicina
            // text; Single throws if the code is missing or appears twice.
            Func<string, string> total = code => totals.Single(k => (string)k.Element("Code") == code).Element("Kolicina").Value;
            Assert.Equal("12.5", total("C-01"));
            Assert.Equal("0.27", total("C-02"));
            Assert.Equal("0.5", total("M-01"));
            Assert.Equal("0", total("D-01"));
            Assert.Equal(5, totals.Length);
            Assert.Equal("0.5", XDocument.Load(Path.Combine(output, "normAGelementi.xml")).Root.Elements("element")
                .Single(e => (string)e.Element("idelementa") == "11").Element("base_elevation").Value);
            XElement slab = XDocument.Load(Path.Combine(output, "normAGlinkelementikomponente.xml")).Root
                .Elements("LinkElemenatKomponenta").Single(e => (string)e.Element("idelementa") == "61");
            Assert.Equal("S-01", (string)slab.Element("UserID"));
            Assert.Equal(new[] { "Concrete", "Reinforcement" }, slab.Elements("komponentauelementu").Select(k => (string)k.Element("nazivkomponente")));
            // Only checks that the first rad element has a Code child, which is the renamed
            // column.
            Assert.NotNull(XDocument.Load(Path.Combine(output, "normAGradovi.xml")).Root.Element("rad").Element("Code"));
            Assert.Equal(2, XDocument.Load(Path.Combine(output, "normAGstories.xml")).Root.Elements("story").Count());
        }

        [Theory, MemberData(nameof(Programs))]
        public void ASwitchMissing_PrintsTheUsage(Type program)
        {
            string dir = Ui.NewPlanFolder();
            string output = Ui.Run("mono", "\"" + Ui.Exe(program) + "\" \"-p" + Path.Combine(dir, "plan.pla") + "\"", dir);
            Assert.StartsWith("Usage: ArchiCalc -p", output);
            // The usage path must leave the plan folder without any normAG file.
            Assert.Empty(Ui.Outputs(dir));
        }

        [Theory, MemberData(nameof(Programs))]
        public void APlanThatIsNotThere_IsLoggedAndFailsTheRunAndNothingIsWritten(Type program)
        {
            string dir = Ui.NewPlanFolder();
            Ui.Run("mono", "\"" + Ui.Exe(program) + "\" \"-p" + Path.Combine(dir, "missing.pla") + "\" \"-xd" + dir + "\"", dir);
            // Ui.ExitCode holds the exit code of the run just above.
            Assert.NotEqual(0, Ui.ExitCode);
            Assert.Contains("Failed", File.ReadAllText(Path.Combine(dir, "LogInfo.txt")));
            Assert.Empty(Ui.Outputs(dir));
            // Opening a missing plan must not create an empty file under that name.
            Assert.False(File.Exists(Path.Combine(dir, "missing.pla")));
        }
    }
}
