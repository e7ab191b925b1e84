/*
 * Holds the fixed strings and identifiers that the client UI shares: window captions, connection
 * status texts, the placeholder shown when there are no results, Guid keys for controls and for
 * global properties, and menu item captions. Each value is either a compile-time const or a static
 * readonly Guid, which is parsed once when its nested class is first used. Callers compare and
 * look up by these values rather than by literal text.
 */
using System;

namespace IXRARIO.Expert.Remote
{
	static class Constants
	{
		public const string DEFAULT_TTD_CAPTION       = "TORIS TTD Service Client";
		public const string DEFAULT_TTO_CAPTION       = "TORIS TTO Service Client";
		public const string DEFAULT_TTR_CAPTION       = "TORIS TTR Service Client";
		public const string DEFAULT_TTA_CAPTION       = "TORIS TTA Service Client";
		public const string DEFAULT_MAIN_CAPTION      = "TORIS Services Client";
		public const string CONNECTED_STATUS_TEXT     = "Connected";
		public const string DISCONNECTED_STATUS_TEXT  = "Disconnected";
		public const string DEFAULT_AMOUNT_INFO_TEXT  = "No results";

		/// <summary>
		/// Guid keys for controls. Each key is parsed from its literal when this nested class is
		/// first touched, and changing one breaks any lookup or stored key that still uses the old
		/// value.
		/// </summary>
		public static class Controls
		{
			public static readonly Guid TTAControlID           = new Guid("{CEA02CE8-57B3-4DB2-BE71-13061C81F1AA}");
			public static readonly Guid TTDControlID           = new Guid("{C401A792-61BD-4CDD-9C3A-0505762FBCAF}");
			public static readonly Guid TTDSearchControlID     = new Guid("{0A1CB2DC-0BAC-439E-A0FC-CA22E5792BB6}");
			public static readonly Guid TTDCompareControlID    = new Guid("{566C91EE-D740-4B8F-85BB-1082B32E94BB}");
			public static readonly Guid TTOControlID           = new Guid("{FBB74AC3-A8AA-4B51-98CE-646F791ECE2F}");
			public static readonly Guid TTRControlID           = new Guid("{EEAB3005-0B86-4402-843A-D573B3AD57A9}");
			public static readonly Guid MainControlID          = new Guid("{D0641E38-662E-4150-B220-62FB748FD8CA}");

			public static readonly Guid TTDOccurrenceID        = new Guid("{873C0D9C-C646-4B84-A063-9E2E623D36C5}");
		}

		/// <summary>
		/// Guid keys for global properties, kept apart from the control keys. They are static
		/// readonly rather than const because a Guid cannot be a C# const.
		/// </summary>
		public static class GlobalProperties
		{
			public static readonly Guid ExitID                 = new Guid("{934FB87F-FE84-4C0F-89DD-A224B85AEEDB}");
			public static readonly Guid ConnectedID            = new Guid("{D8A0D067-FB17-4730-9215-BBFF30306CC7}");
			public static readonly Guid MainCaptionID          = new Guid("{FBDB34A2-FA45-4AD6-A44C-7AB233125D81}");
			public static readonly Guid MainMenuItemsID        = new Guid("{B6546166-778B-400D-A25A-0BE0EE6D7BFF}");
			public static readonly Guid SelectedObjectID       = new Guid("{BC203B22-E7B0-4762-A08C-97639A2ECE56}");		
			public static readonly Guid StatusControlsID       = new Guid("{AB795282-867F-4043-8843-F20CCC7DAD61}");
			public static readonly Guid UserInfoID             = new Guid("{227F30C5-ED5C-4AB6-A325-F3FAFC9D9E31}");
		}

		/// <summary>
		/// Menu captions. In Windows Forms an ampersand marks the next letter as the keyboard
		/// access key, so "E&amp;xit" shows Exit with the x underlined. Captions without one, such
		/// as Copy and Select All, are the ones used for the relation grid's context menu items and
		/// have no access key.
		/// </summary>
		public static class MenuItems
		{
			public const string FILE_MENU_ITEM            = "&File";
			public const string CONNECT_MENU_ITEM         = "Co&nnect";
			public const string DISCONNECT_MENU_ITEM      = "&Disconnect";
			public const string OPEN_MENU_ITEM            = "&Open";
			public const string CLOSE_MENU_ITEM           = "&Close";
			public const string EXIT_MENU_ITEM            = "E&xit";
			public const string TOOLS_MENU_ITEM           = "&Tools";
			public const string SEARCH_MENU_ITEM          = "&Search";
			public const string COMPARE_MENU_ITEM         = "Co&mpare";
			public const string MANAGEMENT_MENU_ITEM      = "&Management";
			public const string EDIT_USER_MENU_ITEM       = "Update &Password";
			public const string HELP_MENU_ITEM            = "&Help";
			public const string ABOUT_MENU_ITEM           = "&About";
			public const string COPY_MENU_ITEM            = "Copy";

			public const string INDEX_MENU_ITEM           = "Retrieve Index(es)";
			public const string REFCODE_MENU_ITEM         = "Retrieve Refcode(s)";
			public const string TOPOLOGY_MENU_ITEM        = "Retrieve Topology(ies)";
			public const string OCCURRENCE_MENU_ITEM      = "Retrieve Occurrence(s)";
			public const string RELATION_MENU_ITEM        = "Retrieve Relation(s)";
			public const string NODE_MENU_ITEM            = "Retrieve Node(s)";

			public const string SELECT_ALL_MENU_ITEM      = "Select All";
		}
	}
}
