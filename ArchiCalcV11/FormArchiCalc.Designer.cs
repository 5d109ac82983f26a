using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;

namespace ArchiCalcV11
{
    partial class FormArchiCalc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArchiCalc));
            this.buttonOpenPlan = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.openFileDlgPlan = new System.Windows.Forms.OpenFileDialog();
            this.dataGridViewElementi = new System.Windows.Forms.DataGridView();
            this.progressBarWait = new System.Windows.Forms.ProgressBar();
            this.buttonElementi = new System.Windows.Forms.Button();
            this.buttonKomponente = new System.Windows.Forms.Button();
            this.buttonRadovi = new System.Windows.Forms.Button();
            this.buttonElementiKomponente = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.bindingSourceElementi = new System.Windows.Forms.BindingSource(this.components);
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonPrintSetup = new System.Windows.Forms.Button();
            this.comboBoxPrint = new System.Windows.Forms.ComboBox();
            this.buttonPrintClose = new System.Windows.Forms.Button();
            this.m_list = new PrintableListView.PrintableListView();
            this.m_cbFitToPage = new System.Windows.Forms.CheckBox();
            this.m_btnPrint = new System.Windows.Forms.Button();
            this.dataGridViewPrimary = new System.Windows.Forms.DataGridView();
            this.dataGridViewSecondary = new System.Windows.Forms.DataGridView();
            this.dataGridViewKomponente = new System.Windows.Forms.DataGridView();
            this.dataGridViewRadovi = new System.Windows.Forms.DataGridView();
            this.bindingSourceKomponente = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceRadovi = new System.Windows.Forms.BindingSource(this.components);
            this.folderBrowserDialogOutput = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewElementi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceElementi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPrimary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSecondary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKomponente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRadovi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKomponente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRadovi)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOpenPlan
            // 
            this.buttonOpenPlan.Location = new System.Drawing.Point(12, 10);
            this.buttonOpenPlan.Name = "buttonOpenPlan";
            this.buttonOpenPlan.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenPlan.TabIndex = 0;
            this.buttonOpenPlan.Text = "Open Plan";
            this.buttonOpenPlan.UseVisualStyleBackColor = true;
            this.buttonOpenPlan.Click += new System.EventHandler(this.buttonOpenPlan_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(12, 41);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // openFileDlgPlan
            // 
            this.openFileDlgPlan.DefaultExt = "pla";
            this.openFileDlgPlan.Filter = "ArchiCAD Plan Archive files (*.pla)|*.pla|ArchiCAD Plan file (*.pln)|*.pln|All " +
                "files (*.*)|*.*";
            this.openFileDlgPlan.Title = "Select ArchiCAD Plan Archive file to open...";
            // 
            // dataGridViewElementi
            // 
            this.dataGridViewElementi.AllowUserToAddRows = false;
            this.dataGridViewElementi.AllowUserToDeleteRows = false;
            this.dataGridViewElementi.AllowUserToOrderColumns = true;
            this.dataGridViewElementi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewElementi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewElementi.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewElementi.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewElementi.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewElementi.Location = new System.Drawing.Point(101, 12);
            this.dataGridViewElementi.Name = "dataGridViewElementi";
            this.dataGridViewElementi.ReadOnly = true;
            this.dataGridViewElementi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewElementi.Size = new System.Drawing.Size(616, 443);
            this.dataGridViewElementi.TabIndex = 2;
            this.dataGridViewElementi.VirtualMode = true;
            this.dataGridViewElementi.Visible = false;
            // 
            // progressBarWait
            // 
            this.progressBarWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarWait.Location = new System.Drawing.Point(12, 432);
            this.progressBarWait.Name = "progressBarWait";
            this.progressBarWait.Size = new System.Drawing.Size(706, 23);
            this.progressBarWait.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarWait.TabIndex = 3;
            this.progressBarWait.Visible = false;
            // 
            // buttonElementi
            // 
            this.buttonElementi.Enabled = false;
            this.buttonElementi.Location = new System.Drawing.Point(12, 81);
            this.buttonElementi.Name = "buttonElementi";
            this.buttonElementi.Size = new System.Drawing.Size(75, 23);
            this.buttonElementi.TabIndex = 4;
            this.buttonElementi.Text = "Elements";
            this.buttonElementi.UseVisualStyleBackColor = true;
            this.buttonElementi.Click += new System.EventHandler(this.buttonElementi_Click);
            // 
            // buttonKomponente
            // 
            this.buttonKomponente.Enabled = false;
            this.buttonKomponente.Location = new System.Drawing.Point(12, 110);
            this.buttonKomponente.Name = "buttonKomponente";
            this.buttonKomponente.Size = new System.Drawing.Size(75, 23);
            this.buttonKomponente.TabIndex = 5;
            this.buttonKomponente.Text = "Components";
            this.buttonKomponente.UseVisualStyleBackColor = true;
            this.buttonKomponente.Click += new System.EventHandler(this.buttonKomponente_Click);
            // 
            // buttonRadovi
            // 
            this.buttonRadovi.Enabled = false;
            this.buttonRadovi.Location = new System.Drawing.Point(12, 139);
            this.buttonRadovi.Name = "buttonRadovi";
            this.buttonRadovi.Size = new System.Drawing.Size(75, 23);
            this.buttonRadovi.TabIndex = 6;
            this.buttonRadovi.Text = "Works";
            this.buttonRadovi.UseVisualStyleBackColor = true;
            this.buttonRadovi.Click += new System.EventHandler(this.buttonRadovi_Click);
            // 
            // buttonElementiKomponente
            // 
            this.buttonElementiKomponente.Enabled = false;
            this.buttonElementiKomponente.Location = new System.Drawing.Point(12, 168);
            this.buttonElementiKomponente.Name = "buttonElementiKomponente";
            this.buttonElementiKomponente.Size = new System.Drawing.Size(75, 23);
            this.buttonElementiKomponente.TabIndex = 7;
            this.buttonElementiKomponente.Text = "El link Comp";
            this.buttonElementiKomponente.UseVisualStyleBackColor = true;
            this.buttonElementiKomponente.Click += new System.EventHandler(this.buttonElementiKomponente_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Enabled = false;
            this.buttonExport.Location = new System.Drawing.Point(12, 208);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 9;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Enabled = false;
            this.buttonPrint.Location = new System.Drawing.Point(12, 237);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(75, 23);
            this.buttonPrint.TabIndex = 10;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Location = new System.Drawing.Point(282, 10);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(75, 23);
            this.buttonPreview.TabIndex = 11;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Visible = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click_1);
            // 
            // buttonPrintSetup
            // 
            this.buttonPrintSetup.Location = new System.Drawing.Point(462, 10);
            this.buttonPrintSetup.Name = "buttonPrintSetup";
            this.buttonPrintSetup.Size = new System.Drawing.Size(75, 23);
            this.buttonPrintSetup.TabIndex = 12;
            this.buttonPrintSetup.Text = "Print Setup";
            this.buttonPrintSetup.UseVisualStyleBackColor = true;
            this.buttonPrintSetup.Visible = false;
            this.buttonPrintSetup.Click += new System.EventHandler(this.buttonPrintSetup_Click);
            // 
            // comboBoxPrint
            // 
            this.comboBoxPrint.FormattingEnabled = true;
            this.comboBoxPrint.Items.AddRange(new object[] {
            "Elements",
            "Components",
            "Works"});
            this.comboBoxPrint.Location = new System.Drawing.Point(101, 12);
            this.comboBoxPrint.Name = "comboBoxPrint";
            this.comboBoxPrint.Size = new System.Drawing.Size(167, 21);
            this.comboBoxPrint.TabIndex = 13;
            this.comboBoxPrint.Visible = false;
            this.comboBoxPrint.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPrintChanged);
            // 
            // buttonPrintClose
            // 
            this.buttonPrintClose.Location = new System.Drawing.Point(552, 10);
            this.buttonPrintClose.Name = "buttonPrintClose";
            this.buttonPrintClose.Size = new System.Drawing.Size(75, 23);
            this.buttonPrintClose.TabIndex = 14;
            this.buttonPrintClose.Text = "Print Close";
            this.buttonPrintClose.UseVisualStyleBackColor = true;
            this.buttonPrintClose.Visible = false;
            this.buttonPrintClose.Click += new System.EventHandler(this.buttonPrintClose_Click);
            // 
            // m_list
            // 
            this.m_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_list.FitToPage = true;
            this.m_list.FullRowSelect = true;
            this.m_list.Location = new System.Drawing.Point(101, 41);
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(617, 414);
            this.m_list.TabIndex = 15;
            this.m_list.Title = "";
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.Visible = false;
            // 
            // m_cbFitToPage
            // 
            this.m_cbFitToPage.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_cbFitToPage.Checked = true;
            this.m_cbFitToPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbFitToPage.Location = new System.Drawing.Point(642, 10);
            this.m_cbFitToPage.Name = "m_cbFitToPage";
            this.m_cbFitToPage.Size = new System.Drawing.Size(75, 23);
            this.m_cbFitToPage.TabIndex = 16;
            this.m_cbFitToPage.Text = "Fit to Page";
            this.m_cbFitToPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cbFitToPage.Visible = false;
            // 
            // m_btnPrint
            // 
            this.m_btnPrint.Location = new System.Drawing.Point(372, 10);
            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new System.Drawing.Size(75, 23);
            this.m_btnPrint.TabIndex = 17;
            this.m_btnPrint.Text = "Print";
            this.m_btnPrint.Visible = false;
            this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);
            // 
            // dataGridViewPrimary
            // 
            this.dataGridViewPrimary.AllowUserToAddRows = false;
            this.dataGridViewPrimary.AllowUserToDeleteRows = false;
            this.dataGridViewPrimary.AllowUserToOrderColumns = true;
            this.dataGridViewPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPrimary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewPrimary.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewPrimary.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewPrimary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewPrimary.Location = new System.Drawing.Point(101, 10);
            this.dataGridViewPrimary.MultiSelect = false;
            this.dataGridViewPrimary.Name = "dataGridViewPrimary";
            this.dataGridViewPrimary.ReadOnly = true;
            this.dataGridViewPrimary.Size = new System.Drawing.Size(616, 210);
            this.dataGridViewPrimary.TabIndex = 18;
            this.dataGridViewPrimary.VirtualMode = true;
            this.dataGridViewPrimary.Visible = false;
            // 
            // dataGridViewSecondary
            // 
            this.dataGridViewSecondary.AllowUserToAddRows = false;
            this.dataGridViewSecondary.AllowUserToDeleteRows = false;
            this.dataGridViewSecondary.AllowUserToOrderColumns = true;
            this.dataGridViewSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSecondary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewSecondary.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewSecondary.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewSecondary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSecondary.Location = new System.Drawing.Point(101, 243);
            this.dataGridViewSecondary.Name = "dataGridViewSecondary";
            this.dataGridViewSecondary.ReadOnly = true;
            this.dataGridViewSecondary.Size = new System.Drawing.Size(617, 212);
            this.dataGridViewSecondary.TabIndex = 19;
            this.dataGridViewSecondary.VirtualMode = true;
            this.dataGridViewSecondary.Visible = false;
            // 
            // dataGridViewKomponente
            // 
            this.dataGridViewKomponente.AllowUserToAddRows = false;
            this.dataGridViewKomponente.AllowUserToDeleteRows = false;
            this.dataGridViewKomponente.AllowUserToOrderColumns = true;
            this.dataGridViewKomponente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewKomponente.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewKomponente.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewKomponente.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewKomponente.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewKomponente.Location = new System.Drawing.Point(101, 10);
            this.dataGridViewKomponente.Name = "dataGridViewKomponente";
            this.dataGridViewKomponente.ReadOnly = true;
            this.dataGridViewKomponente.Size = new System.Drawing.Size(617, 445);
            this.dataGridViewKomponente.TabIndex = 20;
            this.dataGridViewKomponente.VirtualMode = true;
            this.dataGridViewKomponente.Visible = false;
            // 
            // dataGridViewRadovi
            // 
            this.dataGridViewRadovi.AllowUserToAddRows = false;
            this.dataGridViewRadovi.AllowUserToDeleteRows = false;
            this.dataGridViewRadovi.AllowUserToOrderColumns = true;
            this.dataGridViewRadovi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRadovi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewRadovi.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewRadovi.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridViewRadovi.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewRadovi.Location = new System.Drawing.Point(101, 10);
            this.dataGridViewRadovi.Name = "dataGridViewRadovi";
            this.dataGridViewRadovi.ReadOnly = true;
            this.dataGridViewRadovi.Size = new System.Drawing.Size(617, 445);
            this.dataGridViewRadovi.TabIndex = 21;
            this.dataGridViewRadovi.VirtualMode = true;
            this.dataGridViewRadovi.Visible = false;
            // 
            // folderBrowserDialogOutput
            // 
            this.folderBrowserDialogOutput.Description = "Select output folder";
            // 
            // FormArchiCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(730, 467);
            this.Controls.Add(this.dataGridViewRadovi);
            this.Controls.Add(this.dataGridViewKomponente);
            this.Controls.Add(this.dataGridViewSecondary);
            this.Controls.Add(this.dataGridViewPrimary);
            this.Controls.Add(this.m_btnPrint);
            this.Controls.Add(this.m_cbFitToPage);
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.buttonPrintClose);
            this.Controls.Add(this.comboBoxPrint);
            this.Controls.Add(this.buttonPrintSetup);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonElementiKomponente);
            this.Controls.Add(this.buttonRadovi);
            this.Controls.Add(this.buttonKomponente);
            this.Controls.Add(this.buttonElementi);
            this.Controls.Add(this.progressBarWait);
            this.Controls.Add(this.dataGridViewElementi);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpenPlan);
            this.Name = "FormArchiCalc";
            this.Text = "Archi Calc V11";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewElementi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceElementi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPrimary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSecondary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKomponente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRadovi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKomponente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRadovi)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        // MakeXMLOutput and each Open Plan start from fresh DataSets and tables.
        private void NewDataSetsAndTables() {
            // clean up DataSets
            Elementi = new System.Data.DataSet("Elementi");
            Komponente = new System.Data.DataSet("Komponente");
            KomponenteDis = new System.Data.DataSet("Komponente");
            LinkElementiKomponente = new System.Data.DataSet("LinkElementiKomponente");
            Radovi = new System.Data.DataSet("Radovi");
            LinkElementiRadovi = new System.Data.DataSet("LinkElementiRadovi");
            Stories = new System.Data.DataSet("Stories");
            Layers = new System.Data.DataSet("Layers");
            // clean up DataTables
            tableElements = new DataTable("element");
            tableKomponente = new DataTable("komponenta");
            tableKomponenteDis = new DataTable("komponenta");
            tableLinkElementiKomponente = new DataTable("LinkElemenatKomponenta");
            tableRadovi = new DataTable("rad");
            tableLinkElementiRadovi = new DataTable("LinkElemenatRad");
            tableElComponents = new DataTable("komponentauelementu");
            tableStories = new DataTable("story");
            tableLayers = new DataTable("layer");
        }

        public void MakeXMLOutput(string plan, string folder) {
            NewDataSetsAndTables();

            string connect = @"DRIVER={ArchiCAD Plan ODBC Driver v11.0.0}; PLANFILE=" + plan + ";";
            OdbcConnection odbcPlan = new OdbcConnection(connect);

            string sqlbeams = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (RIGHT_LENGTH) as length_A, (LEFT_LENGTH) as length_B, (WIDTH) as thickness, (VOLUME) as volume, (BOTTOM_SURFACE) as surface_A, (TOP_SURFACE) as surface_B, (SURFACE_OF_HOLES) as surface_of_holes_A, (SURFACE_OF_HOLE_EDGES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM BEAMS";
            string sqlcolumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (CORE_DEPTH) as length, (CORE_WIDTH) as thickness, (VOLUME) as volume, (AREA) as surface_A, (BASE_ELEVATION) as base_elevation FROM COLUMNS";
            string sqldoors = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (FRAME_THICKNESS) as thickness, (VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM DOORS";
            string sqlfills = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS";
            string sqlobjects = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (WIDTH) as thickness, (BASE_ELEVATION) as base_elevation, (VOLUME) as volume, (SURFACE) as surface_A FROM OBJECTS";
            string sqlroofs = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS";
            string sqlslabs = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (THICKNESS) as thickness, (VOLUME) as volume, (TOP_SURFACE) as surface_A, (BOTTOM_SURFACE) as surface_B, (GROSS_TOP_SURFACE) as gross_surface_A, (GROSS_BOTTOM_SURFACE) as gross_surface_B, (GROSS_VOLUME) as gross_volume, (AREA_OF_HOLES) as surface_of_holes_A, (AREA_OF_HOLES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM SLABS";
            string sqlwalls = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (LENGTH_ON_SIDEA) as length_A, (LENGTH_ON_SIDEB) as length_B, (THICKNESS) as thickness, (VOLUME) as volume, (SURFACE_ON_SIDEA) as surface_A, (SURFACE_ON_SIDEB) as surface_B, (GROSS_SURFACE_ON_SIDEA) as gross_surface_A, (GROSS_SURFACE_ON_SIDEB) as gross_surface_B, GROSS_VOLUME, (SURFACE_OF_HOLES_ON_SIDEA) as surface_of_holes_A, (SURFACE_OF_HOLES_ON_SIDEB) as surface_of_holes_B, (VOLUME_OF_HOLES) as volume_of_holes, (BASE_ELEVATION) as base_elevation FROM WALLS";
            string sqlwindows = "SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (THICKNESS) as thickness, (VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM WINDOWS";
            string sqlzones = "SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";

            string sqldescbeams = "SELECT (BEAM_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_BEAMS";
            string sqldesccolumns = "SELECT (COLUMN_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_COLUMNS";
            string sqldescdoors = "SELECT (DOOR_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_DOORS";
            string sqldescfills = "SELECT (FILL_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_FILLS";
            string sqldescobjects = "SELECT (OBJECT_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_OBJECTS";
            string sqldescroofs = "SELECT (ROOF_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_ROOFS";
            string sqldescslabs = "SELECT (SLAB_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_SLABS";
            string sqldescwalls = "SELECT (WALL_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_WALLS";
            string sqldescwindows = "SELECT (WINDOW_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_WINDOWS";
            string sqldesczones = "SELECT (ZONE_ID) as idelementa, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_ZONES";

            string sqlworkbeams = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_BEAMS";
            string sqlworkcolumns = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_COLUMNS";
            string sqlworkdoors = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_DOORS";
            string sqlworkfills = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_FILLS";
            string sqlworkobjects = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_OBJECTS";
            string sqlworkroofs = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_ROOFS";
            string sqlworkslabs = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_SLABS";
            string sqlworkwalls = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_WALLS";
            string sqlworkwindows = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_WINDOWS";
            string sqlworkzones = "SELECT DISTINCT (SHORT_TEXT) as shorttext, (KEY_CODE) as KeyCode, (CODE) as code, (FULL_TEXT) as ceotext FROM DESCRIPTORS_OF_ZONES";

            string sqlelbeams = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM BEAMS";
            string sqlelcolumns = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM COLUMNS";
            string sqldelements = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM DOORS";
            string sqlfelements = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS";
            string sqlobelements = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM OBJECTS";
            string sqlroelements = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS";
            string sqlslelements = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM SLABS";
            string sqlwalelements = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM WALLS";
            string sqlwinelements = "SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM WINDOWS";
            string sqlzelements = "SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";

            string sqlclbeams = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_BEAMS";
            string sqlclcolumns = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_COLUMNS";
            string sqlcldoors = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_DOORS";
            string sqlclfills = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_FILLS";
            string sqlclobjects = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_OBJECTS";
            string sqlclroofs = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ROOFS";
            string sqlclslabs = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_SLABS";
            string sqlclwalls = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WALLS";
            string sqlclwindows = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WINDOWS";
            string sqlclzones = "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ZONES";

            string sqlcldistbeams = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_BEAMS";
            string sqlcldistcolumns = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_COLUMNS";
            string sqlcldistdoors = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_DOORS";
            string sqlcldistfills = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_FILLS";
            string sqlcldistobjects = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_OBJECTS";
            string sqlcldistroofs = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ROOFS";
            string sqlcldistslabs = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_SLABS";
            string sqlcldistwalls = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WALLS";
            string sqlcldistwindows = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WINDOWS";
            string sqlcldistzones = "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ZONES";

            string sqlelCbeams = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (BEAM_ID) as idelementa FROM COMPONENTS_OF_BEAMS";
            string sqlelCcolumns = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (COLUMN_ID) as idelementa FROM COMPONENTS_OF_COLUMNS";
            string sqlelCdoors = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (DOOR_ID) as idelementa FROM COMPONENTS_OF_DOORS";
            string sqlelCfills = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (FILL_ID) as idelementa FROM COMPONENTS_OF_FILLS";
            string sqlelCobjects = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (OBJECT_ID) as idelementa FROM COMPONENTS_OF_OBJECTS";
            string sqlelCroofs = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ROOF_ID) as idelementa FROM COMPONENTS_OF_ROOFS";
            string sqlelCslabs = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (SLAB_ID) as idelementa FROM COMPONENTS_OF_SLABS";
            string sqlelCwalls = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WALL_ID) as idelementa FROM COMPONENTS_OF_WALLS";
            string sqlelCwindows = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WINDOW_ID) as idelementa FROM COMPONENTS_OF_WINDOWS";
            string sqlelCzones = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, (REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ZONE_ID) as idelementa FROM COMPONENTS_OF_ZONES";

            string sqlStories = "SELECT (ID) as ID, (NAME) as Name, (ELEVATION) as Elevation, (HEIGHT) as Height FROM STORIES";
            string sqlLayers = "SELECT (ID) as ID, (NAME) as Name, (VISIBLE) as Visible, (LOCKED) as Locked FROM LAYERS";

            OdbcDataAdapter daElem1 = new OdbcDataAdapter(sqlbeams, connect);
            OdbcDataAdapter daElem2 = new OdbcDataAdapter(sqlcolumn, connect);
            OdbcDataAdapter daElem3 = new OdbcDataAdapter(sqldoors, connect);
            OdbcDataAdapter daElem4 = new OdbcDataAdapter(sqlfills, connect);
            OdbcDataAdapter daElem5 = new OdbcDataAdapter(sqlobjects, connect);
            OdbcDataAdapter daElem6 = new OdbcDataAdapter(sqlroofs, connect);
            OdbcDataAdapter daElem7 = new OdbcDataAdapter(sqlslabs, connect);
            OdbcDataAdapter daElem8 = new OdbcDataAdapter(sqlwalls, connect);
            OdbcDataAdapter daElem9 = new OdbcDataAdapter(sqlwindows, connect);
            OdbcDataAdapter daElem10 = new OdbcDataAdapter(sqlzones, connect);

            OdbcDataAdapter daDesc1 = new OdbcDataAdapter(sqldescbeams, connect);
            OdbcDataAdapter daDesc2 = new OdbcDataAdapter(sqldesccolumns, connect);
            OdbcDataAdapter daDesc3 = new OdbcDataAdapter(sqldescdoors, connect);
            OdbcDataAdapter daDesc4 = new OdbcDataAdapter(sqldescfills, connect);
            OdbcDataAdapter daDesc5 = new OdbcDataAdapter(sqldescobjects, connect);
            OdbcDataAdapter daDesc6 = new OdbcDataAdapter(sqldescroofs, connect);
            OdbcDataAdapter daDesc7 = new OdbcDataAdapter(sqldescslabs, connect);
            OdbcDataAdapter daDesc8 = new OdbcDataAdapter(sqldescwalls, connect);
            OdbcDataAdapter daDesc9 = new OdbcDataAdapter(sqldescwindows, connect);
            OdbcDataAdapter daDesc10 = new OdbcDataAdapter(sqldesczones, connect);

            OdbcDataAdapter daWork1 = new OdbcDataAdapter(sqlworkbeams, connect);
            OdbcDataAdapter daWork2 = new OdbcDataAdapter(sqlworkcolumns, connect);
            OdbcDataAdapter daWork3 = new OdbcDataAdapter(sqlworkdoors, connect);
            OdbcDataAdapter daWork4 = new OdbcDataAdapter(sqlworkfills, connect);
            OdbcDataAdapter daWork5 = new OdbcDataAdapter(sqlworkobjects, connect);
            OdbcDataAdapter daWork6 = new OdbcDataAdapter(sqlworkroofs, connect);
            OdbcDataAdapter daWork7 = new OdbcDataAdapter(sqlworkslabs, connect);
            OdbcDataAdapter daWork8 = new OdbcDataAdapter(sqlworkwalls, connect);
            OdbcDataAdapter daWork9 = new OdbcDataAdapter(sqlworkwindows, connect);
            OdbcDataAdapter daWork10 = new OdbcDataAdapter(sqlworkzones, connect);

            OdbcDataAdapter daElelement1 = new OdbcDataAdapter(sqlelbeams, connect);
            OdbcDataAdapter daElelement2 = new OdbcDataAdapter(sqlelcolumns, connect);
            OdbcDataAdapter daElelement3 = new OdbcDataAdapter(sqldelements, connect);
            OdbcDataAdapter daElelement4 = new OdbcDataAdapter(sqlfelements, connect);
            OdbcDataAdapter daElelement5 = new OdbcDataAdapter(sqlobelements, connect);
            OdbcDataAdapter daElelement6 = new OdbcDataAdapter(sqlroelements, connect);
            OdbcDataAdapter daElelement7 = new OdbcDataAdapter(sqlslelements, connect);
            OdbcDataAdapter daElelement8 = new OdbcDataAdapter(sqlwalelements, connect);
            OdbcDataAdapter daElelement9 = new OdbcDataAdapter(sqlwinelements, connect);
            OdbcDataAdapter daElelement10 = new OdbcDataAdapter(sqlzelements, connect);

            OdbcDataAdapter daComponent1 = new OdbcDataAdapter(sqlclbeams, connect);
            OdbcDataAdapter daComponent2 = new OdbcDataAdapter(sqlclcolumns, connect);
            OdbcDataAdapter daComponent3 = new OdbcDataAdapter(sqlcldoors, connect);
            OdbcDataAdapter daComponent4 = new OdbcDataAdapter(sqlclfills, connect);
            OdbcDataAdapter daComponent5 = new OdbcDataAdapter(sqlclobjects, connect);
            OdbcDataAdapter daComponent6 = new OdbcDataAdapter(sqlclroofs, connect);
            OdbcDataAdapter daComponent7 = new OdbcDataAdapter(sqlclslabs, connect);
            OdbcDataAdapter daComponent8 = new OdbcDataAdapter(sqlclwalls, connect);
            OdbcDataAdapter daComponent9 = new OdbcDataAdapter(sqlclwindows, connect);
            OdbcDataAdapter daComponent10 = new OdbcDataAdapter(sqlclzones, connect);

            OdbcDataAdapter daComponentDist1 = new OdbcDataAdapter(sqlcldistbeams, connect);
            OdbcDataAdapter daComponentDist2 = new OdbcDataAdapter(sqlcldistcolumns, connect);
            OdbcDataAdapter daComponentDist3 = new OdbcDataAdapter(sqlcldistdoors, connect);
            OdbcDataAdapter daComponentDist4 = new OdbcDataAdapter(sqlcldistfills, connect);
            OdbcDataAdapter daComponentDist5 = new OdbcDataAdapter(sqlcldistobjects, connect);
            OdbcDataAdapter daComponentDist6 = new OdbcDataAdapter(sqlcldistroofs, connect);
            OdbcDataAdapter daComponentDist7 = new OdbcDataAdapter(sqlcldistslabs, connect);
            OdbcDataAdapter daComponentDist8 = new OdbcDataAdapter(sqlcldistwalls, connect);
            OdbcDataAdapter daComponentDist9 = new OdbcDataAdapter(sqlcldistwindows, connect);
            OdbcDataAdapter daComponentDist10 = new OdbcDataAdapter(sqlcldistzones, connect);

            OdbcDataAdapter daElelementC1 = new OdbcDataAdapter(sqlelCbeams, connect);
            OdbcDataAdapter daElelementC2 = new OdbcDataAdapter(sqlelCcolumns, connect);
            OdbcDataAdapter daElelementC3 = new OdbcDataAdapter(sqlelCdoors, connect);
            OdbcDataAdapter daElelementC4 = new OdbcDataAdapter(sqlelCfills, connect);
            OdbcDataAdapter daElelementC5 = new OdbcDataAdapter(sqlelCobjects, connect);
            OdbcDataAdapter daElelementC6 = new OdbcDataAdapter(sqlelCroofs, connect);
            OdbcDataAdapter daElelementC7 = new OdbcDataAdapter(sqlelCslabs, connect);
            OdbcDataAdapter daElelementC8 = new OdbcDataAdapter(sqlelCwalls, connect);
            OdbcDataAdapter daElelementC9 = new OdbcDataAdapter(sqlelCwindows, connect);
            OdbcDataAdapter daElelementC10 = new OdbcDataAdapter(sqlelCzones, connect);

            OdbcDataAdapter daStoriesParse = new OdbcDataAdapter(sqlStories, connect);
            OdbcDataAdapter daLayersParse = new OdbcDataAdapter(sqlLayers, connect);

            //set locale for conversion
            tableElements.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableLinkElementiKomponente.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableRadovi.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableLinkElementiRadovi.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableKomponente.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableKomponenteDis.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableElComponents.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableStories.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableLayers.Locale = System.Globalization.CultureInfo.InvariantCulture;

            try {
                odbcPlan.Open();

                daElem1.Fill(tableElements);
                daElelement1.Fill(tableLinkElementiKomponente);
                daWork1.Fill(tableRadovi);
                daDesc1.Fill(tableLinkElementiRadovi);
                daComponent1.Fill(tableKomponente);
                daComponentDist1.Fill(tableKomponenteDis);
                daElelementC1.Fill(tableElComponents);

                daElem2.Fill(tableElements);
                daElelement2.Fill(tableLinkElementiKomponente);
                daWork2.Fill(tableRadovi);
                daDesc2.Fill(tableLinkElementiRadovi);
                daComponent2.Fill(tableKomponente);
                daComponentDist2.Fill(tableKomponenteDis);
                daElelementC2.Fill(tableElComponents);

                daElem3.Fill(tableElements);
                daElelement3.Fill(tableLinkElementiKomponente);
                daWork3.Fill(tableRadovi);
                daDesc3.Fill(tableLinkElementiRadovi);
                daComponent3.Fill(tableKomponente);
                daComponentDist3.Fill(tableKomponenteDis);
                daElelementC3.Fill(tableElComponents);

                daElem4.Fill(tableElements);
                daElelement4.Fill(tableLinkElementiKomponente);
                daWork4.Fill(tableRadovi);
                daDesc4.Fill(tableLinkElementiRadovi);
                daComponent4.Fill(tableKomponente);
                daComponentDist4.Fill(tableKomponenteDis);
                daElelementC4.Fill(tableElComponents);

                daElem5.Fill(tableElements);
                daElelement5.Fill(tableLinkElementiKomponente);
                daWork5.Fill(tableRadovi);
                daDesc5.Fill(tableLinkElementiRadovi);
                daComponent5.Fill(tableKomponente);
                daComponentDist5.Fill(tableKomponenteDis);
                daElelementC5.Fill(tableElComponents);

                daElem6.Fill(tableElements);
                daElelement6.Fill(tableLinkElementiKomponente);
                daWork6.Fill(tableRadovi);
                daDesc6.Fill(tableLinkElementiRadovi);
                daComponent6.Fill(tableKomponente);
                daComponentDist6.Fill(tableKomponenteDis);
                daElelementC6.Fill(tableElComponents);

                daElem7.Fill(tableElements);
                daElelement7.Fill(tableLinkElementiKomponente);
                daWork7.Fill(tableRadovi);
                daDesc7.Fill(tableLinkElementiRadovi);
                daComponent7.Fill(tableKomponente);
                daComponentDist7.Fill(tableKomponenteDis);
                daElelementC7.Fill(tableElComponents);

                daElem8.Fill(tableElements);
                daElelement8.Fill(tableLinkElementiKomponente);
                daWork8.Fill(tableRadovi);
                daDesc8.Fill(tableLinkElementiRadovi);
                daComponent8.Fill(tableKomponente);
                daComponentDist8.Fill(tableKomponenteDis);
                daElelementC8.Fill(tableElComponents);

                daElem9.Fill(tableElements);
                daElelement9.Fill(tableLinkElementiKomponente);
                daWork9.Fill(tableRadovi);
                daDesc9.Fill(tableLinkElementiRadovi);
                daComponent9.Fill(tableKomponente);
                daComponentDist9.Fill(tableKomponenteDis);
                daElelementC9.Fill(tableElComponents);

                daElem10.Fill(tableElements);
                daElelement10.Fill(tableLinkElementiKomponente);
                daWork10.Fill(tableRadovi);
                daDesc10.Fill(tableLinkElementiRadovi);
                daComponent10.Fill(tableKomponente);
                daComponentDist10.Fill(tableKomponenteDis);
                daElelementC10.Fill(tableElComponents);

                daStoriesParse.Fill(tableStories);
                daLayersParse.Fill(tableLayers);
            }
            catch (Exception ex) {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter("LogInfo.txt")) {
                    writer.WriteLine("Failed to Fill DataAdapter!");
                    writer.WriteLine(ex.Message);
                    writer.WriteLine(DateTime.Now);
                }
                throw;
            }
            finally {
                odbcPlan.Close();
            }

            Elementi.Tables.Add(tableElements);
            Komponente.Tables.Add(tableKomponente);
            tableKomponenteDis = tableKomponenteDis.DefaultView.ToTable(true, "nazivkomponente", "KeyCode", "Code");
            KomponenteDis.Tables.Add(tableKomponenteDis);
            Stories.Tables.Add(tableStories);
            Layers.Tables.Add(tableLayers);
            LinkElementiKomponente.Tables.Add(tableLinkElementiKomponente);
            DataColumn[] parentColumns = new DataColumn[] { tableLinkElementiKomponente.Columns["idelementa"] };
            tableLinkElementiKomponente.PrimaryKey = parentColumns;
            LinkElementiKomponente.Tables.Add(tableElComponents);
            Radovi.Tables.Add(tableRadovi);
            LinkElementiRadovi.Tables.Add(tableLinkElementiRadovi);
            DataColumn column1 = tableLinkElementiKomponente.Columns["idelementa"];
            DataColumn column2 = tableElComponents.Columns["idelementa"];
            DataRelation dr = new DataRelation("Link", column1, column2);
            dr.Nested = true;
            LinkElementiKomponente.Relations.Add(dr);

            //calc totals
            tableKomponenteDis.Columns.Add("Kolicina", System.Type.GetType("System.Double"));
            int num = tableKomponenteDis.Rows.Count;
            int i = 0;
            for (i = 0; i < num; i++) {
                object sum;
                string expression;
                try {
                    expression = "nazivkomponente = '" + tableKomponenteDis.Rows[i]["nazivkomponente"].ToString().Replace("'", "''") + "'"
                        + " AND IsNull(KeyCode, '') = '" + tableKomponenteDis.Rows[i]["KeyCode"].ToString().Replace("'", "''") + "'"
                        + " AND IsNull(Code, '') = '" + tableKomponenteDis.Rows[i]["Code"].ToString().Replace("'", "''") + "'";
                    sum = tableKomponente.Compute("Sum(Kolicina)", expression);
                }
                catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    return;
                }
                string StrSum = sum.ToString();
                if (StrSum != "") {
                    tableKomponenteDis.Rows[i]["Kolicina"] = Convert.ToDouble(StrSum);
                }
                else {
                    tableKomponenteDis.Rows[i]["Kolicina"] = 0.0;
                }
            }

            //fix naming
            // -Elementi
            tableElements.Columns[(tableElements.Columns.IndexOf("idelementa"))].ColumnName = "idelementa";
            tableElements.Columns[(tableElements.Columns.IndexOf("tipelementa"))].ColumnName = "tipelementa";
            tableElements.Columns[(tableElements.Columns.IndexOf("userid"))].ColumnName = "userid";
            tableElements.Columns[(tableElements.Columns.IndexOf("layerid"))].ColumnName = "layerid";
            tableElements.Columns[(tableElements.Columns.IndexOf("storyid"))].ColumnName = "storyid";
            tableElements.Columns[(tableElements.Columns.IndexOf("height"))].ColumnName = "height";
            tableElements.Columns[(tableElements.Columns.IndexOf("thickness"))].ColumnName = "thickness";
            tableElements.Columns[(tableElements.Columns.IndexOf("volume"))].ColumnName = "volume";
            tableElements.Columns[(tableElements.Columns.IndexOf("surface_A"))].ColumnName = "surface_A";
            tableElements.Columns[(tableElements.Columns.IndexOf("base_elevation"))].ColumnName = "base_elevation";
            tableElements.Columns[(tableElements.Columns.IndexOf("length"))].ColumnName = "length";
            tableElements.Columns[(tableElements.Columns.IndexOf("length_A"))].ColumnName = "length_A";
            tableElements.Columns[(tableElements.Columns.IndexOf("length_B"))].ColumnName = "length_B";
            tableElements.Columns[(tableElements.Columns.IndexOf("surface_B"))].ColumnName = "surface_B";
            tableElements.Columns[(tableElements.Columns.IndexOf("gross_surface_A"))].ColumnName = "gross_surface_A";
            tableElements.Columns[(tableElements.Columns.IndexOf("gross_surface_B"))].ColumnName = "gross_surface_B";
            tableElements.Columns[(tableElements.Columns.IndexOf("gross_volume"))].ColumnName = "gross_volume";
            tableElements.Columns[(tableElements.Columns.IndexOf("surface_of_holes_A"))].ColumnName = "surface_of_holes_A";
            tableElements.Columns[(tableElements.Columns.IndexOf("surface_of_holes_B"))].ColumnName = "surface_of_holes_B";
            tableElements.Columns[(tableElements.Columns.IndexOf("volume_of_holes"))].ColumnName = "volume_of_holes";
            tableElements.Columns[(tableElements.Columns.IndexOf("length"))].ColumnName = "length";
            // Link Element Component
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("idelementa"))].ColumnName = "idelementa";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("tipelementa"))].ColumnName = "Tipelementa";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("userid"))].ColumnName = "UserID";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("layerid"))].ColumnName = "LayerID";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("storyid"))].ColumnName = "StoryID";
            // Descriptors of Works
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("ceotext"))].ColumnName = "ceotext";
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("KeyCode"))].ColumnName = "KeyCode";
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("code"))].ColumnName = "Code";
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("shorttext"))].ColumnName = "shorttext";
            // Link Element Descriptor of Works
            tableLinkElementiRadovi.Columns[(tableLinkElementiRadovi.Columns.IndexOf("idelementa"))].ColumnName = "idelementa";
            tableLinkElementiRadovi.Columns[(tableLinkElementiRadovi.Columns.IndexOf("ceotext"))].ColumnName = "ceotext";
            // Components
            tableKomponente.Columns[(tableKomponente.Columns.IndexOf("nazivkomponente"))].ColumnName = "nazivkomponente";
            tableKomponente.Columns[(tableKomponente.Columns.IndexOf("KeyCode"))].ColumnName = "KeyCode";
            tableKomponente.Columns[(tableKomponente.Columns.IndexOf("Code"))].ColumnName = "Code";
            tableKomponente.Columns[(tableKomponente.Columns.IndexOf("Kolicina"))].ColumnName = "Kolicina";
            // Distinct Components
            tableKomponenteDis.Columns[(tableKomponenteDis.Columns.IndexOf("nazivkomponente"))].ColumnName = "nazivkomponente";
            tableKomponenteDis.Columns[(tableKomponenteDis.Columns.IndexOf("KeyCode"))].ColumnName = "KeyCode";
            tableKomponenteDis.Columns[(tableKomponenteDis.Columns.IndexOf("Code"))].ColumnName = "Code";
            tableKomponenteDis.Columns[(tableKomponenteDis.Columns.IndexOf("Kolicina"))].ColumnName = "Kolicina";
            // Components of Elements
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("nazivkomponente"))].ColumnName = "nazivkomponente";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("databasequantity"))].ColumnName = "databasequantity";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("unit"))].ColumnName = "unit";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("referencequantity"))].ColumnName = "referencequantity";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("referenceunit"))].ColumnName = "referenceunit";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("quantity"))].ColumnName = "quantity";
            tableElComponents.Columns[(tableElComponents.Columns.IndexOf("idelementa"))].ColumnName = "idelementa";
            // Stories
            tableStories.Columns[(tableStories.Columns.IndexOf("ID"))].ColumnName = "ID";
            tableStories.Columns[(tableStories.Columns.IndexOf("Name"))].ColumnName = "Name";
            tableStories.Columns[(tableStories.Columns.IndexOf("Elevation"))].ColumnName = "Elevation";
            tableStories.Columns[(tableStories.Columns.IndexOf("Height"))].ColumnName = "Height";
            // Layers
            tableLayers.Columns[(tableLayers.Columns.IndexOf("ID"))].ColumnName = "ID";
            tableLayers.Columns[(tableLayers.Columns.IndexOf("Name"))].ColumnName = "Name";
            tableLayers.Columns[(tableLayers.Columns.IndexOf("Visible"))].ColumnName = "Visible";
            tableLayers.Columns[(tableLayers.Columns.IndexOf("Locked"))].ColumnName = "Locked";

            // write files
            string fileNameElementiXML = folder + "\\normAGelementi.xml";
            string fileNameLinkECXML = folder + "\\normAGlinkelementikomponente.xml";
            string fileNameRadoviXML = folder + "\\normAGradovi.xml";
            string fileNameLinkERXML = folder + "\\normAGlinkelementiradovi.xml";
            string fileNameKomponenteDisXML = folder + "\\normAGkomponente.xml";
            string fileNameStoriesXML = folder + "\\normAGstories.xml";
            string fileNameLayersXML = folder + "\\normAGlayers.xml";

            string fileNameElementiXSD = folder + "\\normAGelementi.xsd";
            string fileNameLinkECXSD = folder + "\\normAGlinkelementikomponente.xsd";
            string fileNameRadoviXSD = folder + "\\normAGradovi.xsd";
            string fileNameLinkERXSD = folder + "\\normAGlinkelementiradovi.xsd";
            string fileNameKomponenteDisXSD = folder + "\\normAGkomponente.xsd";
            string fileNameStoriesXSD = folder + "\\normAGstories.xsd";
            string fileNameLayersXSD = folder + "\\normAGlayers.xsd";

            Elementi.WriteXmlSchema(fileNameElementiXSD);
            Elementi.WriteXml(fileNameElementiXML);
            LinkElementiKomponente.WriteXmlSchema(fileNameLinkECXSD);
            LinkElementiKomponente.WriteXml(fileNameLinkECXML);
            Radovi.WriteXmlSchema(fileNameRadoviXSD);
            Radovi.WriteXml(fileNameRadoviXML);
            LinkElementiRadovi.WriteXmlSchema(fileNameLinkERXSD);
            LinkElementiRadovi.WriteXml(fileNameLinkERXML);
            KomponenteDis.WriteXmlSchema(fileNameKomponenteDisXSD);
            KomponenteDis.WriteXml(fileNameKomponenteDisXML);
            Stories.WriteXmlSchema(fileNameStoriesXSD);
            Stories.WriteXml(fileNameStoriesXML);
            Layers.WriteXmlSchema(fileNameLayersXSD);
            Layers.WriteXml(fileNameLayersXML);

            Thread.Sleep(5000);
        }

        private System.Windows.Forms.OpenFileDialog openFileDlgPlan;
        private System.Windows.Forms.ProgressBar progressBarWait;
        private System.Windows.Forms.Button buttonOpenPlan;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonElementi;
        private System.Windows.Forms.Button buttonKomponente;
        private System.Windows.Forms.Button buttonRadovi;
        private System.Windows.Forms.Button buttonElementiKomponente;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.Button buttonPrintSetup;
        private System.Windows.Forms.Button buttonPrintClose;
        private System.Windows.Forms.Button m_btnPrint;
        private System.Windows.Forms.DataGridView dataGridViewPrimary;
        private System.Windows.Forms.DataGridView dataGridViewSecondary;
        private System.Windows.Forms.DataGridView dataGridViewElementi;
        private System.Windows.Forms.DataGridView dataGridViewKomponente;
        private System.Windows.Forms.DataGridView dataGridViewRadovi;
        private System.Windows.Forms.BindingSource bindingSourceElementi;
        private System.Windows.Forms.BindingSource bindingSourceKomponente;
        private System.Windows.Forms.BindingSource bindingSourceRadovi;
        private System.Windows.Forms.CheckBox m_cbFitToPage;
        private System.Windows.Forms.ComboBox comboBoxPrint;
        private PrintableListView.PrintableListView m_list;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogOutput;
        private System.Data.DataSet Elementi;
        private System.Data.DataSet Komponente;
        private System.Data.DataSet KomponenteDis;
        private System.Data.DataSet LinkElementiKomponente;
        private System.Data.DataSet Radovi;
        private System.Data.DataSet LinkElementiRadovi;
        private System.Data.DataSet Stories;
        private System.Data.DataSet Layers;

    }
}
