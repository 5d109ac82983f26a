/*
 * Tests the V10 main window in-process through FormFixture, calling its handlers by name and
 * reading its private tables, grids and buttons. It covers opening a plan, including twice and
 * after a failure, as well as cancelling, each view button filling the shared grid, export to a
 * chosen folder or cancelled, and closing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchiCalcV10;
using Xunit;

namespace ArchiCalc.Tests
{
    public class V10Tests : FormFixture<FormArchiCalc>
    {
        public V10Tests() : base("ButtonOpenPlanClick")
        {
        }

        [Fact]
        public void OpenPlan_LoadsTotalsAndEnablesTheButtons_AlsoASecondTime()
        {
            Open();
            // A second open of the same plan must replace the tables rather than add to them:
            // there are still eight elements.
            Open();
            Assert.Equal(8, Get<DataTable>("tableElements").Rows.Count);
            DataRow door = Get<DataTable>("tableKomponenteDis").Select("nazivkomponente = 'Door leaf'")[0];
            // A component with no quantity in the plan totals 0.0, not DBNull.
            Assert.Equal(0.0, door["Kolicina"]);
            // Sorted by Code, so the Concrete totals come out as C-01 with 12.5, then C-02 with
            // 0.27.
            Assert.Equal(new object[] { 12.5, 0.27 }, Get<DataTable>("tableKomponenteDis").Select("nazivkomponente = 'Concrete'", "Code").Select(r => r["Kolicina"]));
            Assert.Equal(0.5, Get<DataTable>("tableElements").Select("idelementa = 11")[0]["base_elevation"]);
            Assert.True(Get<Button>("buttonKomponenteElementi").Enabled && Get<Button>("buttonExport").Enabled && Get<Button>("buttonPrint").Enabled);
            // Loading must leave no file of the plan folder open in this process.
            Assert.False(HoldsAPlanOpen());
        }

        [Fact]
        public void OpenPlan_ThatFailsAfterAGoodOne_LeavesOnlyOpenPlanEnabled()
        {
            OpenAGoodThenABadPlan();
            Assert.True(Get<Button>("buttonOpenPlan").Enabled);
            Assert.False(Get<Button>("buttonElementi").Enabled || Get<Button>("buttonExport").Enabled || Get<Button>("buttonPrint").Enabled);
        }

        [Fact]
        public void OpenPlan_Cancelled_LoadsNothing()
        {
            Ui.Answer(() => Ui.Call(form, "ButtonOpenPlanClick"), d => Ui.Press(d, "Cancel"));
            // A cancelled dialog leaves the table field null, with nothing loaded.
            Assert.Null(Get<DataTable>("tableElements"));
            Assert.False(Get<Button>("buttonElementi").Enabled);
        }

        [Theory]
        [InlineData("ButtonElementiClick", "tableElements", 8)]
        [InlineData("ButtonKomponenteClick", "tableKomponenteDis", 5)]
        [InlineData("ButtonRadoviClick", "tableRadovi", 3)]
        [InlineData("ButtonElementiKomponenteClick", "tableLinkElementiKomponente", 8)]
        [InlineData("ButtonKomponenteElementiClick", "tableElComponents", 8)]
        public void ViewButtons_ShowTheirTableInTheGrid_AfterAnotherView(string button, string table, int rows)
        {
            Open();
            DataGridView grid = Get<DataGridView>("dataGridViewPlan");
            // Shows the elements view first, so each case checks switching from another view
            // rather than the first fill.
            Ui.Call(form, "ButtonElementiClick");
            grid.Refresh();
            Ui.Call(form, button);
            grid.Refresh();
            // Refresh and DoEvents let the grid rebuild its columns and rows from the new data
            // source before the checks.
            Application.DoEvents();
            Assert.True(grid.Visible);
            Assert.Same(Get<DataTable>(table), Get<BindingSource>("bindingSourcePlan").DataSource);
            Assert.Equal(Get<DataTable>(table).Columns.Cast<DataColumn>().Select(c => c.ColumnName),
                grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.Index).Select(c => c.DataPropertyName));
            Assert.Equal(rows, grid.Rows.Count);
        }

        [Fact]
        public void Export_WritesTheSevenPairsIntoTheChosenFolder()
        {
            Open();
            Ui.Answer(() => Ui.Call(form, "ButtonExportClick"), d => Ui.ChooseFolder(d, dir));
            Assert.Equal(14, Ui.Outputs(dir).Length);
        }

        [Fact]
        public void Export_Cancelled_WritesNothing()
        {
            Open();
            Ui.Answer(() => Ui.Call(form, "ButtonExportClick"), d => Ui.Press(d, "Cancel"));
            Assert.Empty(Ui.Outputs(dir));
            // The working directory is checked as well, so a cancel must not fall back to writing
            // there.
            Assert.Empty(Directory.GetFiles(Directory.GetCurrentDirectory(), "*normAG*"));
        }

        [Fact]
        public void Close_ReleasesTheTablesAndClosesTheWindow()
        {
            Open();
            Ui.Call(form, "ButtonCloseClick");
            // The close handler disposes the form.
            Assert.True(form.IsDisposed);
        }
    }
}
