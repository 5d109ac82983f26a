/*
 * Tests the print panel of both programs in-process, through reflection on their handlers and
 * fields. Opened creates the chosen form, opens the plan through the file dialog and shows the
 * print panel, and it returns the panel's PrintableListView. Choose selects a list in the combo
 * box and calls the program's fill handler. PrintToPdf presses Print and waits for a new PDF to
 * settle in the PDF folder, and the tests read that PDF back with pdftotext or pdfinfo. The V10
 * property picks between the two programs' handler names, so every test must call Opened first.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using List = PrintableListView.PrintableListView;

namespace ArchiCalc.Tests
{
    /// <summary>The print panel of both programs, with a plan open and CUPS-PDF as the printer.</summary>
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// Program keys that Opened maps to the two form types.
        /// </summary>
        public static readonly TheoryData<string> Programs = new TheoryData<string> { "V10", "V11" };
        readonly string dir = Ui.NewPlanFolder();
        /// <summary>
        /// Set only by Opened; every test here calls it, so Dispose always has a form to dispose.
        /// </summary>
        Form form;

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        bool V10
        {
            // True for the V10 form; the handler names passed to Ui.Call differ between the two
            // programs.
            get { return form is ArchiCalcV10.FormArchiCalc; }
        }

        List Opened(string program)
        {
            form = program == "V10" ? (Form)new ArchiCalcV10.FormArchiCalc() : new ArchiCalcV11.FormArchiCalc();
            form.Show();
            // The open handler shows a modal file dialog, so Answer types the plan path into it
            // while the handler waits.
            Ui.Answer(() => Ui.Call(form, V10 ? "ButtonOpenPlanClick" : "buttonOpenPlan_Click"), d => Ui.OpenFile(d, Path.Combine(dir, "plan.pla")));
            // The preview button opens the print panel, which fills the list.
            Ui.Call(form, V10 ? "ButtonPreviewClick" : "buttonPreview_Click");
            return Ui.Get<List>(form, "m_list");
        }

        void Choose(int list)
        {
            Ui.Get<ComboBox>(form, "comboBoxPrint").SelectedIndex = list;
            // V10 fills the list through FillList and V11 through its combo box change handler, so
            // the test calls the right handler after setting the index.
            Ui.Call(form, V10 ? "FillList" : "comboBoxPrintChanged");
        }

        string PrintToPdf()
        {
            // The folder in the user's home where the PDF printer writes its files.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // Set one second early so that a PDF stamped within the same second as the click still
            // counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Ui.Call(form, V10 ? "M_btnPrintClick" : "m_btnPrint_Click");
            // Up to 120 checks half a second apart, about one minute; the Sleep runs after each
            // failed check.
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
            {
                FileInfo pdf = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").FirstOrDefault(f => f.LastWriteTime > start) : null;
                // The PDF must have gone unchanged for two seconds before it counts as finished.
                if (pdf != null && pdf.LastWriteTime < DateTime.Now.AddSeconds(-2))
                    return pdf.FullName;
            }
            throw new TimeoutException("no PDF came out of the printer");
        }

        [Fact]
        public void V11_PrintPanel_OpensOverTheGrid_AndPrintCloseRestoresItsVisibility()
        {
            List list = Opened("V11");
            Assert.False(Ui.Get<DataGridView>(form, "dataGridViewElementi").Visible);
            Assert.True(list.Visible && Ui.Get<Button>(form, "buttonPreview").Visible && Ui.Get<Button>(form, "m_btnPrint").Visible
                && Ui.Get<Button>(form, "buttonPrintSetup").Visible && Ui.Get<CheckBox>(form, "m_cbFitToPage").Visible);
            Ui.Call(form, "buttonPrintClose_Click");
            // Closing the panel hides the list, and the elements grid stays hidden because it was
            // not on screen before.
            Assert.False(list.Visible || Ui.Get<DataGridView>(form, "dataGridViewElementi").Visible);
            Ui.Call(form, "buttonElementi_Click");
            Ui.Call(form, "buttonPreview_Click");
            Ui.Call(form, "buttonPrintClose_Click");
            Assert.True(Ui.Get<DataGridView>(form, "dataGridViewElementi").Visible);
            Ui.Call(form, "buttonKomponente_Click");
            Ui.Call(form, "buttonPreview_Click");
            // A lower child index is nearer the front, so the list is drawn over the components
            // grid.
            Assert.True(form.Controls.GetChildIndex(list) < form.Controls.GetChildIndex(Ui.Get<DataGridView>(form, "dataGridViewKomponente")));
        }

        [Fact]
        public void V10_PrintPanel_PreselectsTheViewOnScreen_AndPrintCloseRestoresTheGrid()
        {
            List list = Opened("V10");
            // The elements view is on screen after opening, so the panel preselects list 0.
            Assert.Equal(0, Ui.Get<ComboBox>(form, "comboBoxPrint").SelectedIndex);
            Ui.Call(form, "ButtonPrintCloseClick");
            Assert.False(list.Visible || Ui.Get<DataGridView>(form, "dataGridViewPlan").Visible);
            // Each pair holds a view button and the list index the panel should preselect for that
            // view.
            foreach (var view in new[] { Tuple.Create("ButtonKomponenteClick", 1), Tuple.Create("ButtonKomponenteElementiClick", 4) })
            {
                Ui.Call(form, view.Item1);
                Ui.Call(form, "ButtonPreviewClick");
                Assert.Equal(view.Item2, Ui.Get<ComboBox>(form, "comboBoxPrint").SelectedIndex);
                Assert.False(Ui.Get<DataGridView>(form, "dataGridViewPlan").Visible);
                Ui.Call(form, "ButtonPrintCloseClick");
                Assert.True(Ui.Get<DataGridView>(form, "dataGridViewPlan").Visible);
            }
        }

        [Theory]
        [InlineData("V10", new[] { 8, 8, 3, 8, 4 }, new[] { "Elements in ", "Components in ", "Works in ", "Elements Link Components in ", "Elements Link Works in " })]
        [InlineData("V11", new[] { 8, 8, 3 }, new[] { "Elements in ", "Components in ", "Works in " })]
        public void ListChoice_FillsTheChosenTable_WithTitleAlignedHeadersAndFit(string program, int[] rows, string[] titles)
        {
            List list = Opened(program);
            // Walking from the last list down to 0 changes SelectedIndex at every step and leaves
            // the elements list filled for the column checks below.
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                Choose(i);
                Assert.Equal(rows[i], list.Items.Count);
                // The title is the list name, then the full plan path, then " project".
                Assert.Equal(titles[i] + Path.Combine(dir, "plan.pla") + " project", list.Title);
            }
            // Numeric columns such as height are right-aligned and text columns are left-aligned,
            // and DrawRow prints them that way.
            Assert.Equal(HorizontalAlignment.Right, list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "height").TextAlign);
            Assert.Equal(HorizontalAlignment.Left, list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "tipelementa").TextAlign);
            Assert.True(list.FitToPage);
            // FitToPage follows the check box only when the list is filled again, hence the
            // Choose(0) after unchecking it.
            Ui.Get<CheckBox>(form, "m_cbFitToPage").Checked = false;
            Choose(0);
            Assert.False(list.FitToPage);
        }

        [Theory, MemberData(nameof(Programs))]
        public void Preview_ShowsThePagesInThePreviewDialog(string program)
        {
            Opened(program);
            Type dialog = null;
            // Records the type of the first modal dialog that the preview button opens, then
            // closes it.
            Ui.Answer(() => Ui.Call(form, V10 ? "ButtonPreviewClick1" : "buttonPreview_Click_1"), d => { dialog = d.GetType(); d.Close(); });
            Assert.Equal(typeof(PrintPreviewDialog), dialog);
        }

        [Theory, MemberData(nameof(Programs))]
        public void Print_AfterPreview_APdfWithTitleHeadersAndRowsComesOut(string program)
        {
            Opened(program);
            Choose(2);
            // Previewing first checks that PrintPreview restores the document's print controller,
            // so the next Print still reaches the printer.
            Ui.Answer(() => Ui.Call(form, V10 ? "ButtonPreviewClick1" : "buttonPreview_Click_1"), d => d.Close());
            string text = Ui.Run("pdftotext", "\"" + PrintToPdf() + "\" -", dir);
            Assert.Contains("Works in " + Path.Combine(dir, "plan.pla") + " project", text);
            Assert.Contains("shorttext", text);
            Assert.Contains("Brick wall", text);
        }

        [Theory, MemberData(nameof(Programs))]
        public void PrintSetup_TheChoiceIsUsedByTheNextPrint(string program)
        {
            Opened(program);
            Ui.Answer(() => Ui.Call(form, V10 ? "ButtonPrintSetupClick" : "buttonPrintSetup_Click"), d =>
            {
                ((RadioButton)Ui.Find(d, c => c is RadioButton && c.Text.Replace("&", "") == "Landscape")).Checked = true;
                Ui.Press(d, "OK");
            });
            string info = Ui.Run("pdfinfo", "\"" + PrintToPdf() + "\"", dir);
            // Keeps the positive numbers from the "Page size:" line, so "Page size: 842 x 595 pts"
            // gives [842, 595], which is width and then height.
            double[] size = info.Split('\n').Single(l => l.StartsWith("Page size:")).Split(' ').Select(w => double.TryParse(w, out double n) ? n : 0).Where(n => n > 0).ToArray();
            Assert.True(size[0] > size[1], info);
        }
    }
}
