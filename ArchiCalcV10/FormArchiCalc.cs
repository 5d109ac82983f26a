/*
 * Loads one plan file through an ODBC driver into DataTables, shows them in a grid, writes them
 * out as XML files with XSD schemas and prints them through a list view. Opening a plan runs seven
 * queries for each of ten element types, filling seven shared tables, plus one query each for
 * stories and layers. It then merges the component list, totals its quantities, keys and relates
 * the link tables, and renames a few columns. Only after all of that succeeds are the view, export
 * and print buttons enabled. The view buttons rebind one BindingSource to a chosen table and
 * record the choice in stanje, which the print panel reads to pick its list; MakeXMLOutput does
 * the same load and export in one call with no dialogs.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

#endregion

namespace ArchiCalcV10
{
	/// <summary>
	/// The DataSet and DataTable fields below are shared by every handler. ButtonOpenPlanClick and
	/// MakeXMLOutput replace them, the view and print handlers read them, and ButtonExportClick
	/// writes them out. Until a plan has been opened they are null, which is why ButtonCloseClick
	/// tests each one before disposing it.
	/// </summary>
	public class FormArchiCalc : System.Windows.Forms.Form
	{
	 
		/// <summary>
		/// Each DataSet wraps one or two tables for XML output. The set's name becomes the root
		/// element of its file and each table's name becomes the element for each row, so Elementi
		/// with its table "element" writes
		/// &lt;Elementi&gt;&lt;element&gt;...&lt;/element&gt;...&lt;/Elementi&gt;.
		/// </summary>
		private System.Data.DataSet Elementi;
		/// <summary>
		/// Holds the raw component rows, one per use on an element, with that use's Kolicina. It is
		/// never exported; only print list index 1 shows it.
		/// </summary>
		private System.Data.DataSet Komponente;
		/// <summary>
		/// Holds the merged component list with summed Kolicina and is the set written to
		/// normAGkomponente.xml. It is also named "Komponente", so that file's root element is
		/// Komponente.
		/// </summary>
		private System.Data.DataSet KomponenteDis;
		/// <summary>
		/// Holds the element rows and their component rows, joined by a nested relation on
		/// idelementa, so its XML places each element's components inside that element.
		/// </summary>
		private System.Data.DataSet LinkElementiKomponente;
		/// <summary>
		/// Holds the descriptor list: full text, key code, code and short text.
		/// </summary>
		private System.Data.DataSet Radovi;
		/// <summary>
		/// Holds one row for each pairing of an element ID with a descriptor's full text.
		/// </summary>
		private System.Data.DataSet LinkElementiRadovi;
		/// <summary>
		/// Story and layer rows come from one query each, not from the per-type groups.
		/// </summary>
		private System.Data.DataSet Stories;
		private System.Data.DataSet Layers;

		/// <summary>
		/// Receives one row per element of every type. Its columns are the union of all ten element
		/// queries, so any column a type's query does not select stays DBNull in that type's rows.
		/// </summary>
		private System.Data.DataTable tableElements;
		/// <summary>
		/// Receives one row per component use, with QUANTITY as Kolicina; the totals loop sums
		/// these rows into tableKomponenteDis.
		/// </summary>
		private System.Data.DataTable tableKomponente;
		/// <summary>
		/// First receives the per-type DISTINCT component rows. It is then replaced by a merged
		/// distinct copy with an added Kolicina total.
		/// </summary>
		private System.Data.DataTable tableKomponenteDis;
		/// <summary>
		/// Receives one row per element with its type, user id, layer and story only. It is keyed
		/// on idelementa and is the parent side of the nested relation.
		/// </summary>
		private System.Data.DataTable tableLinkElementiKomponente;
		/// <summary>
		/// Receives the per-type DISTINCT descriptor rows.
		/// </summary>
		private System.Data.DataTable tableRadovi;
		/// <summary>
		/// Links element IDs to descriptors through ceotext, the descriptor's full text, which is
		/// the only column shared with tableRadovi.
		/// </summary>
		private System.Data.DataTable tableLinkElementiRadovi;
		/// <summary>
		/// Receives each component on each element, with quantities, units and the owning element's
		/// ID; these are the child rows of the relation.
		/// </summary>
		private System.Data.DataTable tableElComponents;
		private System.Data.DataTable tableStories;
		private System.Data.DataTable tableLayers;
		
		/// <summary>
		/// Records which view was chosen last. ButtonPreviewClick maps elements, components, works,
		/// ellinkcomp and complinkel to list indices 0 to 4, and every other value to index 0.
		/// </summary>
		private enum stanja {idle = 0,opened,elements,components,works,ellinkcomp,complinkel,export,preview};

		/// <summary>
		/// Set by the constructor, by a successful open, by each view button and by export.
		/// </summary>
		private stanja stanje;
		/// <summary>
		/// Set to true only by OpenFileDlgPlanFileOk. ButtonOpenPlanClick clears it before showing
		/// the dialog, so after a cancelled dialog it stays false.
		/// </summary>
		private bool bFileExist;
		/// <summary>
		/// Holds whether the grid was visible when the print panel opened, so closing the panel can
		/// restore it.
		/// </summary>
		private bool bSaveState;
		/// <summary>
		/// The full path picked in the file dialog. It goes into the connection string and into
		/// every print list title.
		/// </summary>
		private string strPlanName;
		
		
	
	
		/// <summary>
		/// This is a version of the open-and-export flow without a UI. It loads the plan file given
		/// in plan and writes seven XML and XSD pairs into folder. If any query fails, it logs the
		/// error in LogInfo.txt, writes nothing and throws it on. It reassigns the form's DataSet and table
		/// fields without disposing the previous ones.
		/// </summary>
		public void MakeXMLOutput	(string plan, string folder)
			{
				// The sets and tables get the same names that ButtonOpenPlanClick gives them, so
				// both paths write files with identical root and row element names.
				Elementi = new DataSet("Elementi");
				Komponente = new DataSet("Komponente");
				KomponenteDis = new DataSet("Komponente");
				LinkElementiKomponente = new DataSet("LinkElementiKomponente");
				Radovi = new DataSet("Radovi");
				LinkElementiRadovi = new DataSet("LinkElementiRadovi");
				Stories = new DataSet("Stories");
				Layers = new DataSet("Layers");
				
				// Table names become the row element names in the XML. "komponenta" appears twice
				// because tableKomponente and tableKomponenteDis belong to different DataSets.
				tableElements = new DataTable				("element");
				tableKomponente = new DataTable				("komponenta");
				tableKomponenteDis = new DataTable			("komponenta");
				tableLinkElementiKomponente = new DataTable	("LinkElemenatKomponenta");
				tableRadovi = new DataTable					("rad");
				tableLinkElementiRadovi = new DataTable		("LinkElemenatRad");
				tableElComponents = new DataTable			("komponentauelementu");
				tableStories = new DataTable				("story");
				tableLayers = new DataTable					("layer");

				
										  				
			
		// The plan path is placed into the connection string as it is given. The DRIVER value must
		// match the name of an installed ODBC driver exactly, or every query fails.
		string connectionStr = "DRIVER={ArchiCAD Plan ODBC Driver v10.0.0}; PLANFILE=" + plan + ";";
			
		// Every element query starts with the same five columns. The constant tipelementa literal
		// keeps each row's type once all types share tableElements. The remaining aliases give one
		// column name to different measures per type: for a beam, surface_A is BOTTOM_SURFACE,
		// length_A is RIGHT_LENGTH and thickness is WIDTH.
		string stringElBeam = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (RIGHT_LENGTH) as length_A, (LEFT_LENGTH) as length_B, (WIDTH) as thickness, " +
						"(VOLUME) as volume, (BOTTOM_SURFACE) as surface_A, (TOP_SURFACE) as surface_B, (SURFACE_OF_HOLES) as surface_of_holes_A, (SURFACE_OF_HOLE_EDGES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM BEAMS";	
		
				
		// A column stores CORE_DEPTH as length, CORE_WIDTH as thickness and its AREA as surface_A.
		string stringElColumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (CORE_DEPTH) as length, (CORE_WIDTH) as thickness, " +
						"(VOLUME) as volume, (AREA) as surface_A, (BASE_ELEVATION) as base_elevation FROM COLUMNS";	
						
		// A door stores WIDTH as length and FRAME_THICKNESS as thickness; windows also store WIDTH
		// as length.
		string stringElDoor = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, " +						
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (FRAME_THICKNESS) as thickness, " +				
						"(VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM DOORS";						


		// Fills, roofs and zones select only the five shared columns, so their rows leave every
		// measure column DBNull.
		string stringElFill = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS"; 						
				                 
				                 
		// Fill matches columns by name, so listing base_elevation before volume here does not
		// change tableElements' column order. That order follows the first query that brought each
		// column, which is the beam query.
		string stringElObject = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (WIDTH) as thickness, " +
						"(BASE_ELEVATION) as base_elevation, (VOLUME) as volume, (SURFACE) as surface_A FROM OBJECTS";						
						

		string stringElRoof = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS"; 	           
		
		// For a slab, surface_A is the top surface and surface_B the bottom, the reverse of a
		// beam. AREA_OF_HOLES fills both surface_of_holes columns. Slabs and walls bring the gross
		// surface columns.
		string stringElSlab = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (THICKNESS) as thickness, " +
						"(VOLUME) as volume, (TOP_SURFACE) as surface_A, (BOTTOM_SURFACE) as surface_B, " +
						"(GROSS_TOP_SURFACE) as gross_surface_A, (GROSS_BOTTOM_SURFACE) as gross_surface_B, (GROSS_VOLUME) as gross_volume, " +
						"(AREA_OF_HOLES) as surface_of_holes_A, (AREA_OF_HOLES) as surface_of_holes_B, " +
						"(BASE_ELEVATION) as base_elevation FROM SLABS";
																	                 			
		
		// A wall stores its side A and side B lengths and surfaces in the _A and _B columns.
		// volume_of_holes comes only from walls, so every other type leaves it DBNull.
		string stringElWall = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (LENGTH_ON_SIDEA) as length_A, (LENGTH_ON_SIDEB) as length_B, (THICKNESS) as thickness, " +
						"(VOLUME) as volume, (SURFACE_ON_SIDEA) as surface_A, (SURFACE_ON_SIDEB) as surface_B, " +
						"(GROSS_SURFACE_ON_SIDEA) as gross_surface_A, (GROSS_SURFACE_ON_SIDEB) as gross_surface_B, GROSS_VOLUME, " +
						"(SURFACE_OF_HOLES_ON_SIDEA) as surface_of_holes_A, (SURFACE_OF_HOLES_ON_SIDEB) as surface_of_holes_B, (VOLUME_OF_HOLES) as volume_of_holes, " +
						"(BASE_ELEVATION) as base_elevation FROM WALLS";			
						
		string stringElWindow	=	"SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (THICKNESS) as thickness, " +				
						"(VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM WINDOWS";

		string stringElZone	=	"SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";

		// Each descriptor query pairs an element ID with one descriptor's full text. The ID column
		// is named after the type (BEAM_ID, COLUMN_ID and so on) and aliased to idelementa, so all
		// types land in one table.
		string stringDesBeam = "SELECT (BEAM_ID) as idelementa, (FULL_TEXT) as ceotext " +
						"FROM DESCRIPTORS_OF_BEAMS";
		
		string stringDesColumn = "SELECT (COLUMN_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_COLUMNS";
		
		string stringDesDoor = "SELECT (DOOR_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_DOORS";
		
		string stringDesFill = "SELECT (FILL_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_FILLS";
		
		string stringDesObject = "SELECT (OBJECT_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_OBJECTS";
		
		string stringDesRoof = "SELECT (ROOF_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_ROOFS";
		
		string stringDesSlab = "SELECT (SLAB_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_SLABS";
		
		string stringDesWall = "SELECT (WALL_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_WALLS";
		
		string stringDesWindow = "SELECT (WINDOW_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_WINDOWS";

		string stringDesZone = "SELECT (ZONE_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_ZONES";

		// DISTINCT removes repeats only within one descriptor table. A descriptor used on both
		// beams and walls therefore appears once per type in tableRadovi; unlike the component
		// list, these rows are not merged afterwards.
		string stringDesPriceBeam =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	"FROM DESCRIPTORS_OF_BEAMS";
		
		string stringDesPriceColumn	="SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	   "FROM DESCRIPTORS_OF_COLUMNS";

		string stringDesPriceDoor	="SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
									   "FROM DESCRIPTORS_OF_DOORS";		                        	   		                        	   
		                        	   
		string stringDesPriceFill	=  "SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	 	"FROM DESCRIPTORS_OF_FILLS";												
		 
		string 	stringDesPriceObject =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_OBJECTS";    		                        		 
		                        		
		string 	stringDesPriceRoof =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_ROOFS";		
		                        		
		string 	stringDesPriceSlab =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_SLABS";

		string 	stringDesPriceWall =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_WALLS";
		                        		
		string 	stringDesPriceWindow =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_WINDOWS";
		                        		
		string 	stringDesPriceZone =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
										"FROM DESCRIPTORS_OF_ZONES";  

       // These select the same five columns as the element queries with no measures. Their rows
       // become the parent table keyed on idelementa, so an ID that appears in two element types
       // makes setting that key fail.
       string stringCompElBeam = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM BEAMS";	
		
				
		string stringCompElColumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM COLUMNS";	
						
		string stringCompElDoor = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, " +						
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM DOORS";						


		string stringCompElFill = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS"; 						
				                 
				                 
		string stringCompElObject = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM OBJECTS";						
						

		string stringCompElRoof = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS"; 	           
		
		string stringCompElSlab = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM SLABS";
																	                 			
		
		string stringCompElWall = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM WALLS";			
						
		string stringCompElWindow	=	"SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM WINDOWS";

		string stringCompElZone	=	"SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";
						
		// One row per component use with QUANTITY as Kolicina. These rows are never made distinct,
		// so every use counts in the later sum.
		string stringCompPriceBeam =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_BEAMS";  						
		string stringCompPriceColumn =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_COLUMNS";						
		string stringCompPriceDoor =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_DOORS";						
		string stringCompPriceFill =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_FILLS";						
		string stringCompPriceObject =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_OBJECTS";						
		string stringCompPriceRoof =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ROOFS";						
		string stringCompPriceSlab =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_SLABS";						
		string stringCompPriceWall =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WALLS";						
		string stringCompPriceWindow =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WINDOWS";						
		string stringCompPriceZone =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ZONES";						
		
		// These DISTINCT queries build the component list, one row per (name, KeyCode, Code)
		// within one element type. The same component used on walls and slabs gives two rows,
		// which are merged into one once all types are loaded.
		string stringCompPriceBeamP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_BEAMS";
		string stringCompPriceColumnP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_COLUMNS";
		string stringCompPriceDoorP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_DOORS";
		string stringCompPriceFillP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_FILLS";
		string stringCompPriceObjectP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_OBJECTS";
		string stringCompPriceRoofP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ROOFS";
		string stringCompPriceSlabP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_SLABS";
		string stringCompPriceWallP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WALLS";
		string stringCompPriceWindowP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WINDOWS";
		string stringCompPriceZoneP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ZONES";
		
		// Per-element component detail, with the owning element's ID aliased to idelementa. These
		// rows are nested under their element in the link XML.
		string stringElCompBeam = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (BEAM_ID) as idelementa  FROM COMPONENTS_OF_BEAMS";
		string stringElCompColumn = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (COLUMN_ID) as idelementa  FROM COMPONENTS_OF_COLUMNS";
		string stringElCompDoor	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (DOOR_ID) as idelementa  FROM COMPONENTS_OF_DOORS";
		string stringElCompFill	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (FILL_ID) as idelementa  FROM COMPONENTS_OF_FILLS";
		string stringElCompObject= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (OBJECT_ID) as idelementa  FROM COMPONENTS_OF_OBJECTS";
		string stringElCompRoof	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ROOF_ID) as idelementa  FROM COMPONENTS_OF_ROOFS";
		string stringElCompSlab	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (SLAB_ID) as idelementa  FROM COMPONENTS_OF_SLABS";
		string stringElCompWall	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WALL_ID) as idelementa  FROM COMPONENTS_OF_WALLS";
		string stringElCompWindow = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WINDOW_ID) as idelementa  FROM COMPONENTS_OF_WINDOWS";
		string stringElCompZone	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ZONE_ID) as idelementa  FROM COMPONENTS_OF_ZONES";
		
		// Story and layer rows are read once each and need no merging or renaming.
		string stringStories= "SELECT (ID) as ID, (NAME) as Name, (ELEVATION) as Elevation, (HEIGHT) as Height FROM STORIES";
		string stringLayers= "SELECT (ID) as ID, (NAME) as Name, (VISIBLE) as Visible, (LOCKED) as Locked FROM LAYERS";
		
			
		// There is one adapter per query string, 72 in all: seven groups of ten element types plus
		// stories and layers.
		OdbcDataAdapter adapterElBeam = new OdbcDataAdapter(stringElBeam, connectionStr);
		OdbcDataAdapter adapterElColumn = new OdbcDataAdapter(stringElColumn, connectionStr);
		OdbcDataAdapter adapterElDoor = new OdbcDataAdapter(stringElDoor, connectionStr);
		OdbcDataAdapter adapterElFill = new OdbcDataAdapter(stringElFill, connectionStr);
		OdbcDataAdapter adapterElObject = new OdbcDataAdapter(stringElObject, connectionStr);
		OdbcDataAdapter adapterElRoof = new OdbcDataAdapter(stringElRoof, connectionStr);
		OdbcDataAdapter adapterElSlab = new OdbcDataAdapter(stringElSlab, connectionStr);
		OdbcDataAdapter adapterElWall = new OdbcDataAdapter(stringElWall, connectionStr);
		OdbcDataAdapter adapterElWindow = new OdbcDataAdapter(stringElWindow, connectionStr);
		OdbcDataAdapter adapterElZone = new OdbcDataAdapter(stringElZone, connectionStr);
		
		OdbcDataAdapter adapterDesBeam = new OdbcDataAdapter(stringDesBeam, connectionStr);
		OdbcDataAdapter adapterDesColumn = new OdbcDataAdapter(stringDesColumn, connectionStr);
		OdbcDataAdapter adapterDesDoor = new OdbcDataAdapter(stringDesDoor, connectionStr);
		OdbcDataAdapter adapterDesFill = new OdbcDataAdapter(stringDesFill, connectionStr);
		OdbcDataAdapter adapterDesObject = new OdbcDataAdapter(stringDesObject, connectionStr);
		OdbcDataAdapter adapterDesRoof = new OdbcDataAdapter(stringDesRoof, connectionStr);
		OdbcDataAdapter adapterDesSlab = new OdbcDataAdapter(stringDesSlab, connectionStr);
		OdbcDataAdapter adapterDesWall = new OdbcDataAdapter(stringDesWall, connectionStr);
		OdbcDataAdapter adapterDesWindow = new OdbcDataAdapter(stringDesWindow, connectionStr);
		OdbcDataAdapter adapterDesZone = new OdbcDataAdapter(stringDesZone, connectionStr);
		
		OdbcDataAdapter adapterDesPriceBeam = new OdbcDataAdapter(stringDesPriceBeam, connectionStr);
		OdbcDataAdapter adapterDesPriceColumn = new OdbcDataAdapter(stringDesPriceColumn, connectionStr);
		OdbcDataAdapter adapterDesPriceDoor = new OdbcDataAdapter(stringDesPriceDoor, connectionStr);
		OdbcDataAdapter adapterDesPriceFill = new OdbcDataAdapter(stringDesPriceFill, connectionStr);	
		OdbcDataAdapter adapterDesPriceObject = new OdbcDataAdapter(stringDesPriceObject, connectionStr);
		OdbcDataAdapter adapterDesPriceRoof = new OdbcDataAdapter(stringDesPriceRoof, connectionStr);	
		OdbcDataAdapter adapterDesPriceSlab = new OdbcDataAdapter(stringDesPriceSlab, connectionStr);	
		OdbcDataAdapter adapterDesPriceWall = new OdbcDataAdapter(stringDesPriceWall, connectionStr);	
		OdbcDataAdapter adapterDesPriceWindow = new OdbcDataAdapter(stringDesPriceWindow, connectionStr);	
		OdbcDataAdapter adapterDesPriceZone	= new OdbcDataAdapter(stringDesPriceZone, connectionStr);									
		
		OdbcDataAdapter adapterCompElBeam = new OdbcDataAdapter(stringCompElBeam, connectionStr);
		OdbcDataAdapter adapterCompElColumn = new OdbcDataAdapter(stringCompElColumn, connectionStr);
		OdbcDataAdapter adapterCompElDoor = new OdbcDataAdapter(stringCompElDoor, connectionStr);
		OdbcDataAdapter adapterCompElFill = new OdbcDataAdapter(stringCompElFill, connectionStr);
		OdbcDataAdapter adapterCompElObject = new OdbcDataAdapter(stringCompElObject, connectionStr);
		OdbcDataAdapter adapterCompElRoof = new OdbcDataAdapter(stringCompElRoof, connectionStr);
		OdbcDataAdapter adapterCompElSlab = new OdbcDataAdapter(stringCompElSlab, connectionStr);
		OdbcDataAdapter adapterCompElWall = new OdbcDataAdapter(stringCompElWall, connectionStr);
		OdbcDataAdapter adapterCompElWindow = new OdbcDataAdapter(stringCompElWindow, connectionStr);
		OdbcDataAdapter adapterCompElZone = new OdbcDataAdapter(stringCompElZone, connectionStr);
		
		OdbcDataAdapter adapterCompPriceBeam = new OdbcDataAdapter(stringCompPriceBeam, connectionStr);
		OdbcDataAdapter adapterCompPriceColumn = new OdbcDataAdapter(stringCompPriceColumn, connectionStr);
		OdbcDataAdapter adapterCompPriceDoor = new OdbcDataAdapter(stringCompPriceDoor, connectionStr);	
		OdbcDataAdapter adapterCompPriceFill = new OdbcDataAdapter(stringCompPriceFill, connectionStr);
		OdbcDataAdapter adapterCompPriceObject = new OdbcDataAdapter(stringCompPriceObject, connectionStr);
		OdbcDataAdapter adapterCompPriceRoof = new OdbcDataAdapter(stringCompPriceRoof, connectionStr);
		OdbcDataAdapter adapterCompPriceSlab = new OdbcDataAdapter(stringCompPriceSlab, connectionStr);
		OdbcDataAdapter adapterCompPriceWall = new OdbcDataAdapter(stringCompPriceWall, connectionStr);
		OdbcDataAdapter adapterCompPriceWindow = new OdbcDataAdapter(stringCompPriceWindow, connectionStr);
		OdbcDataAdapter adapterCompPriceZone = new OdbcDataAdapter(stringCompPriceZone, connectionStr);
		
		OdbcDataAdapter adapterCompPriceBeamP = new OdbcDataAdapter(stringCompPriceBeamP, connectionStr);
		OdbcDataAdapter adapterCompPriceColumnP = new OdbcDataAdapter(stringCompPriceColumnP, connectionStr);
		OdbcDataAdapter adapterCompPriceDoorP = new OdbcDataAdapter(stringCompPriceDoorP, connectionStr);	
		OdbcDataAdapter adapterCompPriceFillP = new OdbcDataAdapter(stringCompPriceFillP, connectionStr);
		OdbcDataAdapter adapterCompPriceObjectP = new OdbcDataAdapter(stringCompPriceObjectP, connectionStr);
		OdbcDataAdapter adapterCompPriceRoofP = new OdbcDataAdapter(stringCompPriceRoofP, connectionStr);
		OdbcDataAdapter adapterCompPriceSlabP 	= new OdbcDataAdapter(stringCompPriceSlabP, connectionStr);
		OdbcDataAdapter adapterCompPriceWallP = new OdbcDataAdapter(stringCompPriceWallP, connectionStr);
		OdbcDataAdapter adapterCompPriceWindowP = new OdbcDataAdapter(stringCompPriceWindowP, connectionStr);
		OdbcDataAdapter adapterCompPriceZoneP = new OdbcDataAdapter(stringCompPriceZoneP, connectionStr);
		
		OdbcDataAdapter adapterElCompBeam = new OdbcDataAdapter(stringElCompBeam, connectionStr);
		OdbcDataAdapter adapterElCompColumn = new OdbcDataAdapter(stringElCompColumn, connectionStr);
		OdbcDataAdapter adapterElCompDoor = new OdbcDataAdapter(stringElCompDoor, connectionStr);
		OdbcDataAdapter adapterElCompFill = new OdbcDataAdapter(stringElCompFill, connectionStr);
		OdbcDataAdapter adapterElCompObject = new OdbcDataAdapter(stringElCompObject, connectionStr);
		OdbcDataAdapter adapterElCompRoof = new OdbcDataAdapter(stringElCompRoof, connectionStr);
		OdbcDataAdapter adapterElCompSlab = new OdbcDataAdapter(stringElCompSlab, connectionStr);
		OdbcDataAdapter adapterElCompWall = new OdbcDataAdapter(stringElCompWall, connectionStr);
		OdbcDataAdapter adapterElCompWindow = new OdbcDataAdapter(stringElCompWindow, connectionStr);
		OdbcDataAdapter adapterElCompZone = new OdbcDataAdapter(stringElCompZone, connectionStr);
		
		OdbcDataAdapter adapterStories = new OdbcDataAdapter(stringStories, connectionStr);
		OdbcDataAdapter adapterLayers= new OdbcDataAdapter(stringLayers, connectionStr);
		
		
		// Each table gets the invariant culture before it is filled, so string comparisons in the
		// Compute filters below do not depend on the machine's regional settings.
		tableElements. Locale = CultureInfo.InvariantCulture;
		tableLinkElementiKomponente. Locale = CultureInfo.InvariantCulture;
		tableRadovi. Locale = CultureInfo.InvariantCulture;
		tableLinkElementiRadovi. Locale = CultureInfo.InvariantCulture;
		tableKomponente. Locale = CultureInfo.InvariantCulture;
		tableKomponenteDis. Locale = CultureInfo.InvariantCulture;
		tableElComponents. Locale = CultureInfo.InvariantCulture;
		tableStories. Locale = CultureInfo.InvariantCulture;
		tableLayers. Locale = CultureInfo.InvariantCulture;		
		
		
		// An exception from opening the connection or from any Fill goes to the catch below. By
		// then some tables may hold part of the rows.
		try 
		{
			
			
		using(OdbcConnection MyConnection = new OdbcConnection(connectionStr))
		{

		// Opening first means a connection that cannot be made, for example a missing driver or a
		// plan the driver cannot read, fails before any table receives rows.
		MyConnection.Open();
		// Beam	
		adapterElBeam.Fill(tableElements); 
		// Each Fill appends rows to the shared table instead of replacing it, and adds any column
		// the table does not have yet. After ten groups each table holds every type's rows under
		// the union of their columns.
		adapterCompElBeam.Fill(tableLinkElementiKomponente);
		adapterDesPriceBeam.Fill(tableRadovi);
		adapterDesBeam.Fill(tableLinkElementiRadovi);
		adapterCompPriceBeam.Fill(tableKomponente);
		adapterCompPriceBeamP.Fill(tableKomponenteDis);
		// Component detail rows are filled in the same group as their element rows, so both sides
		// of the later relation contain every type.
		adapterElCompBeam.Fill(tableElComponents);
		
		// Column
		adapterElColumn.Fill(tableElements); 
		adapterCompElColumn.Fill(tableLinkElementiKomponente);
		adapterDesPriceColumn.Fill(tableRadovi);
		adapterDesColumn.Fill(tableLinkElementiRadovi);
		adapterCompPriceColumn.Fill(tableKomponente);
		adapterCompPriceColumnP.Fill(tableKomponenteDis);
		adapterElCompColumn.Fill(tableElComponents);
		
		// Door
		adapterElDoor.Fill(tableElements); 
		adapterCompElDoor.Fill(tableLinkElementiKomponente);
		adapterDesPriceDoor.Fill(tableRadovi);
		adapterDesDoor.Fill(tableLinkElementiRadovi);
		adapterCompPriceDoor.Fill(tableKomponente);
		adapterCompPriceDoorP.Fill(tableKomponenteDis);
		adapterElCompDoor.Fill(tableElComponents);
		
		// Fill
		adapterElFill.Fill(tableElements); 
		adapterCompElFill.Fill(tableLinkElementiKomponente);
		adapterDesPriceFill.Fill(tableRadovi);
		adapterDesFill.Fill(tableLinkElementiRadovi);
		adapterCompPriceFill.Fill(tableKomponente);
		adapterCompPriceFillP.Fill(tableKomponenteDis);
		adapterElCompFill.Fill(tableElComponents);
		
		// Object
		adapterElObject.Fill(tableElements); 
		adapterCompElObject.Fill(tableLinkElementiKomponente);
		adapterDesPriceObject.Fill(tableRadovi);
		adapterDesObject.Fill(tableLinkElementiRadovi);
		adapterCompPriceObject.Fill(tableKomponente);
		adapterCompPriceObjectP.Fill(tableKomponenteDis);
		adapterElCompObject.Fill(tableElComponents);
		
		// Roof
		adapterElRoof.Fill(tableElements); 
		adapterCompElRoof.Fill(tableLinkElementiKomponente);
		adapterDesPriceRoof.Fill(tableRadovi);
		adapterDesRoof.Fill(tableLinkElementiRadovi);
		adapterCompPriceRoof.Fill(tableKomponente);
		adapterCompPriceRoofP.Fill(tableKomponenteDis);
		adapterElCompRoof.Fill(tableElComponents);
		
		// Slab
		adapterElSlab.Fill(tableElements); 
		adapterCompElSlab.Fill(tableLinkElementiKomponente);
		adapterDesPriceSlab.Fill(tableRadovi);
		adapterDesSlab.Fill(tableLinkElementiRadovi);
		adapterCompPriceSlab.Fill(tableKomponente);
		adapterCompPriceSlabP.Fill(tableKomponenteDis);
		adapterElCompSlab.Fill(tableElComponents);
		
		// Wall
		adapterElWall.Fill(tableElements); 
		adapterCompElWall.Fill(tableLinkElementiKomponente);
		adapterDesPriceWall.Fill(tableRadovi);
		adapterDesWall.Fill(tableLinkElementiRadovi);
		adapterCompPriceWall.Fill(tableKomponente);
		adapterCompPriceWallP.Fill(tableKomponenteDis);
		adapterElCompWall.Fill(tableElComponents);
		
		// Window
		adapterElWindow.Fill(tableElements); 
		adapterCompElWindow.Fill(tableLinkElementiKomponente);
		adapterDesPriceWindow.Fill(tableRadovi);
		adapterDesWindow.Fill(tableLinkElementiRadovi);
		adapterCompPriceWindow.Fill(tableKomponente);
		adapterCompPriceWindowP.Fill(tableKomponenteDis);
		adapterElCompWindow.Fill(tableElComponents);

		// Zone
		adapterElZone.Fill(tableElements); 
		adapterCompElZone.Fill(tableLinkElementiKomponente);
		adapterDesPriceZone.Fill(tableRadovi);
		adapterDesZone.Fill(tableLinkElementiRadovi);
		adapterCompPriceZone.Fill(tableKomponente);
		adapterCompPriceZoneP.Fill(tableKomponenteDis);
		adapterElCompZone.Fill(tableElComponents);
		
		// Stories and layers are filled after all element types, inside the same try.
		adapterStories.Fill(tableStories);
		adapterLayers.Fill(tableLayers);
		}
		
		
		}
		catch(Exception exception)
			{
			// LogInfo.txt is a relative path, so it lands in the process's current directory.
			// StreamWriter with only a path replaces any earlier file, so only the latest failure
			// is kept, with its message and time.
			using(System.IO.StreamWriter writer = new System.IO.StreamWriter("LogInfo.txt"))
			{
				writer.WriteLine("Failed to Fill DataAdapter!");
				writer.WriteLine(exception.Message);
				writer.WriteLine(DateTime.Now);
			}
			// Rethrowing with throw; keeps the original stack trace. Nothing below runs, so no XML
			// or XSD file is written.
			throw;
		}
		
		// Tables are put into their sets only after every Fill, because a table can belong to only
		// one DataSet at a time.
		Elementi.Tables.Add(tableElements);

		Komponente.Tables.Add(tableKomponente);
		// ToTable(true, ...) keeps one row for each distinct combination of nazivkomponente,
		// KeyCode and Code across all types. For example, Brick/K1/C1 from walls and from slabs
		// becomes one row. The field now points to the new table, and the new table is the one
		// added to KomponenteDis.
		tableKomponenteDis = tableKomponenteDis.DefaultView.ToTable(true, "nazivkomponente", "KeyCode", "Code");
	    KomponenteDis.Tables.Add(tableKomponenteDis);
		
		Stories.Tables.Add(tableStories);
		Layers.Tables.Add(tableLayers);
		
		LinkElementiKomponente.Tables.Add(tableLinkElementiKomponente);
		// Making idelementa the primary key requires every element ID to be non-null and unique
		// across all ten types. A repeated ID throws here, outside the try above.
		DataColumn[] prikey = new DataColumn[1];
		prikey[0] = tableLinkElementiKomponente.Columns["idelementa"];
		tableLinkElementiKomponente.PrimaryKey = prikey;
		// The child table must sit in the same DataSet as the parent before a relation between
		// them can be added.
		LinkElementiKomponente.Tables.Add(tableElComponents);
		
		Radovi.Tables.Add(tableRadovi);
		LinkElementiRadovi.Tables.Add(tableLinkElementiRadovi);

		DataColumn parentColumn = tableLinkElementiKomponente.Columns["idelementa"];
		DataColumn childColumn = tableElComponents.Columns["idelementa"];
		// Adding the relation also puts a unique constraint on the parent column and a foreign-key
		// constraint on the child column, so every component row's idelementa must match an
		// element row. Nested = true makes WriteXml write each element's component rows inside
		// that element's row instead of after all elements.
		DataRelation relation = new DataRelation("LinkElemenatKomponenta", parentColumn, childColumn);
		relation.Nested = true;
		LinkElementiKomponente.Relations.Add(relation);
		
				
		// Kolicine
		tableKomponenteDis.Columns.Add("Kolicina", System.Type.GetType("System.Double"));
		
		int broj, i;
		object ret;
		string strFilter;
		string strTest;
		// The row count is read once. The loop only writes values and never adds or removes rows.
		broj = tableKomponenteDis.Rows.Count;
					
			for(i =0;i < broj;i++)
				{
					
					try {
						// Single quotes are doubled to escape them inside the filter literal, so
						// O'Brien becomes 'O''Brien'. IsNull(KeyCode, '') lets a DBNull key code,
						// which ToString turns into "", match rows whose KeyCode is also DBNull;
						// Code is handled the same way.
						strFilter = "nazivkomponente = '" + tableKomponenteDis.Rows[i]["nazivkomponente"].ToString().Replace("'", "''") + "'" +
							" AND IsNull(KeyCode, '') = '" + tableKomponenteDis.Rows[i]["KeyCode"].ToString().Replace("'", "''") + "'" +
							" AND IsNull(Code, '') = '" + tableKomponenteDis.Rows[i]["Code"].ToString().Replace("'", "''") + "'";
						// Compute sums Kolicina over every row in tableKomponente with this name,
						// KeyCode and Code, across all element types. For example, "Brick" rows of
						// 2.5 and 4 give 6.5.
						ret = tableKomponente.Compute("Sum(Kolicina)", strFilter);
					}
					catch(Exception excep) 
					{
						Console.WriteLine(excep.Message );
						return;
					}
					
					// Compute returns DBNull when no row matches or every matching Kolicina is
					// null. Its ToString is "", which is stored as 0.0; any other result is parsed
					// back into a double.
					strTest = ret.ToString();
					if (strTest != "")
						tableKomponenteDis.Rows[i]["Kolicina"] = Convert.ToDouble(strTest);
					else
						tableKomponenteDis.Rows[i]["Kolicina"] = 0.0;
					
				}
				
		// Setting ColumnName to the name a column already has leaves it unchanged. IndexOf returns
		// -1 for a name the table lacks, and indexing Columns with -1 throws, so every name listed
		// here must exist after the fills.
		tableElements.Columns[tableElements.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		tableElements.Columns[tableElements.Columns.IndexOf("tipelementa")].ColumnName = "tipelementa";
		tableElements.Columns[tableElements.Columns.IndexOf("userid")].ColumnName = "userid";
		tableElements.Columns[tableElements.Columns.IndexOf("layerid")].ColumnName = "layerid";
		tableElements.Columns[tableElements.Columns.IndexOf("storyid")].ColumnName = "storyid";
		tableElements.Columns[tableElements.Columns.IndexOf("height")].ColumnName = "height";
		tableElements.Columns[tableElements.Columns.IndexOf("thickness")].ColumnName = "thickness";
		tableElements.Columns[tableElements.Columns.IndexOf("volume")].ColumnName = "volume";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_A")].ColumnName = "surface_A";
		tableElements.Columns[tableElements.Columns.IndexOf("base_elevation")].ColumnName = "base_elevation";
		tableElements.Columns[tableElements.Columns.IndexOf("length")].ColumnName = "length";
		tableElements.Columns[tableElements.Columns.IndexOf("length_A")].ColumnName = "length_A";
		tableElements.Columns[tableElements.Columns.IndexOf("length_B")].ColumnName = "length_B";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_B")].ColumnName = "surface_B";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_surface_A")].ColumnName = "gross_surface_A";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_surface_B")].ColumnName = "gross_surface_B";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_volume")].ColumnName = "gross_volume";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_of_holes_A")].ColumnName = "surface_of_holes_A";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_of_holes_B")].ColumnName = "surface_of_holes_B";
		tableElements.Columns[tableElements.Columns.IndexOf("volume_of_holes")].ColumnName = "volume_of_holes";
		tableElements.Columns[tableElements.Columns.IndexOf("length")].ColumnName = "length";
		
	        // Link komponenta u elementu
	     
	    tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		// These renames do change the spelling: tipelementa, userid, layerid and storyid become
		// Tipelementa, UserID, LayerID and StoryID, the element names in
		// normAGlinkelementikomponente.xml. idelementa keeps its spelling, matching the child
		// table's key column.
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("tipelementa")].ColumnName = "Tipelementa";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("userid")].ColumnName = "UserID";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("layerid")].ColumnName = "LayerID";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("storyid")].ColumnName = "StoryID";
		

		
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("ceotext")].ColumnName = "ceotext";
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		// The descriptor query's lowercase code alias becomes Code, the spelling the component
		// tables use.
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("code")].ColumnName = "Code";
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("shorttext")].ColumnName = "shorttext";


		tableLinkElementiRadovi.Columns[tableLinkElementiRadovi.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		tableLinkElementiRadovi.Columns[tableLinkElementiRadovi.Columns.IndexOf("ceotext")].ColumnName = "ceotext";


		tableKomponente.Columns[tableKomponente.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("Code")].ColumnName = "Code";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("Kolicina")].ColumnName = "Kolicina";
		
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("Code")].ColumnName = "Code";
		// Kolicina exists here only because it was added to the merged table before the totals
		// loop.
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("Kolicina")].ColumnName = "Kolicina";
		
		
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("databasequantity")].ColumnName = "databasequantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("unit")].ColumnName = "unit";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("referencequantity")].ColumnName = "referencequantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("referenceunit")].ColumnName = "referenceunit";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("quantity")].ColumnName = "quantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		
		tableStories.Columns[tableStories.Columns.IndexOf("ID")].ColumnName = "ID";
		tableStories.Columns[tableStories.Columns.IndexOf("Name")].ColumnName = "Name";
		tableStories.Columns[tableStories.Columns.IndexOf("Elevation")].ColumnName = "Elevation";
		tableStories.Columns[tableStories.Columns.IndexOf("Height")].ColumnName = "Height";
		
		tableLayers.Columns[tableLayers.Columns.IndexOf("ID")].ColumnName = "ID";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Name")].ColumnName = "Name";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Visible")].ColumnName = "Visible";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Locked")].ColumnName = "Locked";
		
		// paths
		string strEl = folder + "\\normAGelementi.xml";
		string strLinkEl = folder + "\\normAGlinkelementikomponente.xml";
		string strRadovi = folder + "\\normAGradovi.xml";
		string strLinkRadovi = folder + "\\normAGlinkelementiradovi.xml";
		string strSifrarnika = folder + "\\normAGkomponente.xml";
		string strStories = folder + "\\normAGstories.xml";
		string strLayers = folder + "\\normAGlayers.xml";

		string strElSchema = folder + "\\normAGelementi.xsd";
		string strLinkElSchema = folder + "\\normAGlinkelementikomponente.xsd";
		string strRadoviSchema = folder + "\\normAGradovi.xsd";
		string strLinkRadoviSchema = folder + "\\normAGlinkelementiradovi.xsd";
		string strSifrarnikaSchema = folder + "\\normAGkomponente.xsd";
		string strStoriesSchema = folder + "\\normAGstories.xsd";
		string strLayersSchema = folder + "\\normAGlayers.xsd";
		
		// write XML				
		Elementi.WriteXmlSchema(strElSchema);
		Elementi.WriteXml(strEl);
				
		LinkElementiKomponente.WriteXmlSchema(strLinkElSchema);
		LinkElementiKomponente.WriteXml(strLinkEl);
	
		Radovi.WriteXmlSchema(strRadoviSchema);
		Radovi.WriteXml(strRadovi);
		
		LinkElementiRadovi.WriteXmlSchema(strLinkRadoviSchema);
		LinkElementiRadovi.WriteXml(strLinkRadovi);
		
		// The merged, totalled component list is exported; Komponente with its raw per-use rows is
		// not.
		KomponenteDis.WriteXmlSchema(strSifrarnikaSchema);
		KomponenteDis.WriteXml(strSifrarnika);
		
		Stories.WriteXmlSchema(strStoriesSchema);
		Stories.WriteXml(strStories);
		
		Layers.WriteXmlSchema(strLayersSchema);
		Layers.WriteXml(strLayers);
		
		// dispose
		
		tableElements.Dispose();
		tableKomponente.Dispose();
		tableKomponenteDis.Dispose();
		tableLinkElementiKomponente.Dispose();
		tableRadovi.Dispose();
		tableLinkElementiRadovi.Dispose();
		Elementi.Dispose();
		Komponente.Dispose();
		KomponenteDis.Dispose();
		LinkElementiKomponente.Dispose();
		Radovi.Dispose();
		LinkElementiRadovi.Dispose();
		
		Stories.Dispose();
		tableStories.Dispose();
		Layers.Dispose();
		tableLayers.Dispose();

	}
		/// <summary>
		/// InitializeComponent must run first, because every handler works on the controls it
		/// creates. The form then starts idle, with no file confirmed and no saved grid state.
		/// </summary>
		public FormArchiCalc()
		{	
			
			InitializeComponent();
			stanje = stanja.idle;
			stanje = FormArchiCalc.stanja.idle;
			
			bFileExist = false;
			bSaveState = false;
			
		
		}
		

		/// <summary>
		/// Tables are disposed before their sets, each only if non-null. Before any plan has been
		/// loaded every field is null and only Close() runs.
		/// </summary>
		void ButtonCloseClick(object sender, System.EventArgs e)
		{
			if(tableElements != null)
				tableElements.Dispose();
			if(tableKomponente != null)
				tableKomponente.Dispose();
			if(tableKomponenteDis != null)
				tableKomponenteDis.Dispose();
			if(tableLinkElementiKomponente != null)
				tableLinkElementiKomponente.Dispose();
			if(tableRadovi != null)
				tableRadovi.Dispose();
			if(tableLinkElementiRadovi != null)
				tableLinkElementiRadovi.Dispose();
			if(tableElComponents != null)
				tableElComponents.Dispose();
			if(tableStories != null)
				tableStories.Dispose();
			if(tableLayers != null)
				tableLayers.Dispose();
								
			if(Elementi != null)
				Elementi.Dispose();
			if(Komponente != null)
				Komponente.Dispose();
			if(KomponenteDis != null)
				KomponenteDis.Dispose();
			if(LinkElementiKomponente != null)
				LinkElementiKomponente.Dispose();
			if(Radovi != null)
				Radovi.Dispose();
			if(LinkElementiRadovi != null)
				LinkElementiRadovi.Dispose();
			if(Stories != null)
				Stories.Dispose();
			if(Layers != null)
				Layers.Dispose();
			
			Close();
		}

		/// <summary>
		/// Loads the chosen plan into fresh sets and tables, then enables the view, export and
		/// print buttons. MakeXMLOutput repeats the same loading steps with no UI.
		/// </summary>
		void ButtonOpenPlanClick(object sender, System.EventArgs e)
		{
			
			
			bFileExist = false;
			
			// Whether to continue depends on bFileExist. Confirming a file raises FileOk, which
			// sets it; Cancel leaves it false, and the method returns with the previous plan's
			// data untouched.
			openFileDlgPlan.ShowDialog();
			
						
			if(!bFileExist)
				{
				
				return;
				}
				

		// From here each set and table is disposed and replaced by an empty one with the same
		// name. The previous plan's data is gone from this point on, even if the load below fails.
		if(Elementi != null)
						Elementi.Dispose();
		Elementi = new DataSet	("Elementi");
		
		if(Komponente != null)
						Komponente.Dispose();
		Komponente = new DataSet("Komponente");
		
		if(KomponenteDis != null)
						KomponenteDis.Dispose();
		KomponenteDis = new DataSet("Komponente");
		
		if(LinkElementiKomponente != null)
						LinkElementiKomponente.Dispose();
		LinkElementiKomponente = new DataSet("LinkElementiKomponente");
		
		if(Radovi != null)
						Radovi.Dispose();
		Radovi = new DataSet("Radovi");
		
		if(LinkElementiRadovi != null)
						LinkElementiRadovi.Dispose();	
		LinkElementiRadovi = new DataSet("LinkElementiRadovi");
		
		if(Stories != null)
						Stories.Dispose();	
		Stories = new DataSet("Stories");
		
		if(Layers != null)
						Layers.Dispose();		
		Layers = new DataSet("Layers");
		
		if(tableElements != null)
						tableElements.Dispose();

		tableElements = new DataTable	("element");
		
		if(tableKomponente != null)
						tableKomponente.Dispose();
		tableKomponente = new DataTable			("komponenta");
		
		if(	tableKomponenteDis != null)
						tableKomponenteDis.Dispose();
		tableKomponenteDis = new DataTable		("komponenta");
		
		if(tableLinkElementiKomponente != null)
						tableLinkElementiKomponente.Dispose();
		tableLinkElementiKomponente = new DataTable	("LinkElemenatKomponenta");
		if(tableRadovi != null)
						tableRadovi.Dispose();
		tableRadovi = new DataTable				("rad");
		
		if(tableLinkElementiRadovi != null)
						tableLinkElementiRadovi.Dispose();
		tableLinkElementiRadovi = new DataTable	("LinkElemenatRad");
		
		if(tableElComponents != null)
						tableElComponents.Dispose();	
		tableElComponents = new DataTable		("komponentauelementu");	
			
		if(tableStories != null)
						tableStories.Dispose();
		tableStories = new DataTable			("story");		
		
		if(tableLayers != null)
						tableLayers.Dispose();	
		tableLayers = new DataTable				("layer")		;	
					
			
			
		// The full path is stored before loading, because the connection string and the print
		// titles both read it.
		strPlanName = openFileDlgPlan.FileName;
		
		
		// Enable disable buttons
		buttonOpenPlan.Enabled = false;
		// The sets were just emptied, so the lists stay closed until this plan has loaded.
		buttonElementi.Enabled = false;
		buttonKomponente.Enabled = false;
		buttonRadovi.Enabled = false;
		buttonElementiKomponente.Enabled = false;
		buttonKomponenteElementi.Enabled = false;
		buttonExport.Enabled = false;
		buttonPrint.Enabled = false;
		// The grid is hidden while the load runs and stays hidden until a view button shows a
		// table.
		dataGridViewPlan.Visible = false;

		
		// Show progress bar
		
		progressBarWait.Show();
		// The progress bar starts hidden in the designer and is shown only for the duration of a
		// load.
		progressBarWait.Visible = true;
		
		
		// Each open builds its own connection string from the path just picked.
		string connectionStr = "DRIVER={ArchiCAD Plan ODBC Driver v10.0.0}; PLANFILE=" + strPlanName + ";";
			
		// These query strings repeat the ones in MakeXMLOutput. They must stay identical, or the
		// two paths would write different columns for the same plan.
		string stringElBeam = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (RIGHT_LENGTH) as length_A, (LEFT_LENGTH) as length_B, (WIDTH) as thickness, " +
						"(VOLUME) as volume, (BOTTOM_SURFACE) as surface_A, (TOP_SURFACE) as surface_B, (SURFACE_OF_HOLES) as surface_of_holes_A, (SURFACE_OF_HOLE_EDGES) as surface_of_holes_B, (BASE_ELEVATION) as base_elevation FROM BEAMS";	
		
				
		string stringElColumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (CORE_DEPTH) as length, (CORE_WIDTH) as thickness, " +
						"(VOLUME) as volume, (AREA) as surface_A, (BASE_ELEVATION) as base_elevation FROM COLUMNS";	
						
		string stringElDoor = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, " +						
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (FRAME_THICKNESS) as thickness, " +				
						"(VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM DOORS";						


		string stringElFill = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS"; 						
				                 
				                 
		string stringElObject = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (WIDTH) as thickness, " +
						"(BASE_ELEVATION) as base_elevation, (VOLUME) as volume, (SURFACE) as surface_A FROM OBJECTS";						
						

		string stringElRoof = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS"; 	           
		
		string stringElSlab = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (THICKNESS) as thickness, " +
						"(VOLUME) as volume, (TOP_SURFACE) as surface_A, (BOTTOM_SURFACE) as surface_B, " +
						"(GROSS_TOP_SURFACE) as gross_surface_A, (GROSS_BOTTOM_SURFACE) as gross_surface_B, (GROSS_VOLUME) as gross_volume, " +
						"(AREA_OF_HOLES) as surface_of_holes_A, (AREA_OF_HOLES) as surface_of_holes_B, " +
						"(BASE_ELEVATION) as base_elevation FROM SLABS";
																	                 			
		
		string stringElWall = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (LENGTH) as length, (LENGTH_ON_SIDEA) as length_A, (LENGTH_ON_SIDEB) as length_B, (THICKNESS) as thickness, " +
						"(VOLUME) as volume, (SURFACE_ON_SIDEA) as surface_A, (SURFACE_ON_SIDEB) as surface_B, " +
						"(GROSS_SURFACE_ON_SIDEA) as gross_surface_A, (GROSS_SURFACE_ON_SIDEB) as gross_surface_B, GROSS_VOLUME, " +
						"(SURFACE_OF_HOLES_ON_SIDEA) as surface_of_holes_A, (SURFACE_OF_HOLES_ON_SIDEB) as surface_of_holes_B, (VOLUME_OF_HOLES) as volume_of_holes, " +
						"(BASE_ELEVATION) as base_elevation FROM WALLS";			
						
		string stringElWindow	=	"SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid, (HEIGHT) as height, (WIDTH) as length, (THICKNESS) as thickness, " +				
						"(VOLUME) as volume, (SURFACE) as surface_A, (BASE_ELEVATION) as base_elevation FROM WINDOWS";

		string stringElZone	=	"SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";

		string stringDesBeam = "SELECT (BEAM_ID) as idelementa, (FULL_TEXT) as ceotext " +
						"FROM DESCRIPTORS_OF_BEAMS";
		
		string stringDesColumn = "SELECT (COLUMN_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_COLUMNS";
		
		string stringDesDoor = "SELECT (DOOR_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_DOORS";
		
		string stringDesFill = "SELECT (FILL_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_FILLS";
		
		string stringDesObject = "SELECT (OBJECT_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_OBJECTS";
		
		string stringDesRoof = "SELECT (ROOF_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_ROOFS";
		
		string stringDesSlab = "SELECT (SLAB_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_SLABS";
		
		string stringDesWall = "SELECT (WALL_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_WALLS";
		
		string stringDesWindow = "SELECT (WINDOW_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_WINDOWS";

		string stringDesZone = "SELECT (ZONE_ID) as idelementa, (FULL_TEXT) as ceotext " +
								"FROM DESCRIPTORS_OF_ZONES";

		string stringDesPriceBeam =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	"FROM DESCRIPTORS_OF_BEAMS";
		
		string stringDesPriceColumn	="SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	   "FROM DESCRIPTORS_OF_COLUMNS";

		string stringDesPriceDoor	="SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
									   "FROM DESCRIPTORS_OF_DOORS";		                        	   		                        	   
		                        	   
		string stringDesPriceFill	=  "SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        	 	"FROM DESCRIPTORS_OF_FILLS";												
		 
		string 	stringDesPriceObject =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_OBJECTS";    		                        		 
		                        		
		string 	stringDesPriceRoof =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_ROOFS";		
		                        		
		string 	stringDesPriceSlab =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_SLABS";

		string 	stringDesPriceWall =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_WALLS";
		                        		
		string 	stringDesPriceWindow =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
		                        		"FROM DESCRIPTORS_OF_WINDOWS";
		                        		
		string 	stringDesPriceZone =	"SELECT DISTINCT (FULL_TEXT) as ceotext, (KEY_CODE) as KeyCode, (CODE) as code, (SHORT_TEXT) as shorttext " +
										"FROM DESCRIPTORS_OF_ZONES";  

       string stringCompElBeam = "SELECT (ID) as idelementa, ('Beam') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM BEAMS";	
		
				
		string stringCompElColumn = "SELECT (ID) as idelementa, ('Column') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM COLUMNS";	
						
		string stringCompElDoor = "SELECT (ID) as idelementa, ('Door') as tipelementa, (USERID) as userid, " +						
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM DOORS";						


		string stringCompElFill = "SELECT (ID) as idelementa, ('Fill') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM FILLS"; 						
				                 
				                 
		string stringCompElObject = "SELECT (ID) as idelementa, ('Object') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM OBJECTS";						
						

		string stringCompElRoof = "SELECT (ID) as idelementa, ('Roof') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ROOFS"; 	           
		
		string stringCompElSlab = "SELECT (ID) as idelementa, ('Slab') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM SLABS";
																	                 			
		
		string stringCompElWall = "SELECT (ID) as idelementa, ('Wall') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM WALLS";			
						
		string stringCompElWindow	=	"SELECT (ID) as idelementa, ('Window') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM WINDOWS";

		string stringCompElZone	=	"SELECT (ID) as idelementa, ('Zone') as tipelementa, (USERID) as userid, " +
						"(LAYER_ID) as layerid, (STORY_ID) as storyid FROM ZONES";
						
		string stringCompPriceBeam =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_BEAMS";  						
		string stringCompPriceColumn =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_COLUMNS";						
		string stringCompPriceDoor =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_DOORS";						
		string stringCompPriceFill =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_FILLS";						
		string stringCompPriceObject =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_OBJECTS";						
		string stringCompPriceRoof =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ROOFS";						
		string stringCompPriceSlab =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_SLABS";						
		string stringCompPriceWall =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WALLS";						
		string stringCompPriceWindow =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_WINDOWS";						
		string stringCompPriceZone =  "SELECT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code, (QUANTITY) as Kolicina FROM COMPONENTS_OF_ZONES";						
		
		string stringCompPriceBeamP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_BEAMS";
		string stringCompPriceColumnP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_COLUMNS";
		string stringCompPriceDoorP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_DOORS";
		string stringCompPriceFillP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_FILLS";
		string stringCompPriceObjectP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_OBJECTS";
		string stringCompPriceRoofP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ROOFS";
		string stringCompPriceSlabP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_SLABS";
		string stringCompPriceWallP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WALLS";
		string stringCompPriceWindowP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_WINDOWS";
		string stringCompPriceZoneP =  "SELECT DISTINCT (NAME) as nazivkomponente, (KEY_CODE) as KeyCode, (CODE) as Code FROM COMPONENTS_OF_ZONES";
		
		string stringElCompBeam = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (BEAM_ID) as idelementa  FROM COMPONENTS_OF_BEAMS";
		string stringElCompColumn = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (COLUMN_ID) as idelementa  FROM COMPONENTS_OF_COLUMNS";
		string stringElCompDoor	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (DOOR_ID) as idelementa  FROM COMPONENTS_OF_DOORS";
		string stringElCompFill	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (FILL_ID) as idelementa  FROM COMPONENTS_OF_FILLS";
		string stringElCompObject= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (OBJECT_ID) as idelementa  FROM COMPONENTS_OF_OBJECTS";
		string stringElCompRoof	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ROOF_ID) as idelementa  FROM COMPONENTS_OF_ROOFS";
		string stringElCompSlab	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (SLAB_ID) as idelementa  FROM COMPONENTS_OF_SLABS";
		string stringElCompWall	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WALL_ID) as idelementa  FROM COMPONENTS_OF_WALLS";
		string stringElCompWindow = "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (WINDOW_ID) as idelementa  FROM COMPONENTS_OF_WINDOWS";
		string stringElCompZone	= "SELECT (NAME) as nazivkomponente, (DATABASE_QUANTITY) as databasequantity, (UNIT) as unit, (REFERENCE_QUANTITY) as referencequantity, " +
			"(REFERENCE_UNIT) as referenceunit, (quantity) as quantity, (ZONE_ID) as idelementa  FROM COMPONENTS_OF_ZONES";
		string stringStories= "SELECT (ID) as ID, (NAME) as Name, (ELEVATION) as Elevation, (HEIGHT) as Height FROM STORIES";
		string stringLayers= "SELECT (ID) as ID, (NAME) as Name, (VISIBLE) as Visible, (LOCKED) as Locked FROM LAYERS";
		
			
		// As in MakeXMLOutput, one adapter per query, 72 in all.
		OdbcDataAdapter adapterElBeam = new OdbcDataAdapter(stringElBeam, connectionStr);
		OdbcDataAdapter adapterElColumn = new OdbcDataAdapter(stringElColumn, connectionStr);
		OdbcDataAdapter adapterElDoor = new OdbcDataAdapter(stringElDoor, connectionStr);
		OdbcDataAdapter adapterElFill = new OdbcDataAdapter(stringElFill, connectionStr);
		OdbcDataAdapter adapterElObject = new OdbcDataAdapter(stringElObject, connectionStr);
		OdbcDataAdapter adapterElRoof = new OdbcDataAdapter(stringElRoof, connectionStr);
		OdbcDataAdapter adapterElSlab = new OdbcDataAdapter(stringElSlab, connectionStr);
		OdbcDataAdapter adapterElWall = new OdbcDataAdapter(stringElWall, connectionStr);
		OdbcDataAdapter adapterElWindow = new OdbcDataAdapter(stringElWindow, connectionStr);
		OdbcDataAdapter adapterElZone = new OdbcDataAdapter(stringElZone, connectionStr);
		
		OdbcDataAdapter adapterDesBeam = new OdbcDataAdapter(stringDesBeam, connectionStr);
		OdbcDataAdapter adapterDesColumn = new OdbcDataAdapter(stringDesColumn, connectionStr);
		OdbcDataAdapter adapterDesDoor = new OdbcDataAdapter(stringDesDoor, connectionStr);
		OdbcDataAdapter adapterDesFill = new OdbcDataAdapter(stringDesFill, connectionStr);
		OdbcDataAdapter adapterDesObject = new OdbcDataAdapter(stringDesObject, connectionStr);
		OdbcDataAdapter adapterDesRoof = new OdbcDataAdapter(stringDesRoof, connectionStr);
		OdbcDataAdapter adapterDesSlab = new OdbcDataAdapter(stringDesSlab, connectionStr);
		OdbcDataAdapter adapterDesWall = new OdbcDataAdapter(stringDesWall, connectionStr);
		OdbcDataAdapter adapterDesWindow = new OdbcDataAdapter(stringDesWindow, connectionStr);
		OdbcDataAdapter adapterDesZone = new OdbcDataAdapter(stringDesZone, connectionStr);
		
		OdbcDataAdapter adapterDesPriceBeam = new OdbcDataAdapter(stringDesPriceBeam, connectionStr);
		OdbcDataAdapter adapterDesPriceColumn = new OdbcDataAdapter(stringDesPriceColumn, connectionStr);
		OdbcDataAdapter adapterDesPriceDoor = new OdbcDataAdapter(stringDesPriceDoor, connectionStr);
		OdbcDataAdapter adapterDesPriceFill = new OdbcDataAdapter(stringDesPriceFill, connectionStr);	
		OdbcDataAdapter adapterDesPriceObject = new OdbcDataAdapter(stringDesPriceObject, connectionStr);
		OdbcDataAdapter adapterDesPriceRoof = new OdbcDataAdapter(stringDesPriceRoof, connectionStr);	
		OdbcDataAdapter adapterDesPriceSlab = new OdbcDataAdapter(stringDesPriceSlab, connectionStr);	
		OdbcDataAdapter adapterDesPriceWall = new OdbcDataAdapter(stringDesPriceWall, connectionStr);	
		OdbcDataAdapter adapterDesPriceWindow = new OdbcDataAdapter(stringDesPriceWindow, connectionStr);	
		OdbcDataAdapter adapterDesPriceZone	= new OdbcDataAdapter(stringDesPriceZone, connectionStr);									
		
		OdbcDataAdapter adapterCompElBeam = new OdbcDataAdapter(stringCompElBeam, connectionStr);
		OdbcDataAdapter adapterCompElColumn = new OdbcDataAdapter(stringCompElColumn, connectionStr);
		OdbcDataAdapter adapterCompElDoor = new OdbcDataAdapter(stringCompElDoor, connectionStr);
		OdbcDataAdapter adapterCompElFill = new OdbcDataAdapter(stringCompElFill, connectionStr);
		OdbcDataAdapter adapterCompElObject = new OdbcDataAdapter(stringCompElObject, connectionStr);
		OdbcDataAdapter adapterCompElRoof = new OdbcDataAdapter(stringCompElRoof, connectionStr);
		OdbcDataAdapter adapterCompElSlab = new OdbcDataAdapter(stringCompElSlab, connectionStr);
		OdbcDataAdapter adapterCompElWall = new OdbcDataAdapter(stringCompElWall, connectionStr);
		OdbcDataAdapter adapterCompElWindow = new OdbcDataAdapter(stringCompElWindow, connectionStr);
		OdbcDataAdapter adapterCompElZone = new OdbcDataAdapter(stringCompElZone, connectionStr);
		
		OdbcDataAdapter adapterCompPriceBeam = new OdbcDataAdapter(stringCompPriceBeam, connectionStr);
		OdbcDataAdapter adapterCompPriceColumn = new OdbcDataAdapter(stringCompPriceColumn, connectionStr);
		OdbcDataAdapter adapterCompPriceDoor = new OdbcDataAdapter(stringCompPriceDoor, connectionStr);	
		OdbcDataAdapter adapterCompPriceFill = new OdbcDataAdapter(stringCompPriceFill, connectionStr);
		OdbcDataAdapter adapterCompPriceObject = new OdbcDataAdapter(stringCompPriceObject, connectionStr);
		OdbcDataAdapter adapterCompPriceRoof = new OdbcDataAdapter(stringCompPriceRoof, connectionStr);
		OdbcDataAdapter adapterCompPriceSlab = new OdbcDataAdapter(stringCompPriceSlab, connectionStr);
		OdbcDataAdapter adapterCompPriceWall = new OdbcDataAdapter(stringCompPriceWall, connectionStr);
		OdbcDataAdapter adapterCompPriceWindow = new OdbcDataAdapter(stringCompPriceWindow, connectionStr);
		OdbcDataAdapter adapterCompPriceZone = new OdbcDataAdapter(stringCompPriceZone, connectionStr);
		
		OdbcDataAdapter adapterCompPriceBeamP = new OdbcDataAdapter(stringCompPriceBeamP, connectionStr);
		OdbcDataAdapter adapterCompPriceColumnP = new OdbcDataAdapter(stringCompPriceColumnP, connectionStr);
		OdbcDataAdapter adapterCompPriceDoorP = new OdbcDataAdapter(stringCompPriceDoorP, connectionStr);	
		OdbcDataAdapter adapterCompPriceFillP = new OdbcDataAdapter(stringCompPriceFillP, connectionStr);
		OdbcDataAdapter adapterCompPriceObjectP = new OdbcDataAdapter(stringCompPriceObjectP, connectionStr);
		OdbcDataAdapter adapterCompPriceRoofP = new OdbcDataAdapter(stringCompPriceRoofP, connectionStr);
		OdbcDataAdapter adapterCompPriceSlabP 	= new OdbcDataAdapter(stringCompPriceSlabP, connectionStr);
		OdbcDataAdapter adapterCompPriceWallP = new OdbcDataAdapter(stringCompPriceWallP, connectionStr);
		OdbcDataAdapter adapterCompPriceWindowP = new OdbcDataAdapter(stringCompPriceWindowP, connectionStr);
		OdbcDataAdapter adapterCompPriceZoneP = new OdbcDataAdapter(stringCompPriceZoneP, connectionStr);
		
		OdbcDataAdapter adapterElCompBeam = new OdbcDataAdapter(stringElCompBeam, connectionStr);
		OdbcDataAdapter adapterElCompColumn = new OdbcDataAdapter(stringElCompColumn, connectionStr);
		OdbcDataAdapter adapterElCompDoor = new OdbcDataAdapter(stringElCompDoor, connectionStr);
		OdbcDataAdapter adapterElCompFill = new OdbcDataAdapter(stringElCompFill, connectionStr);
		OdbcDataAdapter adapterElCompObject = new OdbcDataAdapter(stringElCompObject, connectionStr);
		OdbcDataAdapter adapterElCompRoof = new OdbcDataAdapter(stringElCompRoof, connectionStr);
		OdbcDataAdapter adapterElCompSlab = new OdbcDataAdapter(stringElCompSlab, connectionStr);
		OdbcDataAdapter adapterElCompWall = new OdbcDataAdapter(stringElCompWall, connectionStr);
		OdbcDataAdapter adapterElCompWindow = new OdbcDataAdapter(stringElCompWindow, connectionStr);
		OdbcDataAdapter adapterElCompZone = new OdbcDataAdapter(stringElCompZone, connectionStr);
		
		OdbcDataAdapter adapterStories = new OdbcDataAdapter(stringStories, connectionStr);
		OdbcDataAdapter adapterLayers= new OdbcDataAdapter(stringLayers, connectionStr);
		
		
		// The invariant culture is set on the new tables before filling, for the same filter
		// comparisons as in MakeXMLOutput.
		tableElements. Locale = CultureInfo.InvariantCulture;
		tableLinkElementiKomponente. Locale = CultureInfo.InvariantCulture;
		tableRadovi. Locale = CultureInfo.InvariantCulture;
		tableLinkElementiRadovi. Locale = CultureInfo.InvariantCulture;
		tableKomponente. Locale = CultureInfo.InvariantCulture;
		tableKomponenteDis. Locale = CultureInfo.InvariantCulture;
		tableElComponents. Locale = CultureInfo.InvariantCulture;
		tableStories. Locale = CultureInfo.InvariantCulture;
		tableLayers. Locale = CultureInfo.InvariantCulture;		
		
		
		try 
		{
			
			
		using(OdbcConnection MyConnection = new OdbcConnection(connectionStr))
		{

		// A connection that cannot be opened fails here and goes to the message box below before
		// any table is filled.
		MyConnection.Open();
	
		// Beam
		adapterElBeam.Fill(tableElements); 
		adapterCompElBeam.Fill(tableLinkElementiKomponente);
		adapterDesPriceBeam.Fill(tableRadovi);
		adapterDesBeam.Fill(tableLinkElementiRadovi);
		adapterCompPriceBeam.Fill(tableKomponente);
		adapterCompPriceBeamP.Fill(tableKomponenteDis);
		adapterElCompBeam.Fill(tableElComponents);
		// Ten type groups of 10 reach 100, the ProgressBar default Maximum, which the designer
		// does not change. After the Wall group, the eighth, the bar shows 80.
		progressBarWait.Increment(10);
		
		// Column
		adapterElColumn.Fill(tableElements); 
		adapterCompElColumn.Fill(tableLinkElementiKomponente);
		adapterDesPriceColumn.Fill(tableRadovi);
		adapterDesColumn.Fill(tableLinkElementiRadovi);
		adapterCompPriceColumn.Fill(tableKomponente);
		adapterCompPriceColumnP.Fill(tableKomponenteDis);
		adapterElCompColumn.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Door
		adapterElDoor.Fill(tableElements); 
		adapterCompElDoor.Fill(tableLinkElementiKomponente);
		adapterDesPriceDoor.Fill(tableRadovi);
		adapterDesDoor.Fill(tableLinkElementiRadovi);
		adapterCompPriceDoor.Fill(tableKomponente);
		adapterCompPriceDoorP.Fill(tableKomponenteDis);
		adapterElCompDoor.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Fill
		adapterElFill.Fill(tableElements); 
		adapterCompElFill.Fill(tableLinkElementiKomponente);
		adapterDesPriceFill.Fill(tableRadovi);
		adapterDesFill.Fill(tableLinkElementiRadovi);
		adapterCompPriceFill.Fill(tableKomponente);
		adapterCompPriceFillP.Fill(tableKomponenteDis);
		adapterElCompFill.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Object
		adapterElObject.Fill(tableElements); 
		adapterCompElObject.Fill(tableLinkElementiKomponente);
		adapterDesPriceObject.Fill(tableRadovi);
		adapterDesObject.Fill(tableLinkElementiRadovi);
		adapterCompPriceObject.Fill(tableKomponente);
		adapterCompPriceObjectP.Fill(tableKomponenteDis);
		adapterElCompObject.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Roof
		adapterElRoof.Fill(tableElements); 
		adapterCompElRoof.Fill(tableLinkElementiKomponente);
		adapterDesPriceRoof.Fill(tableRadovi);
		adapterDesRoof.Fill(tableLinkElementiRadovi);
		adapterCompPriceRoof.Fill(tableKomponente);
		adapterCompPriceRoofP.Fill(tableKomponenteDis);
		adapterElCompRoof.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Slab
		adapterElSlab.Fill(tableElements); 
		adapterCompElSlab.Fill(tableLinkElementiKomponente);
		adapterDesPriceSlab.Fill(tableRadovi);
		adapterDesSlab.Fill(tableLinkElementiRadovi);
		adapterCompPriceSlab.Fill(tableKomponente);
		adapterCompPriceSlabP.Fill(tableKomponenteDis);
		adapterElCompSlab.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Wall
		adapterElWall.Fill(tableElements); 
		adapterCompElWall.Fill(tableLinkElementiKomponente);
		adapterDesPriceWall.Fill(tableRadovi);
		adapterDesWall.Fill(tableLinkElementiRadovi);
		adapterCompPriceWall.Fill(tableKomponente);
		adapterCompPriceWallP.Fill(tableKomponenteDis);
		adapterElCompWall.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Window
		adapterElWindow.Fill(tableElements); 
		adapterCompElWindow.Fill(tableLinkElementiKomponente);
		adapterDesPriceWindow.Fill(tableRadovi);
		adapterDesWindow.Fill(tableLinkElementiRadovi);
		adapterCompPriceWindow.Fill(tableKomponente);
		adapterCompPriceWindowP.Fill(tableKomponenteDis);
		adapterElCompWindow.Fill(tableElComponents);
		progressBarWait.Increment(10);

		// Zone
		adapterElZone.Fill(tableElements); 
		adapterCompElZone.Fill(tableLinkElementiKomponente);
		adapterDesPriceZone.Fill(tableRadovi);
		adapterDesZone.Fill(tableLinkElementiRadovi);
		adapterCompPriceZone.Fill(tableKomponente);
		adapterCompPriceZoneP.Fill(tableKomponenteDis);
		adapterElCompZone.Fill(tableElComponents);
		progressBarWait.Increment(10);
		
		// Stories and layers come after the last increment, so the bar already shows 100 while
		// they load.
		adapterStories.Fill(tableStories);
		adapterLayers.Fill(tableLayers);
		}
		
		
		}
		catch(Exception exception)
			{
			// The error is shown in a message box, the bar is hidden and only Open Plan is enabled
			// again. The view, export and print buttons stay disabled, so the partly filled tables
			// cannot be shown or exported, and stanje keeps its earlier value.
			MessageBox.Show("error" + exception.Message);
			progressBarWait.Visible = false;
			buttonOpenPlan.Enabled = true;
			return;
		}
		
		// From here the steps match MakeXMLOutput: tables go into their sets, components are
		// merged, the link table is keyed and related, quantities are totalled and columns
		// renamed.
		Elementi.Tables.Add(tableElements);

		Komponente.Tables.Add(tableKomponente);
		// The distinct copy replaces the field, so the Components view and the export both use the
		// merged rows.
		tableKomponenteDis = tableKomponenteDis.DefaultView.ToTable(true, "nazivkomponente", "KeyCode", "Code");
	    KomponenteDis.Tables.Add(tableKomponenteDis);
		
		Stories.Tables.Add(tableStories);
		Layers.Tables.Add(tableLayers);
		
		LinkElementiKomponente.Tables.Add(tableLinkElementiKomponente);
		DataColumn[] prikey = new DataColumn[1];
		prikey[0] = tableLinkElementiKomponente.Columns["idelementa"];
		// A repeated element ID across the ten types makes this assignment throw, outside the try
		// above.
		tableLinkElementiKomponente.PrimaryKey = prikey;
		LinkElementiKomponente.Tables.Add(tableElComponents);
		
		Radovi.Tables.Add(tableRadovi);
		LinkElementiRadovi.Tables.Add(tableLinkElementiRadovi);

		DataColumn parentColumn = tableLinkElementiKomponente.Columns["idelementa"];
		DataColumn childColumn = tableElComponents.Columns["idelementa"];
		DataRelation relation = new DataRelation("LinkElemenatKomponenta", parentColumn, childColumn);
		relation.Nested = true;
		// The nested relation is what makes the link XML group components under their element when
		// it is exported.
		LinkElementiKomponente.Relations.Add(relation);
		
				
		// Kolicine
		tableKomponenteDis.Columns.Add("Kolicina", System.Type.GetType("System.Double"));
		
		int broj, i;
		object ret;
		string strFilter;
		string strTest;
		broj = tableKomponenteDis.Rows.Count;
					
			for(i =0;i < broj;i++)
				{
					
					try {
						// Quotes are doubled for the filter literal, and IsNull makes an empty key
						// code or code match rows whose value is DBNull.
						strFilter = "nazivkomponente = '" + tableKomponenteDis.Rows[i]["nazivkomponente"].ToString().Replace("'", "''") + "'" +
							" AND IsNull(KeyCode, '') = '" + tableKomponenteDis.Rows[i]["KeyCode"].ToString().Replace("'", "''") + "'" +
							" AND IsNull(Code, '') = '" + tableKomponenteDis.Rows[i]["Code"].ToString().Replace("'", "''") + "'";
						// Compute sums Kolicina over every row in tableKomponente with this name,
						// KeyCode and Code, across all element types. For example, "Brick" rows of
						// 2.5 and 4 give 6.5.
						ret = tableKomponente.Compute("Sum(Kolicina)", strFilter);
					}
					catch(Exception excep) 
					{
						Console.WriteLine(excep.Message );
						return;
					}
					
					// A DBNull sum becomes 0.0; otherwise the sum's text is parsed back into a
					// double.
					strTest = ret.ToString();
					if (strTest != "")
						tableKomponenteDis.Rows[i]["Kolicina"] = Convert.ToDouble(strTest);
					else
						tableKomponenteDis.Rows[i]["Kolicina"] = 0.0;
					
				}
				
		// These assignments keep the existing names; the link table renames below are the ones
		// that change spelling.
		tableElements.Columns[tableElements.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		tableElements.Columns[tableElements.Columns.IndexOf("tipelementa")].ColumnName = "tipelementa";
		tableElements.Columns[tableElements.Columns.IndexOf("userid")].ColumnName = "userid";
		tableElements.Columns[tableElements.Columns.IndexOf("layerid")].ColumnName = "layerid";
		tableElements.Columns[tableElements.Columns.IndexOf("storyid")].ColumnName = "storyid";
		tableElements.Columns[tableElements.Columns.IndexOf("height")].ColumnName = "height";
		tableElements.Columns[tableElements.Columns.IndexOf("thickness")].ColumnName = "thickness";
		tableElements.Columns[tableElements.Columns.IndexOf("volume")].ColumnName = "volume";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_A")].ColumnName = "surface_A";
		tableElements.Columns[tableElements.Columns.IndexOf("base_elevation")].ColumnName = "base_elevation";
		tableElements.Columns[tableElements.Columns.IndexOf("length")].ColumnName = "length";
		tableElements.Columns[tableElements.Columns.IndexOf("length_A")].ColumnName = "length_A";
		tableElements.Columns[tableElements.Columns.IndexOf("length_B")].ColumnName = "length_B";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_B")].ColumnName = "surface_B";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_surface_A")].ColumnName = "gross_surface_A";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_surface_B")].ColumnName = "gross_surface_B";
		tableElements.Columns[tableElements.Columns.IndexOf("gross_volume")].ColumnName = "gross_volume";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_of_holes_A")].ColumnName = "surface_of_holes_A";
		tableElements.Columns[tableElements.Columns.IndexOf("surface_of_holes_B")].ColumnName = "surface_of_holes_B";
		tableElements.Columns[tableElements.Columns.IndexOf("volume_of_holes")].ColumnName = "volume_of_holes";
		tableElements.Columns[tableElements.Columns.IndexOf("length")].ColumnName = "length";
		
	        // Link komponenta u elementu
	     
	    tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		// Type, user id, layer and story get their capitalised names here; idelementa keeps its
		// spelling, matching the child table's key column.
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("tipelementa")].ColumnName = "Tipelementa";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("userid")].ColumnName = "UserID";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("layerid")].ColumnName = "LayerID";
		tableLinkElementiKomponente.Columns[tableLinkElementiKomponente.Columns.IndexOf("storyid")].ColumnName = "StoryID";
		

		
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("ceotext")].ColumnName = "ceotext";
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("code")].ColumnName = "Code";
		tableRadovi.Columns[tableRadovi.Columns.IndexOf("shorttext")].ColumnName = "shorttext";


		tableLinkElementiRadovi.Columns[tableLinkElementiRadovi.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		tableLinkElementiRadovi.Columns[tableLinkElementiRadovi.Columns.IndexOf("ceotext")].ColumnName = "ceotext";


		tableKomponente.Columns[tableKomponente.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("Code")].ColumnName = "Code";
		tableKomponente.Columns[tableKomponente.Columns.IndexOf("Kolicina")].ColumnName = "Kolicina";
		
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("KeyCode")].ColumnName = "KeyCode";
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("Code")].ColumnName = "Code";
		tableKomponenteDis.Columns[tableKomponenteDis.Columns.IndexOf("Kolicina")].ColumnName = "Kolicina";
		
		
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("nazivkomponente")].ColumnName = "nazivkomponente";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("databasequantity")].ColumnName = "databasequantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("unit")].ColumnName = "unit";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("referencequantity")].ColumnName = "referencequantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("referenceunit")].ColumnName = "referenceunit";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("quantity")].ColumnName = "quantity";
		tableElComponents.Columns[tableElComponents.Columns.IndexOf("idelementa")].ColumnName = "idelementa";
		
		tableStories.Columns[tableStories.Columns.IndexOf("ID")].ColumnName = "ID";
		tableStories.Columns[tableStories.Columns.IndexOf("Name")].ColumnName = "Name";
		tableStories.Columns[tableStories.Columns.IndexOf("Elevation")].ColumnName = "Elevation";
		tableStories.Columns[tableStories.Columns.IndexOf("Height")].ColumnName = "Height";
		
		tableLayers.Columns[tableLayers.Columns.IndexOf("ID")].ColumnName = "ID";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Name")].ColumnName = "Name";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Visible")].ColumnName = "Visible";
		tableLayers.Columns[tableLayers.Columns.IndexOf("Locked")].ColumnName = "Locked";
		
		// hide progerss bar
		progressBarWait.Visible = false;		
		// Value goes back to 0 so the next load starts from an empty bar.
		progressBarWait.Value = 0;
		
		// enable buttons
		
		buttonOpenPlan.Enabled = true;
		
		// These buttons are enabled only here, after every fill and post-processing step has
		// succeeded.
		buttonElementi.Enabled = true;
		buttonKomponente.Enabled = true;
		buttonRadovi.Enabled = true;
		buttonElementiKomponente.Enabled = true;
		buttonKomponenteElementi.Enabled = true;
		buttonExport.Enabled = true;
		buttonPrint.Enabled = true;
		
		
		// opened maps to print list index 0, the elements table.
		stanje = stanja.opened;
		
		// show elements
		
			
		 dataGridViewPlan.AutoResizeColumns (DataGridViewAutoSizeColumnsMode.DisplayedCells);
		 dataGridViewPlan.ReadOnly = true; 		
		 // The grid is bound but stays hidden until a view button gives bindingSourcePlan a table
		 // and shows it.
		 dataGridViewPlan.DataSource = bindingSourcePlan;
		 
		}

		void ButtonElementiClick(object sender, EventArgs e)
		{
		
			// The grid is unbound and binding suspended before DataSource is swapped, so the grid
			// does not try to update from the old table; bound again, it builds the new columns.
			dataGridViewPlan.DataSource = null;
			if(bindingSourcePlan.DataSource != null)
				bindingSourcePlan.SuspendBinding();

			bindingSourcePlan.DataSource = tableElements;
			dataGridViewPlan.DataSource = bindingSourcePlan;

			dataGridViewPlan.Visible = true;	
			
			// elements makes the print panel open on list index 0.
			stanje = stanja.elements;
			
		}

		void ButtonKomponenteClick(object sender, EventArgs e)
		{
		
			
			dataGridViewPlan.DataSource = null;
			if(bindingSourcePlan.DataSource != null)
				bindingSourcePlan.SuspendBinding();

			// The grid shows the merged list with totals, while print index 1 lists Komponente's
			// raw per-use rows.
			bindingSourcePlan.DataSource =	tableKomponenteDis;
			dataGridViewPlan.DataSource = bindingSourcePlan;

			dataGridViewPlan.Visible = true;		
			
			// components maps to print list index 1.
			stanje = stanja.components;
		
		}

		void ButtonRadoviClick(object sender, EventArgs e)
		{
			
						
			dataGridViewPlan.DataSource = null;
			if(bindingSourcePlan.DataSource != null)
				bindingSourcePlan.SuspendBinding();

			// Shows the descriptor rows, one per distinct descriptor per element type.
			bindingSourcePlan.DataSource =	tableRadovi;
			dataGridViewPlan.DataSource = bindingSourcePlan;

		
			dataGridViewPlan.Visible = true;		
			
			// works maps to print list index 2.
			stanje = stanja.works;
		
	
		}

		void ButtonElementiKomponenteClick(object sender, EventArgs e)
		{
		
			
			dataGridViewPlan.DataSource = null;
			if(bindingSourcePlan.DataSource != null)
				bindingSourcePlan.SuspendBinding();

			// Shows only the parent element rows; their component rows are shown by the Comp link
			// El button.
			bindingSourcePlan.DataSource =	tableLinkElementiKomponente;
			dataGridViewPlan.DataSource = bindingSourcePlan;

			
			dataGridViewPlan.Visible = true;		
			
			// ellinkcomp maps to print list index 3.
			stanje = stanja.ellinkcomp;
			
		
		}

		void ButtonKomponenteElementiClick(object sender, EventArgs e)
		{
		
			
			
			dataGridViewPlan.DataSource = null;
			if(bindingSourcePlan.DataSource != null)
				bindingSourcePlan.SuspendBinding();

			// Shows the component rows with quantities and the idelementa of the element they
			// belong to.
			bindingSourcePlan.DataSource =	tableElComponents;
			dataGridViewPlan.DataSource = bindingSourcePlan;
			
			dataGridViewPlan.Visible = true;		
			
			// Preview maps this view to list index 4, Components link elements.
			stanje = stanja.complinkel;
			
		}

		/// <summary>
		/// Writes the seven set pairs from the loaded fields into a folder the user picks. The
		/// button is enabled only after a successful load, so the sets are non-null here.
		/// </summary>
		void ButtonExportClick(object sender, EventArgs e)
		{
		
			string foldername = new String('\0', 200);
			
				
			// The binding source is disposed, a fresh one put in its place for the view buttons,
			// and the grid hidden before writing. The grid then no longer shows a table until a
			// view button is pressed again.
			if(bindingSourcePlan.DataSource != null)
				{
				
					bindingSourcePlan.Dispose();
					bindingSourcePlan = new BindingSource(this.components);
					dataGridViewPlan.Visible = false;
			
				}
				
				
			FolderBrowserDialog folderdlg;
			
				
			try {
				// A new dialog is created on each click, so SelectedPath starts empty and is not
				// kept from an earlier export.
				folderdlg = new FolderBrowserDialog();
				folderdlg.Description = "Select output folder";
				
				folderdlg.ShowDialog();
		
				// SelectedPath is still "" when the dialog is cancelled, so the check below
				// returns without writing anything.
				foldername = string.Copy(folderdlg.SelectedPath);
			}
			catch(Exception except) {
				// An exception from the dialog ends the export before any file is written.
				MessageBox.Show(except.Message);
			
				return;
			}
			if( foldername == "")
				return;
			
			// paths
			string strEl = foldername + "\\normAGelementi.xml";
		
			string strElSchema = foldername + "\\normAGelementi.xsd";
			// File names and order match MakeXMLOutput, schema first, then data. An I/O error
			// stops the handler partway, so pairs already written stay and later ones are not
			// written.
			Elementi.WriteXmlSchema(strElSchema);
			Elementi.WriteXml(strEl);
				
			string strLinkEl = foldername + "\\normAGlinkelementikomponente.xml";
			
			string strLinkElSchema = foldername + "\\normAGlinkelementikomponente.xsd";
			LinkElementiKomponente.WriteXmlSchema(strLinkElSchema);
			LinkElementiKomponente.WriteXml(strLinkEl);
	
			string strRadovi = foldername + "\\normAGradovi.xml";
			
			string strRadoviSchema = foldername + "\\normAGradovi.xsd";
			Radovi.WriteXmlSchema(strRadoviSchema);
			Radovi.WriteXml(strRadovi);
			
			string strLinkRadovi = foldername + "\\normAGlinkelementiradovi.xml";
			string strLinkRadoviSchema = foldername + "\\normAGlinkelementiradovi.xsd";
			LinkElementiRadovi.WriteXmlSchema(strLinkRadoviSchema);
			LinkElementiRadovi.WriteXml(strLinkRadovi);
			string strSifrarnika = foldername + "\\normAGkomponente.xml";
			string strSifrarnikaSchema = foldername + "\\normAGkomponente.xsd";
			// As in MakeXMLOutput, the merged component list is written, not the raw per-use rows.
			KomponenteDis.WriteXmlSchema(strSifrarnikaSchema);
			KomponenteDis.WriteXml(strSifrarnika);
			
			string strStories = foldername + "\\normAGstories.xml";
			string strStoriesSchema = foldername + "\\normAGstories.xsd";
			Stories.WriteXmlSchema(strStoriesSchema);
			Stories.WriteXml(strStories);
			
			string strLayers = foldername + "\\normAGlayers.xml";
			string strLayersSchema = foldername + "\\normAGlayers.xsd";
			Layers.WriteXmlSchema(strLayersSchema);
			Layers.WriteXml(strLayers);
			
			
			
			// set state
			stanje = stanja.export;
		}



		/// <summary>
		/// CheckPathExists and CheckFileExists are the dialog's own options, both true by default
		/// and left so by InitializeComponent. With them set, the dialog rejects a missing file
		/// before raising FileOk, so reaching this handler means a file was chosen.
		/// </summary>
		void OpenFileDlgPlanFileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		if (openFileDlgPlan.CheckPathExists && openFileDlgPlan.CheckFileExists)
                {
                    bFileExist = true;
                  
                }
		}
		/// <summary>
		/// Runs when the Print button is clicked. It swaps the grid for the print panel and builds
		/// the list for the view chosen last.
		/// </summary>
		void ButtonPreviewClick(object sender, EventArgs e)
		{
		
			// The grid's visibility is saved so ButtonPrintCloseClick can restore it exactly,
			// hidden or shown.
			bSaveState = dataGridViewPlan.Visible;
			dataGridViewPlan.Visible = false;

			// Index 0 is the fallback; the chain below overrides it for the five view states, so
			// opened, export and idle print the elements table.
			comboBoxPrint.SelectedIndex = 0;
			
			comboBoxPrint.Visible = true;
			buttonPreview.Visible = true;
			buttonPrintSetup.Visible = true;
			buttonPrintClose.Visible = true;
			
			m_btnPrint.Visible = true;		
			m_cbFitToPage.Visible = true;				
			m_list.Visible = true;
			
			if(stanja.elements == stanje)
				comboBoxPrint.SelectedIndex = 0;
			else if(stanja.components == stanje)
				comboBoxPrint.SelectedIndex = 1;
			else if(stanja.works == stanje)
				comboBoxPrint.SelectedIndex = 2;
			else if(stanja.ellinkcomp == stanje)
				comboBoxPrint.SelectedIndex = 3;
			else if(stanja.complinkel == stanje)
				comboBoxPrint.SelectedIndex = 4;
					
					
			ControlFlatStyle.SetFlatStyleSystem(this);
			// The list is built once here. Changing the combo box alone does not rebuild it;
			// Preview and Print call FillList again first.
			FillList();
			
		}
		
		void ButtonPrintCloseClick(object sender, EventArgs e)
		{
			// Hides the print panel controls that ButtonPreviewClick showed.
			comboBoxPrint.Visible = false;
			buttonPreview.Visible = false;
			buttonPrintSetup.Visible = false;
			buttonPrintClose.Visible = false;
			
			m_btnPrint.Visible = false;		
			m_cbFitToPage.Visible = false;				
			m_list.Visible = false;
			
			// The grid comes back only if it was visible before the panel opened.
			dataGridViewPlan.Visible = bSaveState;
		}
		
		/// <summary>
		/// Picks a table by combo index: 1 the raw component rows, 2 descriptors, 3 the element
		/// rows of the link set, 4 the descriptor links. Index 0 and anything else, including -1
		/// when nothing is selected, give the elements table. The chosen table's rows are copied
		/// into m_list and a title is set.
		/// </summary>
		void FillList()
		{
			if ( comboBoxPrint.SelectedIndex == 1)
			{
				FillList( Komponente.Tables[0] );
				// The title carries the full plan path, not only the file name.
				m_list.Title = "Components in " + strPlanName + " project";
			}

			else if (comboBoxPrint.SelectedIndex == 2)
			{
				FillList( Radovi.Tables[0] );
				m_list.Title = "Works in " + strPlanName + " project";
			}
			
			else if (comboBoxPrint.SelectedIndex == 3)
			{
				// Tables[0] is the element table, because it was added to this set before the
				// component detail table.
				FillList( LinkElementiKomponente.Tables[0] );
				m_list.Title = "Elements Link Components in " + strPlanName + " project";
			}
			
			else if (comboBoxPrint.SelectedIndex == 4)
			{
				FillList( LinkElementiRadovi.Tables[0] );
				m_list.Title = "Elements Link Works in " + strPlanName + " project";
			}

			else
			{
				FillList( Elementi.Tables[0] );
				m_list.Title = "Elements in " + strPlanName + " project";
			}

				
			// FitToPage is read from the check box on every rebuild, so toggling it takes effect
			// at the next Preview or Print.
			m_list.FitToPage = m_cbFitToPage.Checked ;
			
			
			
		}

		/// <summary>
		/// Rebuilds the list first, so a combo box change since the panel opened is picked up
		/// before previewing.
		/// </summary>
		void ButtonPreviewClick1(object sender, EventArgs e)
		{
			FillList();		
			m_list.PrintPreview();
		}

		/// <summary>
		/// Rebuilds the list first, for the same reason as Preview, then prints it.
		/// </summary>
		void M_btnPrintClick(object sender, EventArgs e)
		{
			FillList();	
			m_list.Print();
		}

		void ButtonPrintSetupClick(object sender, EventArgs e)
		{
			m_list.PageSetup();
		}



		/// <summary>
		/// Rebuilds m_list from table: one header per column, then one item per row, with each
		/// cell's text in column order.
		/// </summary>
		void FillList( DataTable table)
		{
			
			
			// Layout is suspended while every column and item is replaced and resumed once at the
			// end.
			m_list.SuspendLayout();
			
			// Items are cleared before columns, leaving the list empty when the new headers are
			// added.
			m_list.Items.Clear();
			m_list.Columns.Clear();
				
			foreach( DataColumn column in table.Columns)
			{
				ColumnHeader header = new ColumnHeader();
				
				// Caption defaults to ColumnName, so headers show the renamed names, such as
				// Tipelementa.
				header.Text = column.Caption;
				if( IsNumeric( column.DataType))
					header.TextAlign = HorizontalAlignment.Right;
				
				// Every column gets the same fixed width of 100, whatever its content.
				header.Width = 100;
			
				m_list.Columns.Add( header);
				
			}
			
			foreach( DataRow row in table.Rows)
			{
				ListViewItem item = new ListViewItem();
				// The first column becomes the item's own text; the loop below therefore starts at
				// index 1 for the sub-items.
				item.Text = row[0].ToString();
			
				 
				// Concatenating with "" turns DBNull into an empty string and numbers into
				// current-culture text. For example, the row (12, "Wall", DBNull) gives item "12"
				// with sub-items "Wall" and "".
				for( int i = 1; i < table.Columns.Count; i++)
					item.SubItems.Add( "" + row[i]);
					
				m_list.Items.Add( item);
			}
			m_list.ResumeLayout();
		}

		/// <summary>
		/// True for every integer type and for Single, Double and Decimal. Boolean, Char, DateTime,
		/// String and DBNull return false, so those columns keep left alignment.
		/// </summary>
		bool IsNumeric( Type dataType)
		{
			switch( Type.GetTypeCode( dataType))
			{
				case TypeCode.SByte :
				case TypeCode.Byte :
				case TypeCode.Int16 :
				case TypeCode.UInt16 :
				case TypeCode.Int32 :
				case TypeCode.UInt32 :
				case TypeCode.Int64 :
				case TypeCode.UInt64 :
				case TypeCode.Single :
				case TypeCode.Double :
				case TypeCode.Decimal:
					return true;

				default:
					return false;
			}
		}
		/// <summary>
		/// components holds bindingSourcePlan, because it was created with that container both in
		/// InitializeComponent and in ButtonExportClick.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer-built layout: the view, export and print buttons start disabled, and the grid,
		/// progress bar and print panel start hidden. It also wires the events; the Print button
		/// opens the panel through ButtonPreviewClick, Preview calls ButtonPreviewClick1, and the
		/// panel's own Print calls M_btnPrintClick.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArchiCalc));
			this.buttonOpenPlan = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.openFileDlgPlan = new System.Windows.Forms.OpenFileDialog();
			this.dataSetPlan = new System.Data.DataSet();
			this.dataTableElements = new System.Data.DataTable();
			this.dataGridViewPlan = new System.Windows.Forms.DataGridView();
			this.progressBarWait = new System.Windows.Forms.ProgressBar();
			this.buttonElementi = new System.Windows.Forms.Button();
			this.buttonKomponente = new System.Windows.Forms.Button();
			this.buttonRadovi = new System.Windows.Forms.Button();
			this.buttonElementiKomponente = new System.Windows.Forms.Button();
			this.buttonKomponenteElementi = new System.Windows.Forms.Button();
			this.buttonExport = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.bindingSourcePlan = new System.Windows.Forms.BindingSource(this.components);
			this.buttonPreview = new System.Windows.Forms.Button();
			this.buttonPrintSetup = new System.Windows.Forms.Button();
			this.comboBoxPrint = new System.Windows.Forms.ComboBox();
			this.buttonPrintClose = new System.Windows.Forms.Button();
			this.m_list = new PrintableListView.PrintableListView();
			this.m_cbFitToPage = new System.Windows.Forms.CheckBox();
			this.m_btnPrint = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataSetPlan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableElements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePlan)).BeginInit();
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
			this.buttonOpenPlan.Click += new System.EventHandler(this.ButtonOpenPlanClick);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(12, 41);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.ButtonCloseClick);
			// 
			// openFileDlgPlan
			// 
			this.openFileDlgPlan.DefaultExt = "pla";
			this.openFileDlgPlan.Filter = "ArchiCAD Plan Archive files (*.pla)|*.pla|ArchiCAD Plan file (*.pln)|*.pln|All fi" +
			"les (*.*)|*.*";
			this.openFileDlgPlan.Title = "Select ArchiCAD Plan Archive file to open...";
			this.openFileDlgPlan.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenFileDlgPlanFileOk);
			// 
			// dataSetPlan
			// 
			this.dataSetPlan.DataSetName = "PlanArchiveDataSet";
			this.dataSetPlan.Tables.AddRange(new System.Data.DataTable[] {
			this.dataTableElements});
			// 
			// dataTableElements
			// 
			this.dataTableElements.TableName = "Walls";
			// 
			// dataGridViewPlan
			// 
			this.dataGridViewPlan.AllowUserToAddRows = false;
			this.dataGridViewPlan.AllowUserToDeleteRows = false;
			this.dataGridViewPlan.AllowUserToOrderColumns = true;
			this.dataGridViewPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewPlan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridViewPlan.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridViewPlan.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridViewPlan.Location = new System.Drawing.Point(101, 12);
			this.dataGridViewPlan.Name = "dataGridViewPlan";
			this.dataGridViewPlan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewPlan.Size = new System.Drawing.Size(616, 405);
			this.dataGridViewPlan.TabIndex = 2;
			this.dataGridViewPlan.Visible = false;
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
			this.buttonElementi.Click += new System.EventHandler(this.ButtonElementiClick);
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
			this.buttonKomponente.Click += new System.EventHandler(this.ButtonKomponenteClick);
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
			this.buttonRadovi.Click += new System.EventHandler(this.ButtonRadoviClick);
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
			this.buttonElementiKomponente.Click += new System.EventHandler(this.ButtonElementiKomponenteClick);
			// 
			// buttonKomponenteElementi
			// 
			this.buttonKomponenteElementi.Enabled = false;
			this.buttonKomponenteElementi.Location = new System.Drawing.Point(12, 197);
			this.buttonKomponenteElementi.Name = "buttonKomponenteElementi";
			this.buttonKomponenteElementi.Size = new System.Drawing.Size(75, 23);
			this.buttonKomponenteElementi.TabIndex = 8;
			this.buttonKomponenteElementi.Text = "Comp link El";
			this.buttonKomponenteElementi.UseVisualStyleBackColor = true;
			this.buttonKomponenteElementi.Click += new System.EventHandler(this.ButtonKomponenteElementiClick);
			// 
			// buttonExport
			// 
			this.buttonExport.Enabled = false;
			this.buttonExport.Location = new System.Drawing.Point(12, 243);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(75, 23);
			this.buttonExport.TabIndex = 9;
			this.buttonExport.Text = "Export";
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new System.EventHandler(this.ButtonExportClick);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Enabled = false;
			this.buttonPrint.Location = new System.Drawing.Point(12, 272);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(75, 23);
			this.buttonPrint.TabIndex = 10;
			this.buttonPrint.Text = "Print";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.ButtonPreviewClick);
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
			this.buttonPreview.Click += new System.EventHandler(this.ButtonPreviewClick1);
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
			this.buttonPrintSetup.Click += new System.EventHandler(this.ButtonPrintSetupClick);
			// 
			// comboBoxPrint
			// 
			this.comboBoxPrint.FormattingEnabled = true;
			this.comboBoxPrint.Items.AddRange(new object[] {
			"Elements",
			"Components",
			"Works",
			"Elements link components",
			"Components link elements"});
			this.comboBoxPrint.Location = new System.Drawing.Point(101, 12);
			this.comboBoxPrint.Name = "comboBoxPrint";
			this.comboBoxPrint.Size = new System.Drawing.Size(167, 21);
			this.comboBoxPrint.TabIndex = 13;
			this.comboBoxPrint.Visible = false;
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
			this.buttonPrintClose.Click += new System.EventHandler(this.ButtonPrintCloseClick);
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
			this.m_list.Size = new System.Drawing.Size(617, 376);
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
			this.m_btnPrint.Click += new System.EventHandler(this.M_btnPrintClick);
			// 
			// FormArchiCalc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(730, 467);
			this.Controls.Add(this.m_btnPrint);
			this.Controls.Add(this.m_cbFitToPage);
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.buttonPrintClose);
			this.Controls.Add(this.comboBoxPrint);
			this.Controls.Add(this.buttonPrintSetup);
			this.Controls.Add(this.buttonPreview);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonExport);
			this.Controls.Add(this.buttonKomponenteElementi);
			this.Controls.Add(this.buttonElementiKomponente);
			this.Controls.Add(this.buttonRadovi);
			this.Controls.Add(this.buttonKomponente);
			this.Controls.Add(this.buttonElementi);
			this.Controls.Add(this.progressBarWait);
			this.Controls.Add(this.dataGridViewPlan);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonOpenPlan);
			this.Name = "FormArchiCalc";
			this.Text = "Archi Calc V10";
			((System.ComponentModel.ISupportInitialize)(this.dataSetPlan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableElements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePlan)).EndInit();
			this.ResumeLayout(false);

		}

        /// <summary>
        /// The container passed to each BindingSource the form creates, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button buttonOpenPlan;
        private Button buttonClose;
        private OpenFileDialog openFileDlgPlan;
        private DataSet dataSetPlan;
        private DataGridView dataGridViewPlan;
        private DataTable dataTableElements;
        /// <summary>
        /// Replaced by a fresh instance on each export, so handlers must read the field and not
        /// keep an earlier reference.
        /// </summary>
        private BindingSource bindingSourcePlan;
        private ProgressBar progressBarWait;
        private Button buttonElementi;
        private Button buttonKomponente;
        private Button buttonRadovi;
        private Button buttonElementiKomponente;
        private Button buttonKomponenteElementi;
        private Button buttonExport;
		
		/// <summary>
		/// Opens the print panel; it does not print by itself.
		/// </summary>
		Button buttonPrint;

		#region Make preview
		
		Button buttonPreview;
		Button buttonPrintSetup;
		/// <summary>
		/// The order of its items, Elements through Components link elements, defines the indices
		/// FillList and ButtonPreviewClick use.
		/// </summary>
		ComboBox comboBoxPrint;
		Button buttonPrintClose;
		/// <summary>
		/// The list the print panel fills from a DataTable; Title and FitToPage are set before each
		/// preview or print.
		/// </summary>
		PrintableListView.PrintableListView m_list;
		/// <summary>
		/// Drawn as a toggle button and checked at start, so lists fit to page unless the user
		/// turns it off.
		/// </summary>
		CheckBox m_cbFitToPage;
		Button m_btnPrint;
		
		#endregion
	
	
	}
}
