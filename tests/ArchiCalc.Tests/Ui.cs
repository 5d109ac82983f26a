/*
 * Helpers that drive the WinForms programs from tests and one shared fixture base. Ui creates plan
 * folders with sqlite3, runs external processes, and reaches fields and handlers through
 * reflection. Answer and StartWindow use timers to handle modal dialogs and windows that would
 * otherwise block the test thread. FormFixture shows a form and makes a plan folder per test, then
 * disposes both. Its Open goes through the program's own open handler, whose name each subclass
 * passes in. Test parallelization is off for the assembly because these helpers share static state
 * such as ExitCode and work on the open forms of one process.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArchiCalc.Tests
{
    /// <summary>A shown main window and a folder holding a new plan for it.</summary>
    public abstract class FormFixture<TForm> : IDisposable where TForm : Form, new()
    {
        /// <summary>
        /// Every fixture instance gets its own folder with a new plan.pla.
        /// </summary>
        protected readonly string dir = Ui.NewPlanFolder();
        protected readonly TForm form = new TForm();
        /// <summary>
        /// Name of the form's open-plan handler, which differs between the two programs.
        /// </summary>
        readonly string openHandler;

        protected FormFixture(string openHandler)
        {
            this.openHandler = openHandler;
            // Shown here so that handlers and dialogs run against a visible, created window.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        protected T Get<T>(string field)
        {
            return Ui.Get<T>(form, field);
        }

        protected void Open(string plan = "plan.pla")
        {
            // The handler blocks on its file dialog, so Answer types the path and presses Open;
            // any error box is confirmed.
            Ui.Answer(() => Ui.Call(form, openHandler), d => Ui.OpenFile(d, Path.Combine(dir, plan)));
        }

        /// <summary>Opens the plan, then a file that is no plan, whose failure is confirmed.</summary>
        protected void OpenAGoodThenABadPlan()
        {
            Open();
            // Plain text rather than a plan, so the second open fails and its message box is
            // confirmed by Answer.
            File.WriteAllText(Path.Combine(dir, "bad.pla"), "not a plan");
            Open("bad.pla");
        }

        /// <summary>Whether this process holds a file of the plan's folder open.</summary>
        protected bool HoldsAPlanOpen()
        {
            // Lists this process's descriptors under /proc and checks whether any link target lies
            // in the plan folder.
            return Ui.Run("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd", dir).Contains(dir);
        }
    }

    /// <summary>Drives the programs as a user would: their starts, their handlers and their dialogs.</summary>
    static class Ui
    {
        /// <summary>
        /// Lets Get and Call reach private members as well as public ones, both instance and
        /// static.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// The nearest folder at or above the test binaries that has a "stubs" folder; the SQL
        /// script for new plans is read from there.
        /// </summary>
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // When BaseDirectory ends in a separator, the first step only strips it, so the folder
            // itself is checked twice.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>A new folder holding plan.pla, made from the stand-in's SQL script. Its name has digits
        /// only: a printed "ff" becomes a ligature that pdftotext does not read back.</summary>
        public static string NewPlanFolder()
        {
            // The hash is cast to uint and then kept to at most eight digits: a hash of -5 becomes
            // 4294967291 and then 94967291.
            string dir = Path.Combine(Path.GetTempPath(), "archicalc-" + (uint)Guid.NewGuid().GetHashCode() % 100000000);
            Directory.CreateDirectory(dir);
            // sqlite3 runs the script's .read command, which builds plan.pla inside the new
            // folder.
            Run("sqlite3", "\"" + Path.Combine(dir, "plan.pla") + "\" \".read '" + Path.Combine(Root, "stubs/odbc/plan.sql") + "'\"", dir);
            return dir;
        }

        /// <summary>
        /// Exit code of the most recent Run, read by tests after the call.
        /// </summary>
        public static int ExitCode;

        public static string Run(string program, string arguments, string workingDirectory)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.WorkingDirectory = workingDirectory;
            // Set on every child process, including tools other than mono.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Output and error text come back joined in one string, so tests search the two
                // together.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                ExitCode = process.ExitCode;
                return output;
            }
        }

        public static string Exe(Type form)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, form.Namespace + ".exe");
        }

        public static T Get<T>(object target, string field)
        {
            // Throws NullReferenceException when no field has that name, so a misspelt name fails
            // the test.
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method)
        {
            // Prefers the event-handler form (object, EventArgs) and falls back to a method with
            // no parameters.
            MethodInfo info = target.GetType().GetMethod(method, Any, null, new[] { typeof(object), typeof(EventArgs) }, null)
                ?? target.GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
            // Handlers get a null sender and EventArgs.Empty.
            object[] args = info.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty };
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception with its stack, so the test reports that
                // exception rather than TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                // Never reached; it is there because the compiler cannot tell that Throw does not
                // return.
                throw;
            }
        }

        /// <summary>Runs action and hands the first modal dialog it opens to answer (a message box is
        /// confirmed).</summary>
        public static void Answer(Action action, Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread, so while action sits in a modal dialog's
            // message loop, the ticks still run and can see that dialog.
            using (Timer timer = new Timer())
            {
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    // Iterates over a copy because closing a form inside the loop changes
                    // Application.OpenForms.
                    foreach (Form form in new ArrayList(Application.OpenForms))
                    {
                        // Message boxes are found by form type name, and every one open is
                        // confirmed on every tick.
                        if (form.Modal && form.GetType().Name == "MessageBoxForm")
                        {
                            Press(form, "OK");
                        }
                        else if (form.Modal && answer != null)
                        {
                            // answer is cleared before the call, so it runs at most once; later
                            // ticks only confirm message boxes.
                            Action<Form> first = answer;
                            answer = null;
                            first(form);
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Starts a program with no arguments, as a user does, and closes its window once shown.</summary>
        public static Form StartWindow(Type form)
        {
            // Stays null when no window of that type became visible before the entry point
            // returned.
            Form shown = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 500;
                timer.Tick += delegate
                {
                    foreach (Form open in new ArrayList(Application.OpenForms))
                    {
                        if (open.GetType() == form && open.Visible)
                        {
                            // Stopped before closing, so a later tick cannot close a second
                            // window.
                            timer.Stop();
                            shown = open;
                            // Closing the window ends Application.Run inside Main, and that lets
                            // the Invoke below return.
                            open.Close();
                        }
                    }
                };
                timer.Start();
                // Runs Main with an empty array, which takes the window path and blocks until the
                // timer closes the window.
                form.Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            return shown;
        }

        public static Control Find(Control parent, Predicate<Control> match)
        {
            foreach (Control child in parent.Controls)
            {
                if (match(child))
                    return child;
                // Searches depth-first, each child's subtree before the next sibling, and returns
                // the first match.
                Control found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void Press(Form dialog, string text)
        {
            ((IButtonControl)Find(dialog, c => c is IButtonControl && c.Text == text)).PerformClick();
        }

        public static void OpenFile(Form dialog, string path)
        {
            // The editable combo box is the file name box; combo boxes in DropDownList style are
            // skipped.
            Find(dialog, c => c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            Press(dialog, "Open");
        }

        /// <summary>Chooses a folder in Mono's folder dialog, whose tree starts at the desktop, and presses OK.</summary>
        public static void ChooseFolder(Form dialog, string path)
        {
            TreeView tree = (TreeView)Find(dialog, c => c is TreeView);
            // Takes the first node under the tree's root and sets its non-public RealPath to the
            // wanted folder, so selecting that node and pressing OK chooses path.
            TreeNode node = tree.Nodes[0].Nodes[0];
            node.GetType().GetProperty("RealPath", Any).SetValue(node, path, null);
            tree.SelectedNode = node;
            Press(dialog, "OK");
        }

        public static string[] Outputs(string folder)
        {
            // Only files directly in the folder whose names begin with normAG count.
            return Directory.GetFiles(folder, "normAG*");
        }
    }
}
