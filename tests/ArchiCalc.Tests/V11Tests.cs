/*
 * Tests the V11 main window in-process through FormFixture. Unlike V10, it has one grid per view,
 * and VisibleGrids reports which of them are shown. The tests cover opening a plan, including
 * twice, after a failure, and cancelled, plus each view's grid and the element-to-component
 * master/detail grids. They also cover export into the folder chosen in the dialog, and closing
 * the window without a plan.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchiCalcV11;
using Xunit;

namespace ArchiCalc.Tests
{
    public class V11Tests : FormFixture<FormArchiCalc>
    {
        public V11Tests() : base("buttonOpenPlan_Click")
        {
        }

        /// <summary>
        /// Names of the visible grids placed directly on the form, sorted so the checks ignore
        /// their order.
        /// </summary>
        string[] VisibleGrids()
        {
            return form.Controls.OfType<DataGridView>().Where(g => g.Visible).Select(g => g.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void OpenPlan_LoadsTotalsAndEnablesTheButtons_AlsoASecondTime()
        {
            Open();
            Open();
            Assert.Equal(8, Get<DataTable>("tableElements").Rows.Count);
            Assert.Equal(new object[] { 12.5, 0.27 }, Get<DataTable>("tableKomponenteDis").Select("nazivkomponente = 'Concrete'", "Code").Select(r => r["Kolicina"]));
            Assert.Equal(0.5, Get<DataTable>("tableElements").Select("idelementa = 11")[0]["base_elevation"]);
            Assert.True(Get<Button>("buttonElementiKomponente").Enabled && Get<Button>("buttonExport").Enabled && Get<Button>("buttonPrint").Enabled);
        }

        [Fact]
        public void OpenPlan_ThatFailsAfterAGoodOne_LeavesOnlyOpenPlanEnabled()
        {
            OpenAGoodThenABadPlan();
            Assert.True(Get<Button>("buttonOpenPlan").Enabled);
            // After a failed open, the progress bar must be hidden again.
            Assert.False(Get<ProgressBar>("progressBarWait").Visible);
            Assert.False(Get<Button>("buttonElementi").Enabled || Get<Button>("buttonExport").Enabled || Get<Button>("buttonPrint").Enabled);
        }

        [Fact]
        public void OpenPlan_Cancelled_LoadsNothing()
        {
            Ui.Answer(() => Ui.Call(form, "buttonOpenPlan_Click"), d => Ui.Press(d, "Cancel"));
            Assert.False(Get<Button>("buttonElementi").Enabled);
        }

        [Fact]
        public void ViewButtons_EachShowsItsOwnGrid()
        {
            Open();
            Ui.Call(form, "buttonElementi_Click");
            Assert.Equal(new[] { "dataGridViewElementi" }, VisibleGrids());
            Assert.Equal(8, Get<DataGridView>("dataGridViewElementi").Rows.Count);
            Ui.Call(form, "buttonKomponente_Click");
            Assert.Equal(new[] { "dataGridViewKomponente" }, VisibleGrids());
            Assert.Equal(8, Get<DataGridView>("dataGridViewKomponente").Rows.Count);
            Ui.Call(form, "buttonRadovi_Click");
            Assert.Equal(new[] { "dataGridViewRadovi" }, VisibleGrids());
            Assert.Equal(3, Get<DataGridView>("dataGridViewRadovi").Rows.Count);
        }

        [Fact]
        public void ElLinkComp_ShowsTheComponentsOfTheSelectedElement()
        {
            Open();
            Ui.Call(form, "buttonElementiKomponente_Click");
            // The link view shows two grids together: elements in the primary one and their
            // components in the secondary one.
            Assert.Equal(new[] { "dataGridViewPrimary", "dataGridViewSecondary" }, VisibleGrids());
            DataGridView secondary = Get<DataGridView>("dataGridViewSecondary");
            // The currency manager for this DataSet and table moves the current element; the
            // secondary grid follows it.
            CurrencyManager elements = (CurrencyManager)form.BindingContext[Get<DataSet>("LinkElementiKomponente"), "LinkElemenatKomponenta"];
            // Equals(61) matches only when the column holds Int32 values, since the cell's value
            // is compared as a boxed object.
            elements.Position = Enumerable.Range(0, elements.Count).First(i => ((DataRowView)elements.List[i])["idelementa"].Equals(61));
            // Lets the secondary grid refresh for the new position before its rows are read.
            Application.DoEvents();
            Assert.Equal(new[] { "Concrete", "Reinforcement" }, secondary.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nazivkomponente"].Value));
        }

        [Fact]
        public void Export_WritesTheSevenPairsIntoThePlansFolder()
        {
            Open();
            // The folder dialog returns the plan folder, and all fourteen files must appear there.
            Ui.Answer(() => Ui.Call(form, "buttonExport_Click"), d => Ui.ChooseFolder(d, dir));
            Assert.Equal(14, Ui.Outputs(dir).Length);
        }

        [Fact]
        public void Close_ClosesTheWindow()
        {
            // Closing needs no open plan first.
            Ui.Call(form, "buttonClose_Click");
            Assert.True(form.IsDisposed);
        }
    }
}
