/*
 * Reads quantities from an ArchiCAD plan file through the plan ODBC driver into DataTables, shows
 * them in grids, prints them through a printable list view and writes them out as XML with
 * schemas. Open Plan first replaces every DataSet and table through NewDataSetsAndTables. It then
 * fills nine tables from one query per element kind, merges the per-kind component lists and
 * totals their quantities, and binds the grids. The view buttons only switch which grids are
 * visible. Export writes the DataSets to a chosen folder, and the print panel copies one of three
 * tables into the list view for preview, page setup or printing. The DataSets, tables, plan path
 * and folder are form state shared by all handlers, so view, export and print need a finished
 * load; their buttons start disabled and are enabled only at the end of a successful load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using PrintableListView;

namespace ArchiCalcV11 {
    /// <summary>
    /// Primary GUI form
    /// </summary>
    public partial class FormArchiCalc : Form {

        /// <summary>
        /// These tables and the DataSets are created anew by MakeXMLOutput and by each Open Plan.
        /// </summary>
        private DataTable tableElements = null;
        /// <summary>
        /// One row per component per element, from all ten COMPONENTS_OF_ tables, with QUANTITY
        /// held as Kolicina. The totals loop sums this table. Print shows it as "Components", and
        /// it is kept in the Komponente DataSet, which Export does not write.
        /// </summary>
        private DataTable tableKomponente = null;
        /// <summary>
        /// Starts as the per-kind DISTINCT rows of name, KeyCode and Code. After loading it is
        /// replaced by a table merged across kinds, and it gains a Double Kolicina total per row.
        /// It is exported as normAGkomponente.
        /// </summary>
        private DataTable tableKomponenteDis = null;
        /// <summary>
        /// The parent table of the "Link" relation. It holds one row per element with the five
        /// columns shared by all kinds, and idelementa as its primary key.
        /// </summary>
        private DataTable tableLinkElementiKomponente = null;
        /// <summary>
        /// Distinct descriptor rows (short text, key code, code, full text) gathered from the ten
        /// DESCRIPTORS_OF_ tables.
        /// </summary>
        private DataTable tableRadovi = null;
        /// <summary>
        /// One row per element and descriptor pair, linking idelementa to the descriptor's full
        /// text.
        /// </summary>
        private DataTable tableLinkElementiRadovi = null;
        /// <summary>
        /// The child table of the "Link" relation. It holds each component of each element, with
        /// its quantities, units and the owning idelementa.
        /// </summary>
        private DataTable tableElComponents = null;
        /// <summary>
        /// Rows of the plan's STORIES table, written out unchanged as normAGstories.
        /// </summary>
        private DataTable tableStories = null;
        /// <summary>
        /// Rows of the plan's LAYERS table, written out unchanged as normAGlayers.
        /// </summary>
        private DataTable tableLayers = null;

        /// <summary>
        /// Holds whether the elements grid was visible when the print panel opened. Closing the
        /// panel restores that visibility.
        /// </summary>
        bool bSaveState;
        /// <summary>
        /// Full path of the chosen plan file. It goes into the ODBC connection string and into
        /// every print title.
        /// </summary>
        string strPlanName;
        /// <summary>
        /// Starts as the plan's folder. After each confirmed export it holds the last chosen output
        /// folder, which the next export offers first.
        /// </summary>
        string strFolderName;

        /// <summary>
        /// The print panel starts closed, so the saved visibility of the elements grid starts
        /// false.
        /// </summary>
        public FormArchiCalc() {
            InitializeComponent();
            bSaveState = false;
        }

        /// <summary>
        /// Closing the form ends the application if this is its main form. No data is saved here.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();

        }

        /// <summary>
        /// Loads the chosen plan into fresh tables and makes it the current plan. The order is:
        /// replace the DataSets, disable the buttons, test the connection, fill every table per
        /// element kind, assemble the DataSets and relation, compute the component totals, adjust
        /// column names, then re-enable the buttons and bind the grids. Any failure before the
        /// assembly step hides the bar, re-enables only Open Plan, shows the message and overwrites
        /// LogInfo.txt in the working directory.
        /// </summary>
        private void buttonOpenPlan_Click(object sender, EventArgs e) {
            // Cancelling the dialog returns before anything changes, so the previous plan stays
            // loaded and usable.
            if (DialogResult.OK != openFileDlgPlan.ShowDialog()) {
                return;
            }

            // The path and folder are stored before loading. A failed load still leaves them
            // pointing at the new plan.
            strPlanName = openFileDlgPlan.FileName;
            strFolderName = Path.GetDirectoryName(openFileDlgPlan.FileName);
            // Every DataSet and table is replaced here, so the grids and the print list lose their
            // data before the new plan is read.
            try {
                NewDataSetsAndTables();
            }
            catch (Exception ex) {
                using (StreamWriter writer = new StreamWriter("LogInfo.txt")) {
                    writer.WriteLine("Failed to clear DataSet!");
                    writer.WriteLine(ex.Message);
                    writer.WriteLine(ex.StackTrace);
                    writer.WriteLine(ex.InnerException);
                    writer.WriteLine(ex.Source);
                    writer.WriteLine(ex.Data);
                    writer.WriteLine(DateTime.Now);
                }
                return;
            }

            //show wait
            buttonOpenPlan.Enabled = false;
            // The sets were just emptied, so the lists stay closed until this plan has loaded.
            buttonElementi.Enabled = false;
            buttonKomponente.Enabled = false;
            buttonRadovi.Enabled = false;
            buttonElementiKomponente.Enabled = false;
            buttonExport.Enabled = false;
            buttonPrint.Enabled = false;
            progressBarWait.Show();
            progressBarWait.Visible = true;

            // The plan path is placed directly in the PLANFILE attribute of the connection string,
            // and the driver reads that file.
            string connect = @"DRIVER={ArchiCAD Plan ODBC Driver v11.0.0}; PLANFILE=" + strPlanName + ";";
            OdbcConnection odbcPlan = new OdbcConnection(connect);

            // Each element kind selects a different set of columns. Fill adds columns it has not
            // seen before, so tableElements ends with the union of all aliases. Kinds without a
            // column get DBNull there; a Fill row, for example, has only the five shared columns
            // and a null height. The literal in each query ('Beam', 'Wall', ...) tags every row
            // with its kind.
            string sqlbeams = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (RIGHT_LENGTH) as length_A, (LEFT_LENGTH) as length_B, (WIDTH) as thickness, (VOLUME) as volume, (BOTTOM_SURFACE) as surface_A, (TOP_SURFACE) as surface_B, (SURFACE_OF_HOLES) as surface_of_holes_A, (SURFACE_OF_HOLE_EDGES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM BEAMS";
            string sqlcolumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (CORE_DEPTH) as length, (CORE_WIDTH) as thickness, (VOLUME) as volume, (AREA) as surface_A, (BASE_ELEVATION) as base_elevation FROM COLUMNS";
            string sqldoors = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (FRAME_THICKNESS) as thickness, (VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM DOORS";
            string sqlfills = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS";
            string sqlobjects = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (WIDTH) as thickness, (BASE_ELEVATION) as base_elevation, (VOLUME) as volume, (SURFACE) as surface_A FROM OBJECTS";
            string sqlroofs = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS";
            // The slab query fills both surface_of_holes_A and surface_of_holes_B from
            // AREA_OF_HOLES, so the two columns hold the same value for slabs.
            string sqlslabs = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (THICKNESS) as thickness, (VOLUME) as volume, (TOP_SURFACE) as surface_A, (BOTTOM_SURFACE) as surface_B, (GROSS_TOP_SURFACE) as gross_surface_A, (GROSS_BOTTOM_SURFACE) as gross_surface_B, (GROSS_VOLUME) as gross_volume, (AREA_OF_HOLES) as surface_of_holes_A, (AREA_OF_HOLES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM SLABS";
            string sqlwalls = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (LENGTH_ON_SIDEA) as length_A, (LENGTH_ON_SIDEB) as length_B, (THICKNESS) as thickness, (VOLUME) as volume, (SURFACE_ON_SIDEA) as surface_A, (SURFACE_ON_SIDEB) as surface_B, (GROSS_SURFACE_ON_SIDEA) as gross_surface_A, (GROSS_SURFACE_ON_SIDEB) as gross_surface_B, GROSS_VOLUME, (SURFACE_OF_HOLES_ON_SIDEA) as surface_of_holes_A, (SURFACE_OF_HOLES_ON_SIDEB) as surface_of_holes_B, (VOLUME_OF_HOLES) as volume_of_holes, (BASE_ELEVATION) as base_elevation FROM WALLS";
            string sqlwindows = "SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (THICKNESS) as thickness, (VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM WINDOWS";
            string sqlzones = "SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, (LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";

            // Descriptor link rows keep one row per descriptor of an element. An element with two
            // descriptors therefore appears twice with the same idelementa.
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

            // DISTINCT applies within each descriptor table only. Unlike the component list, these
            // rows are not merged afterwards, so a descriptor used by two element kinds gives one
            // row per kind in tableRadovi.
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

            // These queries give the parent rows of the "Link" relation. Their idelementa values
            // must be unique across all ten kinds, because that column becomes the primary key.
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

            // These rows keep one entry per component use, with its quantity. The totals loop sums
            // Kolicina over them.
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

            // DISTINCT is applied per component table. A component used by both walls and slabs,
            // for example, appears once from each query; the repeats are merged once all kinds
            // are loaded.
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

            // Each row carries its element's id as idelementa, so the relation can nest it under
            // the matching parent row.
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

            // Stories and layers are read once and are not tied to the element tables by any
            // relation.
            string sqlStories = "SELECT (ID) as ID, (NAME) as Name, (ELEVATION) as Elevation, (HEIGHT) as Height FROM STORIES";
            string sqlLayers = "SELECT (ID) as ID, (NAME) as Name, (VISIBLE) as Visible, (LOCKED) as Locked FROM LAYERS";

            // Each adapter is built from the connection string and not from odbcPlan. Each Fill
            // therefore opens and closes its own connection to the plan.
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

            // The connection is opened only to check that the driver can read the plan. The
            // finally block closes it straight away, before any Fill runs.
            try {
                odbcPlan.Open();
            }
            catch (Exception ex) {
                // The list buttons stay disabled on this path, because the DataSets were already
                // emptied.
                progressBarWait.Visible = false;
                buttonOpenPlan.Enabled = true;
                MessageBox.Show(ex.Message);
                using (StreamWriter writer = new StreamWriter("LogInfo.txt")) {
                    writer.WriteLine("Failed to open connection!");
                    writer.WriteLine(ex.Message);
                    writer.WriteLine(ex.StackTrace);
                    writer.WriteLine(ex.InnerException);
                    writer.WriteLine(ex.Source);
                    writer.WriteLine(ex.Data);
                    writer.WriteLine(DateTime.Now);
                }
                return;
            }
            finally {
                odbcPlan.Close();
            }

            // Each block loads one element kind into all seven per-kind tables, in the order
            // beams, columns, doors, fills, objects, roofs, slabs, walls, windows, zones. The bar
            // then steps by 10. With the ProgressBar's default maximum of 100, the bar reads 80
            // after walls and is full after zones.
            try {
                daElem1.Fill(tableElements);
                daElelement1.Fill(tableLinkElementiKomponente);
                daWork1.Fill(tableRadovi);
                daDesc1.Fill(tableLinkElementiRadovi);
                daComponent1.Fill(tableKomponente);
                daComponentDist1.Fill(tableKomponenteDis);
                daElelementC1.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem2.Fill(tableElements);
                daElelement2.Fill(tableLinkElementiKomponente);
                daWork2.Fill(tableRadovi);
                daDesc2.Fill(tableLinkElementiRadovi);
                daComponent2.Fill(tableKomponente);
                daComponentDist2.Fill(tableKomponenteDis);
                daElelementC2.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem3.Fill(tableElements);
                daElelement3.Fill(tableLinkElementiKomponente);
                daWork3.Fill(tableRadovi);
                daDesc3.Fill(tableLinkElementiRadovi);
                daComponent3.Fill(tableKomponente);
                daComponentDist3.Fill(tableKomponenteDis);
                daElelementC3.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem4.Fill(tableElements);
                daElelement4.Fill(tableLinkElementiKomponente);
                daWork4.Fill(tableRadovi);
                daDesc4.Fill(tableLinkElementiRadovi);
                daComponent4.Fill(tableKomponente);
                daComponentDist4.Fill(tableKomponenteDis);
                daElelementC4.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem5.Fill(tableElements);
                daElelement5.Fill(tableLinkElementiKomponente);
                daWork5.Fill(tableRadovi);
                daDesc5.Fill(tableLinkElementiRadovi);
                daComponent5.Fill(tableKomponente);
                daComponentDist5.Fill(tableKomponenteDis);
                daElelementC5.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem6.Fill(tableElements);
                daElelement6.Fill(tableLinkElementiKomponente);
                daWork6.Fill(tableRadovi);
                daDesc6.Fill(tableLinkElementiRadovi);
                daComponent6.Fill(tableKomponente);
                daComponentDist6.Fill(tableKomponenteDis);
                daElelementC6.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem7.Fill(tableElements);
                daElelement7.Fill(tableLinkElementiKomponente);
                daWork7.Fill(tableRadovi);
                daDesc7.Fill(tableLinkElementiRadovi);
                daComponent7.Fill(tableKomponente);
                daComponentDist7.Fill(tableKomponenteDis);
                daElelementC7.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem8.Fill(tableElements);
                daElelement8.Fill(tableLinkElementiKomponente);
                daWork8.Fill(tableRadovi);
                daDesc8.Fill(tableLinkElementiRadovi);
                daComponent8.Fill(tableKomponente);
                daComponentDist8.Fill(tableKomponenteDis);
                daElelementC8.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem9.Fill(tableElements);
                daElelement9.Fill(tableLinkElementiKomponente);
                daWork9.Fill(tableRadovi);
                daDesc9.Fill(tableLinkElementiRadovi);
                daComponent9.Fill(tableKomponente);
                daComponentDist9.Fill(tableKomponenteDis);
                daElelementC9.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daElem10.Fill(tableElements);
                daElelement10.Fill(tableLinkElementiKomponente);
                daWork10.Fill(tableRadovi);
                daDesc10.Fill(tableLinkElementiRadovi);
                daComponent10.Fill(tableKomponente);
                daComponentDist10.Fill(tableKomponenteDis);
                daElelementC10.Fill(tableElComponents);
                progressBarWait.Increment(10);
                daStoriesParse.Fill(tableStories);
                daLayersParse.Fill(tableLayers);
            }
            catch (Exception ex) {
                // The tables may be partly filled at this point. They are never added to the
                // DataSets, and the list buttons stay disabled.
                progressBarWait.Visible = false;
                buttonOpenPlan.Enabled = true;
                MessageBox.Show(ex.Message);
                using (StreamWriter writer = new StreamWriter("LogInfo.txt")) {
                    writer.WriteLine("Failed to Fill DataAdapter!");
                    writer.WriteLine(ex.Message);
                    writer.WriteLine(ex.StackTrace);
                    writer.WriteLine(ex.InnerException);
                    writer.WriteLine(ex.Source);
                    writer.WriteLine(ex.Data);
                    writer.WriteLine(DateTime.Now);
                }
                return;
            }


            // Each table goes into its own DataSet, and the DataSet's name becomes the root
            // element when written as XML.
            Elementi.Tables.Add(tableElements);
            Komponente.Tables.Add(tableKomponente);
            // Merges the per-kind DISTINCT rows across kinds. For example, a component used by
            // both walls and slabs has two rows before this line and one after. ToTable returns a
            // new table, so the field now refers to it and the filled table is dropped.
            tableKomponenteDis = tableKomponenteDis.DefaultView.ToTable(true, "nazivkomponente", "KeyCode", "Code");
            KomponenteDis.Tables.Add(tableKomponenteDis);
            Stories.Tables.Add(tableStories); 
            Layers.Tables.Add(tableLayers);
            LinkElementiKomponente.Tables.Add(tableLinkElementiKomponente);
            // Setting the key throws if two element rows share an idelementa. This line is outside
            // the try blocks, so such an exception leaves the handler.
            DataColumn[] parentColumns = new DataColumn[]{tableLinkElementiKomponente.Columns["idelementa"]};
            tableLinkElementiKomponente.PrimaryKey = parentColumns;
            LinkElementiKomponente.Tables.Add(tableElComponents);
            Radovi.Tables.Add(tableRadovi);
            LinkElementiRadovi.Tables.Add(tableLinkElementiRadovi);
            DataColumn column1 = tableLinkElementiKomponente.Columns["idelementa"];
            DataColumn column2 = tableElComponents.Columns["idelementa"];
            // The parent is the element row and the child is each of its component rows. The name
            // "Link" is also the path in dataGridViewSecondary's DataMember below. Creating the
            // relation adds a foreign key constraint, so every component row's idelementa must
            // exist among the element rows.
            DataRelation dr = new DataRelation("Link", column1, column2);
            // With Nested set, WriteXml puts each element's component rows inside that element's
            // own XML element instead of listing them after all the elements.
            dr.Nested = true;
            LinkElementiKomponente.Relations.Add(dr);
            LinkElementiKomponente.EnforceConstraints = true;

            //calc totals
            tableKomponenteDis.Columns.Add("Kolicina", System.Type.GetType("System.Double"));
            int num = tableKomponenteDis.Rows.Count;
            int i = 0;
            // For each distinct component, this sums the raw rows in tableKomponente that have the
            // same name, KeyCode and Code.
            for (i = 0; i < num; i++) {
                object sum;
                string expression;
                try {
                    // Single quotes are doubled so that the values stay valid expression literals.
                    // For example, a name 2'x4 becomes '2''x4'. A DBNull KeyCode or Code gives ""
                    // from ToString, and IsNull(...,'') turns nulls on the raw side into '' too,
                    // so null codes match null codes.
                    expression = "nazivkomponente = '" + tableKomponenteDis.Rows[i]["nazivkomponente"].ToString().Replace("'", "''") + "'"
                        + " AND IsNull(KeyCode, '') = '" + tableKomponenteDis.Rows[i]["KeyCode"].ToString().Replace("'", "''") + "'"
                        + " AND IsNull(Code, '') = '" + tableKomponenteDis.Rows[i]["Code"].ToString().Replace("'", "''") + "'";
                    // This sums Kolicina over every component row with the same name, KeyCode and
                    // Code, across all element kinds. For example, rows of 2.5 and 4 give 6.5.
                    sum = tableKomponente.Compute("Sum(Kolicina)", expression);
                }
                catch (Exception ex) {
                    // An expression or Compute failure writes only to the console and ends the
                    // handler at once.
                    Console.WriteLine(ex.Message);
                    return;
                }
                // Compute returns DBNull when no row matches, and its text is "". That case stores
                // 0.0. This happens, for example, when the distinct row has a null name, because
                // nazivkomponente = '' does not match a null.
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
            // These five columns are renamed to mixed case. The new names become the grid headers,
            // the print headers and the XML element names in normAGlinkelementikomponente. The
            // relation still finds idelementa, which keeps its name.
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("tipelementa"))].ColumnName = "Tipelementa";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("userid"))].ColumnName = "UserID";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("layerid"))].ColumnName = "LayerID";
            tableLinkElementiKomponente.Columns[(tableLinkElementiKomponente.Columns.IndexOf("storyid"))].ColumnName = "StoryID";
            // Descriptors of Works
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("ceotext"))].ColumnName = "ceotext";
            tableRadovi.Columns[(tableRadovi.Columns.IndexOf("KeyCode"))].ColumnName = "KeyCode";
            // The lowercase alias code becomes Code, matching the component tables' column name in
            // grids and in normAGradovi.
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

            //display wait
            progressBarWait.Visible = false;
            progressBarWait.Value = 0;
            buttonOpenPlan.Enabled = true;
            buttonElementi.Enabled = true;
            buttonKomponente.Enabled = true;
            buttonRadovi.Enabled = true;
            buttonElementiKomponente.Enabled = true;

            buttonExport.Enabled = true;
            buttonPrint.Enabled = true;

            //resize columns
            dataGridViewElementi.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewKomponente.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewRadovi.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewPrimary.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewSecondary.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            // Each single-table grid goes through its BindingSource, which is pointed at the newly
            // loaded table. A later load rebinds to that load's tables.
            dataGridViewElementi.DataSource = bindingSourceElementi;
            bindingSourceElementi.DataSource = tableElements;

            dataGridViewKomponente.DataSource = bindingSourceKomponente;
            bindingSourceKomponente.DataSource = tableKomponente;
            dataGridViewRadovi.DataSource = bindingSourceRadovi;
            bindingSourceRadovi.DataSource = tableRadovi;

            // This is a master-detail pair. The primary grid lists element rows, and the secondary
            // grid, bound through the relation path "LinkElemenatKomponenta.Link", shows only the
            // component rows of the element row selected above. The table name comes from
            // NewDataSetsAndTables and the relation name from the "Link" relation above, so
            // renaming either breaks this binding.
            dataGridViewPrimary.DataSource = LinkElementiKomponente;
            dataGridViewPrimary.DataMember = "LinkElemenatKomponenta";
            dataGridViewSecondary.DataSource = LinkElementiKomponente;
            dataGridViewSecondary.DataMember = "LinkElemenatKomponenta.Link";


        }

        /// <summary>
        /// Hides every grid, then shows the elements grid, so that exactly one view is visible. The
        /// same pattern is used by the next three handlers.
        /// </summary>
        private void buttonElementi_Click(object sender, EventArgs e) {
            if (dataGridViewElementi.Visible == true) {
                dataGridViewElementi.Hide();
            }
            if (dataGridViewKomponente.Visible == true) {
                dataGridViewKomponente.Hide();
            }
            if (dataGridViewRadovi.Visible == true) {
                dataGridViewRadovi.Hide();
            }
            if (dataGridViewPrimary.Visible == true) {
                dataGridViewPrimary.Hide();
            }
            if (dataGridViewSecondary.Visible == true) {
                dataGridViewSecondary.Hide();
            }
            dataGridViewElementi.Show();
            // Blocks the UI thread for one second before the handler returns.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Shows the raw component rows from tableKomponente, not the merged totals from
        /// tableKomponenteDis.
        /// </summary>
        private void buttonKomponente_Click(object sender, EventArgs e) {
            if (dataGridViewElementi.Visible == true) {
                dataGridViewElementi.Hide();
            }
            if (dataGridViewKomponente.Visible == true) {
                dataGridViewKomponente.Hide();
            }
            if (dataGridViewRadovi.Visible == true) {
                dataGridViewRadovi.Hide();
            }
            if (dataGridViewPrimary.Visible == true) {
                dataGridViewPrimary.Hide();
            }
            if (dataGridViewSecondary.Visible == true) {
                dataGridViewSecondary.Hide();
            }
            dataGridViewKomponente.Show();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Shows the descriptor rows gathered from all element kinds in tableRadovi.
        /// </summary>
        private void buttonRadovi_Click(object sender, EventArgs e) {
            if (dataGridViewElementi.Visible == true) {
                dataGridViewElementi.Hide();
            }
            if (dataGridViewKomponente.Visible == true) {
                dataGridViewKomponente.Hide();
            }
            if (dataGridViewRadovi.Visible == true) {
                dataGridViewRadovi.Hide();
            }
            if (dataGridViewPrimary.Visible == true) {
                dataGridViewPrimary.Hide();
            }
            if (dataGridViewSecondary.Visible == true) {
                dataGridViewSecondary.Hide();
            }
            dataGridViewRadovi.Show();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Shows the master-detail pair. Both grids must be visible together for the component rows
        /// to follow the selected element.
        /// </summary>
        private void buttonElementiKomponente_Click(object sender, EventArgs e) {
            if (dataGridViewElementi.Visible == true) {
                dataGridViewElementi.Hide();
            }
            if (dataGridViewKomponente.Visible == true) {
                dataGridViewKomponente.Hide();
            }
            if (dataGridViewRadovi.Visible == true) {
                dataGridViewRadovi.Hide();
            }
            if (dataGridViewPrimary.Visible == true) {
                dataGridViewPrimary.Hide();
            }
            if (dataGridViewSecondary.Visible == true) {
                dataGridViewSecondary.Hide();
            }
            dataGridViewPrimary.Show();
            dataGridViewSecondary.Show();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Writes seven DataSets to the chosen folder, each as an .xsd schema followed by its .xml
        /// data, under fixed normAG file names. These are the same files MakeXMLOutput writes.
        /// Existing files with those names are overwritten. Cancelling the dialog writes nothing
        /// and keeps the previous folder.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e) {
            // The dialog starts in the plan's folder, or in the last folder chosen for an export.
            folderBrowserDialogOutput.SelectedPath = strFolderName;
            Thread.Sleep(1000);
            if (folderBrowserDialogOutput.ShowDialog() == DialogResult.OK) {
                strFolderName = folderBrowserDialogOutput.SelectedPath;
                // XMLelementi
                string fileNameElementiXML = strFolderName + "\\normAGelementi.xml";
                string fileNameElementiXSD = strFolderName + "\\normAGelementi.xsd";
                // The schema is written before the data. The two files always come from the same
                // DataSet state.
                Elementi.WriteXmlSchema(fileNameElementiXSD);
                Elementi.WriteXml(fileNameElementiXML);
                // XMLLinkElementKomponent
                string fileNameLinkECXML = strFolderName + "\\normAGlinkelementikomponente.xml";
                string fileNameLinkECXSD = strFolderName + "\\normAGlinkelementikomponente.xsd";
                // Because the relation is nested, this file holds each element with its component
                // rows inside it.
                LinkElementiKomponente.WriteXmlSchema(fileNameLinkECXSD);
                LinkElementiKomponente.WriteXml(fileNameLinkECXML);
                // XMLRadovi
                string fileNameRadoviXML = strFolderName + "\\normAGradovi.xml";
                string fileNameRadoviXSD = strFolderName + "\\normAGradovi.xsd";
                Radovi.WriteXmlSchema(fileNameRadoviXSD);
                Radovi.WriteXml(fileNameRadoviXML);
                // XMLLinkElementRad
                string fileNameLinkERXML = strFolderName + "\\normAGlinkelementiradovi.xml";
                string fileNameLinkERXSD = strFolderName + "\\normAGlinkelementiradovi.xsd";
                LinkElementiRadovi.WriteXmlSchema(fileNameLinkERXSD);
                LinkElementiRadovi.WriteXml(fileNameLinkERXML);
                // XMLKomponenteDis
                string fileNameKomponenteDisXML = strFolderName + "\\normAGkomponente.xml";
                string fileNameKomponenteDisXSD = strFolderName + "\\normAGkomponente.xsd";
                // The merged components with their Kolicina totals are exported, not the raw
                // per-element rows held in Komponente.
                KomponenteDis.WriteXmlSchema(fileNameKomponenteDisXSD);
                KomponenteDis.WriteXml(fileNameKomponenteDisXML);
                //XMLstories
                string fileNameStoriesXML = strFolderName + "\\normAGstories.xml";
                string fileNameStoriesXSD = strFolderName + "\\normAGstories.xsd";
                Stories.WriteXmlSchema(fileNameStoriesXSD);
                Stories.WriteXml(fileNameStoriesXML);
                //XMLlayers
                string fileNameLayersXML = strFolderName + "\\normAGlayers.xml";
                string fileNameLayersXSD = strFolderName + "\\normAGlayers.xsd";
                Layers.WriteXmlSchema(fileNameLayersXSD);
                Layers.WriteXml(fileNameLayersXML);

            }
        }

        /// <summary>
        /// Opens the print panel in place of the grids. The designer wires the main Print button to
        /// this handler. The elements grid's visibility is saved and then hidden; the panel starts
        /// on Elements and the list is filled at once.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e) {
            bSaveState = dataGridViewElementi.Visible;
            dataGridViewElementi.Visible = false;
            comboBoxPrint.SelectedIndex = 0;
            comboBoxPrint.Visible = true;
            buttonPreview.Visible = true;
            buttonPrintSetup.Visible = true;
            buttonPrintClose.Visible = true;
            m_btnPrint.Visible = true;
            m_cbFitToPage.Visible = true;
            m_list.Visible = true;
            // The panel goes above the other views' grids, which stay as they are under it.
            foreach (Control control in new Control[] { comboBoxPrint, buttonPreview, buttonPrintSetup, buttonPrintClose, m_btnPrint, m_cbFitToPage, m_list }) {
                control.BringToFront();
            }
            comboBoxPrint.SelectedIndex = 0;
            // Applied to the whole form each time the panel opens.
            ControlFlatStyle.SetFlatStyleSystem(this);
            FillList();
        }

        /// <summary>
        /// Refills the list whenever the user commits a different choice in the combo box.
        /// </summary>
        private void comboBoxPrintChanged(object sender, EventArgs e) {
            FillList();
        }

        /// <summary>
        /// Hides every panel control and gives the elements grid back the visibility saved when the
        /// panel opened. The other grids were never hidden by the panel, so they stay as they are.
        /// </summary>
        private void buttonPrintClose_Click(object sender, EventArgs e) {
            comboBoxPrint.Visible = false;
            buttonPreview.Visible = false;
            buttonPrintSetup.Visible = false;
            buttonPrintClose.Visible = false;
            m_btnPrint.Visible = false;
            m_cbFitToPage.Visible = false;
            m_list.Visible = false;
            this.dataGridViewElementi.Visible = bSaveState;
        }

        /// <summary>
        /// Picks the table from the combo box. Index 1 gives the raw components and index 2 gives
        /// the works; any other index, including -1 when nothing is selected, gives the elements.
        /// The title includes the full plan path. The fit-to-page state is read from the toggle
        /// each time the list is filled.
        /// </summary>
        private void FillList() {
            if (comboBoxPrint.SelectedIndex == 1) {
                FillList(Komponente.Tables[0]);
                m_list.Title = "Components in " + strPlanName + " project";
            }
            else if (comboBoxPrint.SelectedIndex == 2) {
                FillList(Radovi.Tables[0]);
                m_list.Title = "Works in " + strPlanName + " project";
            }
            else {
                FillList(Elementi.Tables[0]);
                m_list.Title = "Elements in " + strPlanName + " project";
            }
            m_list.FitToPage = m_cbFitToPage.Checked;
        }

        /// <summary>
        /// Refills the list before previewing, so the preview reflects the current combo choice and
        /// fit-to-page state.
        /// </summary>
        private void buttonPreview_Click_1(object sender, EventArgs e) {
            FillList();
            m_list.PrintPreview();
        }

        /// <summary>
        /// Refills the list before printing, for the same reason as preview.
        /// </summary>
        private void m_btnPrint_Click(object sender, EventArgs e) {
            FillList();
            m_list.Print();
        }

        /// <summary>
        /// Only the page setup dialog opens here. The list is not refilled.
        /// </summary>
        private void buttonPrintSetup_Click(object sender, EventArgs e) {
            m_list.PageSetup();
        }

        /// <summary>
        /// Copies a DataTable into the list view. Each column becomes a header 100 pixels wide,
        /// right-aligned when IsNumeric accepts its type. Each row becomes one item whose text is
        /// column 0, with the remaining columns as subitems in order, so the subitems line up with
        /// the headers. DBNull cells show as empty text. An empty table leaves only the headers.
        /// </summary>
        private void FillList(DataTable table) {
            //Suspend layout for faster performance
            m_list.SuspendLayout();
            //Clear all
            m_list.Items.Clear();
            m_list.Columns.Clear();

            //Fill the header
            ColumnHeader header;
            // Caption defaults to the column name, so the headers show the names as renamed during
            // the load.
            foreach (DataColumn column in table.Columns) {
                header = new ColumnHeader();
                header.Text = column.Caption;
                if (IsNumeric(column.DataType)) {
                    header.TextAlign = HorizontalAlignment.Right;
                }
                header.Width = 100;
                m_list.Columns.Add(header);
            }

            //Fill items
            ListViewItem item;
            foreach (DataRow row in table.Rows) {
                item = new ListViewItem();
                //First item
                item.Text = row[0].ToString();
                //Fill Subitems
                for (int i = 1; i < table.Columns.Count; i++) {
                    item.SubItems.Add(row[i].ToString());
                }
                m_list.Items.Add(item);
            }

            //Resume layout
            m_list.ResumeLayout();
        }

        /// <summary>
        /// Returns true for the eight integer types, Single, Double and Decimal. Boolean, Char,
        /// DateTime, String and every other type give false, so those columns stay left-aligned.
        /// </summary>
        private bool IsNumeric(Type dataType) {	//Determine if given DataType is a numeric one
            switch (Type.GetTypeCode(dataType)) {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        private enum stanja : int {
            idle = 0,
            opened = 1,
            elements = 2,
            components = 3,
            works = 4,
            ellinkcomp = 5,
            complinkel = 6,
            export = 7,
            preview = 8
        }
    }

}
