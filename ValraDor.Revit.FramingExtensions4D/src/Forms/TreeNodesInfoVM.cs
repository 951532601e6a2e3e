/*
 * Builds the settings that drive a framing settings tree: the caption, icon URI, preview-image key
 * and visibility of each node, held as one TreeNodeInfoVM per node. The values vary by frame host
 * (wall, floor or roof), configuration type and structural material. Static factories build
 * presets in layers: floor and roof start from the parameterless constructor, log starts from a
 * wall-host instance, siding builds on log, and vertical siding and batten build on siding, with
 * each later assignment overriding the earlier one. A finished preset is pushed into another
 * instance by sharing node references, or into live tree tabs matched by TAG. GetPreviewImage and
 * SetTabNames then read the chosen configuration type to pick preview keys and rename
 * rule-parameter tabs. Several branches read GLOBAL_STATE and GLOBAL_SETTINGS, so the same call
 * can give different results when the active tool or the open-all-tree setting differs.
 */
using System.Linq;

using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;

using Autodesk.Revit.DB.Structure;

using static ValraDor.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils;
namespace ValraDor.Revit.FramingExtensions4D.Forms
{
	/// <summary>
	/// Holds one node object per tree entry behind plain get/set properties, so SetTo can swap
	/// whole node objects in and out rather than copying their contents.
	/// </summary>
	public class TreeNodesInfoVM
	{
		#region props

		/// <summary>
		/// Frame host the preset was built for. GetPreviewImage reads it only under the Wood
		/// configuration, where any host other than WallFrame selects the "Floor" preview prefix.
		/// </summary>
		public FrameHostType Ft
		{
			get => _ft;
			set => _ft = value;
		}

		/// <summary>
		/// Configuration type set by the factories. GetPreviewImage maps it to a preview prefix,
		/// and SetTabNames passes it to GetTabName to resolve stud-type captions.
		/// </summary>
		public Classes.DataClasses.DefaultConfig.Config.ConfigurationType Ct
		{
			get => ct;
			set => ct = value;
		}

		public TreeNodeInfoVM CommonSettings
		{
			get => _commonSettings;
			set => _commonSettings = value;
		}

		public TreeNodeInfoVM WallFraming
		{
			get => _wallFraming;
			set => _wallFraming = value;
		}

		public TreeNodeInfoVM WindowFraming
		{
			get => _windowFraming;
			set => _windowFraming = value;
		}

		public TreeNodeInfoVM DoorFraming
		{
			get => _doorFraming;
			set => _doorFraming = value;
		}

		public TreeNodeInfoVM OpeningFraming
		{
			get => _openingFraming;
			set => _openingFraming = value;
		}

		public TreeNodeInfoVM LConnection
		{
			get => _lConnection;
			set => _lConnection = value;
		}

		public TreeNodeInfoVM TConnection
		{
			get => _tConnection;
			set => _tConnection = value;
		}

		public TreeNodeInfoVM FConnection
		{
			get => _fConnection;
			set => _fConnection = value;
		}

		public TreeNodeInfoVM VConnection
		{
			get => _vConnection;
			set => _vConnection = value;
		}

		public TreeNodeInfoVM Ridge
		{
			get => _ridge;
			set => _ridge = value;
		}

		public TreeNodeInfoVM Nogging
		{
			get => _nogging;
			set => _nogging = value;
		}

		public TreeNodeInfoVM Nogging2
		{
			get => _nogging2;
			set => _nogging2 = value;
		}

		public TreeNodeInfoVM VerticalNogging
		{
			get => _verticalNogging;
			set => _verticalNogging = value;
		}

		public TreeNodeInfoVM CutOpenings
		{
			get => _cutOpenings;
			set => _cutOpenings = value;
		}

		public TreeNodeInfoVM HorAdditionalElements
		{
			get => _horAdditionalElements;
			set => _horAdditionalElements = value;
		}

		public TreeNodeInfoVM VertHolesElements
		{
			get => _vertHolesElements;
			set => _vertHolesElements = value;
		}

		public TreeNodeInfoVM DetailsOnStud
		{
			get => _detailsOnStud;
			set => _detailsOnStud = value;
		}

		public TreeNodeInfoVM DetailsOnHorElements
		{
			get => _detailsOnHorElements;
			set => _detailsOnHorElements = value;
		}

		public TreeNodeInfoVM VerAdditionalElements
		{
			get => _verAdditionalElements;
			set => _verAdditionalElements = value;
		}

		public TreeNodeInfoVM Brace
		{
			get => _brace;
			set => _brace = value;
		}

		/// <summary>
		/// this() runs first, so the field initializers and the GLOBAL_STATE captions are in place
		/// before this body runs. For floor and roof hosts, a whole preset is built on a second
		/// instance and copied over, so every node property here then refers to that preset's node
		/// objects. The material only affects the two nogging nodes.
		/// </summary>
		public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood) : this()
		{
			Ft = ft;
			if (!ft.Equals(FrameHostType.WallFrame))
			{
				if (ft.Equals(FrameHostType.RoofFrame))
				{
					// GetRoofInfo and GetFloorInfo build their instance with the parameterless
					// constructor, so this call cannot loop back into this constructor.
					GetRoofInfo().SetTo(this);
				}
				else
				{
					GetFloorInfo().SetTo(this);
				}
			}

			// Steel gives both nogging nodes the bridging icon and the "Nogging" TAG. For floor
			// and roof hosts the icons are replaced again below, so from this block only the TAGs
			// and the first node's "Bridging" preview key survive there.
			if (mt == StructuralMaterialType.Steel)
			{
				_nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
				_nogging.TAG = "Nogging";
				_nogging.PreviewResourceImage = "Bridging";

				_nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
				_nogging2.TAG = "Nogging";
			}

			// Runs for every host and material, after the preset copy. The floor and roof presets
			// prefix this node's key, for example "Bridging" would become "FloorBridging"; this
			// line puts the plain key back.
			_nogging2.PreviewResourceImage = "Bridging";
			// For floor and roof, the nogging icons come from a folder named after the enum value:
			// RoofFrame gives ...\Tree\RoofFrame\Noging.png and
			// ...\Tree\RoofFrame\ContinuousNoging.png. These assignments run last, so they
			// override the steel icons set above.
			if (!ft.Equals(FrameHostType.WallFrame))
			{
				string fts = ft.ToString();
				_nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + fts + "\\Noging.png";
				_nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + fts + "\\ContinuousNoging.png";
			}
		}

		#endregion

		#region fields

		/// <summary>
		/// The parameterless constructor does not change this, so an instance made that way reports
		/// FloorFrame until a factory or the host constructor assigns Ft.
		/// </summary>
		private FrameHostType _ft = FrameHostType.FloorFrame;
		/// <summary>
		/// Left at the enum's default until a factory assigns it; GetPreviewImage gives an empty
		/// prefix for any value its switch does not list.
		/// </summary>
		private Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct;
		/// <summary>
		/// Node initializers run on every construction, including the temporary instances the
		/// factories build, so each instance starts with its own fresh node objects. Localized
		/// captions are fetched from GetString at that moment.
		/// </summary>
		private TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(GetString("globalCaptionCommonSettings"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
		/// <summary>
		/// This literal caption never reaches the tree: the parameterless constructor replaces it
		/// in every instance.
		/// </summary>
		private TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");
		private TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(GetString("globalCaptionWindowFraming"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png");
		private TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(GetString("globalCaptionDoorFraming"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
		private TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(GetString("globalCaptionOpeningFraming"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");
		/// <summary>
		/// The literal captions of the L and T connection nodes are likewise replaced by localized
		/// strings in the parameterless constructor.
		/// </summary>
		private TreeNodeInfoVM _lConnection = new TreeNodeInfoVM("L Connection", "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
		private TreeNodeInfoVM _tConnection = new TreeNodeInfoVM("T Connection", "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
		private TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(GetString("globalCaptionFreeEndConnection"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");
		private TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(GetString("globalCaptionVConnectionTree"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");
		private TreeNodeInfoVM _ridge = new TreeNodeInfoVM(GetString("globalCaptionRidgeStud"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
		/// <summary>
		/// Both nogging nodes start with the same icon; the host constructor and several factories
		/// later give them different icons.
		/// </summary>
		private TreeNodeInfoVM _nogging = new TreeNodeInfoVM(GetString("globalCaptionNogging1"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
		private TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(GetString("globalCaptionNogging2"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
		/// <summary>
		/// The vertical nogging, hole, additional-element and detail nodes are all built with
		/// "Nogging" as the third argument, as are both nogging nodes.
		/// </summary>
		private TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(GetString("globalCaptionVerticalNoggingTree"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");
		private TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(GetString("tabHorizontalServiceHoles"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
		private TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(GetString("treeHorizontalAdditionalElements"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
		private TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(GetString("tabVerticalServiceHoles"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
		/// <summary>
		/// The stud-details node starts with the vertical-holes icon; the floor and roof presets
		/// give it the details-on-horizontal image.
		/// </summary>
		private TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(GetString("tabDetailsOnStud"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
		private TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(GetString("tabDetailsOnHorizontal"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
		private TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(GetString("globalCaptionAdditionalStud"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");
		private TreeNodeInfoVM _brace = new TreeNodeInfoVM(GetString("globalCaptionBracing"), "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");
		#endregion

		#region ctor

		/// <summary>
		/// Runs after the field initializers. The wall-framing caption is the current frame host
		/// string, a space and the localized framing word; a roof uses its own caption instead. The
		/// result therefore depends on GLOBAL_STATE at construction time, not on Ft.
		/// </summary>
		public TreeNodesInfoVM()
		{
			_wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + GetString("globalCaptionFraming");
			if (GLOBAL_STATE.IsRoof())
			{
				_wallFraming.DisplayName = GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof");
			}

			// Localized captions for the four connection nodes replace their initializer captions.
			// VConnection is given the same key it was initialized with.
			LConnection.DisplayName = GetString("globalCaptionLConnection");
			TConnection.DisplayName = GetString("globalCaptionTConnection");
			VConnection.DisplayName = GetString("globalCaptionVConnectionTree");
			FConnection.DisplayName = GetString("globalCaptionFConnection");
		}
		#endregion

		#region GetFloorInfo
		/// <summary>
		/// Floor preset: a fresh instance with Ft FloorFrame and Ct Wood, and every icon under
		/// ...\Tree\FloorFrame. It sets floor captions for the hole, detail and ridge nodes, shows
		/// the window and ridge nodes, hides door and the L, T and V connections, then prefixes the
		/// framing preview keys with "Floor". The prefixing comes last, so it acts on the keys as
		/// they stand after construction.
		/// </summary>
		public static TreeNodesInfoVM GetFloorInfo()
		{
			// Built with the parameterless constructor, so the wall-framing caption still follows
			// GLOBAL_STATE rather than the floor host.
			TreeNodesInfoVM Result = new TreeNodesInfoVM();
			Result.Ft = FrameHostType.FloorFrame;
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood;

			// DetailsOnStud reuses the DetailsOnHorizontal image, and VerticalNogging reuses the
			// continuous nogging image.
			Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
			Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
			Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
			Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
			Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
			Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
			Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
			Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
			Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
			Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
			Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
			Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";
			Result.HorAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
			Result.VerAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
			Result.CutOpenings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
			Result.DetailsOnHorElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
			Result.DetailsOnStud.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";

			Result.VertHolesElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

			// CommonSettings gets a complete key directly, which is why it is absent from the
			// prefixing list below.
			Result.CommonSettings.PreviewResourceImage = "FloorWallFrame";
			Result.VerAdditionalElements.DisplayName = GetString("globalCaptionAdditionalStud");
			Result.DetailsOnStud.DisplayName = GetString("tabDetailsOnStudFloor");
			Result.DetailsOnHorElements.DisplayName = GetString("tabDetailsOnHorizontalFloor");
			Result.CutOpenings.DisplayName = GetString("tabHorizontalServiceHolesFloor");
			Result.VertHolesElements.DisplayName = GetString("tabVerticalServiceHolesFloor");
			// These flags are only the preset's values. SetTo copies them to tree tabs only while
			// GLOBAL_SETTINGS.OPEN_ALL_TREE is off.
			Result.WindowFraming.IsVisible = true;
			Result.DoorFraming.IsVisible = false;
			Result.Ridge.IsVisible = true;
			Result.LConnection.IsVisible = false;
			Result.TConnection.IsVisible = false;
			Result.VConnection.IsVisible = false;
			// The ridge node takes the floor caption key, replacing the ridge-stud caption from
			// its initializer.
			Result.Ridge.DisplayName = GetString("globalCaptionRidgeStudFloor");
			// Each prefixed line prepends the prefix to the node's current preview key. Running
			// this block twice would give "FloorFloor...".
			string prefix = "Floor";
			Result.WallFraming.PreviewResourceImage = prefix + Result.WallFraming.PreviewResourceImage;
			Result.WindowFraming.PreviewResourceImage = prefix + Result.WindowFraming.PreviewResourceImage;
			Result.DoorFraming.PreviewResourceImage = prefix + Result.DoorFraming.PreviewResourceImage;
			Result.OpeningFraming.PreviewResourceImage = prefix + Result.OpeningFraming.PreviewResourceImage;
			Result.LConnection.PreviewResourceImage = prefix + Result.LConnection.PreviewResourceImage;
			Result.TConnection.PreviewResourceImage = prefix + Result.TConnection.PreviewResourceImage;
			Result.FConnection.PreviewResourceImage = prefix + Result.FConnection.PreviewResourceImage;
			Result.VConnection.PreviewResourceImage = prefix + Result.VConnection.PreviewResourceImage;
			Result.Ridge.PreviewResourceImage = prefix + Result.Ridge.PreviewResourceImage;
			Result.Nogging.PreviewResourceImage = prefix + Result.Nogging.PreviewResourceImage;
			Result.Nogging2.PreviewResourceImage = prefix + Result.Nogging2.PreviewResourceImage;
			Result.VerticalNogging.PreviewResourceImage = prefix + Result.VerticalNogging.PreviewResourceImage;
			Result.Brace.PreviewResourceImage = Result.Brace.PreviewResourceImage;
			return Result;
		}
		#endregion

		#region GetRoofInfo
		/// <summary>
		/// Roof preset: the same steps as the floor preset, but with the RoofFrame icon folder, the
		/// "RoofWallFrame" common preview key and a "Roof" preview prefix. It reuses the floor
		/// caption keys for the hole, detail and ridge nodes.
		/// </summary>
		public static TreeNodesInfoVM GetRoofInfo()
		{
			TreeNodesInfoVM Result = new TreeNodesInfoVM();
			Result.Ft = FrameHostType.RoofFrame;
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood;

			Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
			Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";
			Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
			Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
			Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
			Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
			Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
			Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
			Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
			Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
			Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
			Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";
			Result.HorAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
			Result.VerAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";
			Result.CutOpenings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
			Result.DetailsOnHorElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
			Result.DetailsOnStud.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";

			Result.VertHolesElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";

			// Set directly and kept out of the prefixing list, like the floor preset's
			// "FloorWallFrame".
			Result.CommonSettings.PreviewResourceImage = "RoofWallFrame";
			Result.VerAdditionalElements.DisplayName = GetString("globalCaptionAdditionalStud");
			Result.DetailsOnStud.DisplayName = GetString("tabDetailsOnStudFloor");
			Result.DetailsOnHorElements.DisplayName = GetString("tabDetailsOnHorizontalFloor");
			Result.CutOpenings.DisplayName = GetString("tabHorizontalServiceHolesFloor");
			Result.VertHolesElements.DisplayName = GetString("tabVerticalServiceHolesFloor");
			Result.WindowFraming.IsVisible = true;
			Result.DoorFraming.IsVisible = false;
			Result.Ridge.IsVisible = true;
			Result.LConnection.IsVisible = false;
			Result.TConnection.IsVisible = false;
			Result.VConnection.IsVisible = false;
			Result.Ridge.DisplayName = GetString("globalCaptionRidgeStudFloor");
			// Each prefixed line prepends "Roof" once, so a key "OpeningFrame" would become
			// "RoofOpeningFrame". Running this block again would prefix twice.
			string prefix = "Roof";
			Result.WallFraming.PreviewResourceImage = prefix + Result.WallFraming.PreviewResourceImage;
			Result.WindowFraming.PreviewResourceImage = prefix + Result.WindowFraming.PreviewResourceImage;
			Result.DoorFraming.PreviewResourceImage = prefix + Result.DoorFraming.PreviewResourceImage;
			Result.OpeningFraming.PreviewResourceImage = prefix + Result.OpeningFraming.PreviewResourceImage;
			Result.LConnection.PreviewResourceImage = prefix + Result.LConnection.PreviewResourceImage;
			Result.TConnection.PreviewResourceImage = prefix + Result.TConnection.PreviewResourceImage;
			Result.FConnection.PreviewResourceImage = prefix + Result.FConnection.PreviewResourceImage;
			Result.VConnection.PreviewResourceImage = prefix + Result.VConnection.PreviewResourceImage;
			Result.Ridge.PreviewResourceImage = prefix + Result.Ridge.PreviewResourceImage;
			Result.Nogging.PreviewResourceImage = prefix + Result.Nogging.PreviewResourceImage;
			Result.Nogging2.PreviewResourceImage = prefix + Result.Nogging2.PreviewResourceImage;
			Result.VerticalNogging.PreviewResourceImage = prefix + Result.VerticalNogging.PreviewResourceImage;
			Result.Brace.PreviewResourceImage = Result.Brace.PreviewResourceImage;
			return Result;
		}
		#endregion

		#region Getloginfo
		/// <summary>
		/// Log preset built on a wall-host instance, so the floor and roof branch of that
		/// constructor does not run. It sets Ct to WoodLog, takes icons from the Log folder and
		/// gives most preview keys "LogOpeningFrame". It shows all four connection nodes and both
		/// additional-element nodes, and hides brace, ridge, holes and details. The siding,
		/// vertical siding and batten presets all start from this result.
		/// </summary>
		public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
		{
			// The default Wood material is used, so the steel bridging block is skipped; the
			// Nogging2 preview reset in that constructor is overwritten below anyway.
			TreeNodesInfoVM Result = new TreeNodesInfoVM(FrameHostType.WallFrame);
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.WoodLog;
			Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
			// Direct keys rather than a prefix, because the log previews share one opening image
			// for most nodes.
			Result.CommonSettings.PreviewResourceImage = "LogWallFrame";
			Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";
			Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
			Result.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
			Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
			Result.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
			Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
			Result.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
			Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
			Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
			Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
			Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
			Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
			Result.Nogging.PreviewResourceImage = "LogOpeningFrame";
			Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
			Result.Nogging2.PreviewResourceImage = "LogOpeningFrame";
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
			Result.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
			// A literal, non-localized caption; the siding preset replaces it with a localized
			// one.
			Result.Nogging.DisplayName = "Wood Log";
			Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";
			// Hidden nodes stay hidden in the tree only while OPEN_ALL_TREE is off, since SetTo
			// skips visibility otherwise.
			Result.Brace.IsVisible = false;
			Result.Ridge.IsVisible = false;
			Result.LConnection.IsVisible = true;
			Result.TConnection.IsVisible = true;
			Result.VConnection.IsVisible = true;
			Result.FConnection.IsVisible = true;
			Result.CutOpenings.IsVisible = false;
			Result.HorAdditionalElements.IsVisible = true;
			Result.DetailsOnStud.IsVisible = false;
			Result.VerAdditionalElements.IsVisible = true;
			Result.VertHolesElements.IsVisible = false;
			Result.DetailsOnHorElements.IsVisible = false;
			// Replaces the "LogOpeningFrame" key given to DoorFraming above; this later value is
			// the one that stays.
			Result.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
			Result.LConnection.PreviewResourceImage = "LogOpeningFrame";
			Result.TConnection.PreviewResourceImage = "LogOpeningFrame";
			Result.FConnection.PreviewResourceImage = "LogOpeningFrame";
			Result.VConnection.PreviewResourceImage = "LogOpeningFrame";
			// Replaces the Log-folder icon given to Nogging2 above with the shared
			// ...\Tree\Noging.png. Presets built on this one start from this final value.
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
			return Result;
		}
		#endregion

		#region GetNailerInfo
		/// <summary>
		/// Nailer preset on a wall-host instance, with Ct taken from the caller and icons from the
		/// Nail folder. Horizontal nogging visibility follows the concrete-tool check, brace and
		/// the hole and detail nodes are hidden, and both additional-element nodes are shown.
		/// TConnection is hidden and then shown again below, so it ends visible.
		/// </summary>
		public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, Classes.DataClasses.DefaultConfig.Config.ConfigurationType cf)
		{
			TreeNodesInfoVM Result = new TreeNodesInfoVM(FrameHostType.WallFrame);
			// Ct is assigned before the visibility checks read it.
			Result.Ct = cf;
			Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
			Result.CommonSettings.PreviewResourceImage = "NailerWallFrame";
			Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";
			Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
			Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
			Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
			Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
			Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
			Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
			Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
			Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
			Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
			// Both nogging nodes get the same Nail icon, unlike the floor and roof presets, which
			// use a continuous icon for the second.
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
			Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";
			Result.Brace.IsVisible = false;
			// The result depends only on IsConcreteVisible, whatever the configuration type.
			Result.Nogging.IsVisible = IsHorizontalNoggingVisible(Result.Ct);
			Result.Nogging2.IsVisible = true;
			Result.TConnection.IsVisible = false;
			Result.DetailsOnStud.IsVisible = false;
			Result.CutOpenings.IsVisible = false;
			Result.HorAdditionalElements.IsVisible = true;
			Result.VerAdditionalElements.IsVisible = true;
			Result.VertHolesElements.IsVisible = false;
			Result.DetailsOnHorElements.IsVisible = false;
			// Overrides the hidden state set a few lines above; this final assignment decides the
			// connection's visibility.
			Result.TConnection.IsVisible = true;
			return Result;
		}
		#endregion

		#region GetVerticalSiding
		/// <summary>
		/// Vertical siding preset: the full siding preset for the host, with Ct then set to
		/// VerticalSiding and the wall-style preview keys renamed to VerticalSiding variants. These
		/// overrides run for every host, so floor and roof hosts also get them on top of their
		/// flooring settings.
		/// </summary>
		public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
		{
			// Runs the whole log and siding chain first; every assignment below overrides the
			// value that chain left.
			TreeNodesInfoVM Result = GetSidingInfo(ft);
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.VerticalSiding;
			Result.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
			Result.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
			Result.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
			Result.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
			Result.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
			Result.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";
			Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

			// Both nogging nodes use the log opening preview, replacing the siding preset's
			// values.
			Result.Nogging.PreviewResourceImage = "LogOpeningFrame";
			Result.Nogging2.PreviewResourceImage = "LogOpeningFrame";

			// VerticalNogging's icon is assigned twice; the VerticalNoging.png path stays, and
			// CommonSettings ends with the same image.
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
			Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
			Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
			return Result;
		}
		#endregion

		#region GetSidingInfo
		/// <summary>
		/// Siding preset: the log preset with Ct Siding and siding captions. It then applies either
		/// wall-specific previews or, for floor and roof, a full set of flooring icons and
		/// captions. A common tail sets visibility for every host and runs after both branches, so
		/// its values win: a floor host's Brace.IsVisible = false from the branch is replaced by
		/// IsBraceVisible.
		/// </summary>
		public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
		{
			TreeNodesInfoVM Result = GetLogInfo(ft);
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Siding;
			Result.CommonSettings.PreviewResourceImage = "SidingWallFrame";
			// The second argument goes to GetString alongside the caption key.
			Result.Nogging.DisplayName = GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
			Result.VerticalNogging.DisplayName = GetString("globalCaptionVerticalSiding");
			// Wall hosts keep the log icons, add vertical siding imagery and show the L, T and F
			// connections. The ridge node follows the concrete-tool check.
			if (ft.Equals(FrameHostType.WallFrame))
			{
				Result.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
				Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
				Result.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
				Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
				Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
				// Same door and connection preview keys as the log preset, assigned again here
				// after the common preview change above.
				Result.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
				Result.LConnection.PreviewResourceImage = "LogOpeningFrame";
				Result.TConnection.PreviewResourceImage = "LogOpeningFrame";
				Result.FConnection.PreviewResourceImage = "LogOpeningFrame";
				Result.VConnection.PreviewResourceImage = "LogOpeningFrame";
				Result.LConnection.IsVisible = true;
				Result.FConnection.IsVisible = true;
				Result.Ridge.IsVisible = IsRidgeVisible(Result.Ct);
				Result.TConnection.IsVisible = true;
			}
			else
			{
				// RoofFrame gives "Roof" and every other non-wall host gives "Floor". A roof host
				// therefore reads icons from ...\Tree\Roof_Flooring\, and its additional-element
				// and cut-opening icons from ...\Tree\RoofFrame\.
				string prefix = "Floor";
				if (ft.Equals(FrameHostType.RoofFrame))
				{
					prefix = "Roof";
				}

				Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
				Result.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
				Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Wall_Framing.png";
				Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Window_Framing.png";
				Result.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
				Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Door_Framing.png";
				Result.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
				Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Opening_Framing.png";
				Result.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
				Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\L_Connections.png";
				Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\T_Connections.png";
				Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Free_End_Connection.png";
				Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\V_Connections.png";
				Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Ridge.png";
				Result.Nogging.PreviewResourceImage = "LogOpeningFrame";
				// Both nogging nodes reuse the flooring Common_Settings icon.
				Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
				Result.Nogging2.PreviewResourceImage = "LogOpeningFrame";
				Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
				Result.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
				Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\FLFlooring.png";
				// A literal caption for the second nogging node; the first nogging and the
				// vertical node get localized flooring captions below.
				Result.Nogging2.DisplayName = "Flooring";
				Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Bracing.png";
				Result.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

				// The connection visibility chosen here survives the tail, which only touches
				// holes, details, ridge, brace and the additional elements.
				Result.WallFraming.IsVisible = true;
				Result.WindowFraming.IsVisible = true;
				Result.DoorFraming.IsVisible = false;
				Result.LConnection.IsVisible = false;
				Result.FConnection.IsVisible = true;
				Result.Ridge.IsVisible = IsRidgeVisible(Result.Ct);
				Result.VConnection.IsVisible = false;
				Result.TConnection.IsVisible = false;
				Result.Nogging2.IsVisible = true;
				Result.Brace.IsVisible = false;
				Result.VerticalNogging.IsVisible = true;
				Result.Nogging.IsVisible = IsHorizontalNoggingVisible(Result.Ct);
				// Localized flooring captions replace the siding captions set above: longitudinal
				// for the vertical node, transverse for the first nogging node.
				Result.VerticalNogging.DisplayName = GetString("glocalCaptionLongitudinalFlooring");
				Result.Nogging.DisplayName = GetString("glocalCaptionTransverseFlooring");

				Result.VerAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\AddVer.png";
				Result.HorAdditionalElements.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\AddHor.png";
				Result.CutOpenings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\CutOpenings.png";
			}

			// Applied to every host after the branch. Ridge is recomputed here even though each
			// branch already set it, with the same result.
			Result.CutOpenings.IsVisible = true;
			Result.Ridge.IsVisible = IsRidgeVisible(Result.Ct);
			Result.HorAdditionalElements.IsVisible = true;
			Result.VerAdditionalElements.IsVisible = true;
			Result.Brace.IsVisible = IsBraceVisible(Result.Ct);
			Result.DetailsOnStud.IsVisible = false;
			Result.VertHolesElements.IsVisible = false;
			Result.DetailsOnHorElements.IsVisible = false;
			return Result;
		}

		/// <summary>
		/// All three visibility helpers take a configuration type and return IsConcreteVisible(),
		/// so presets can call them per node while the result stays tied to the tool state.
		/// </summary>
		private static bool IsRidgeVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}
		private static bool IsBraceVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}
		private static bool IsHorizontalNoggingVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}

		/// <summary>
		/// True outside the concrete tool, or whenever OPEN_ALL_TREE is set. It is false only when
		/// the concrete tool is active and OPEN_ALL_TREE is off.
		/// </summary>
		public static bool IsConcreteVisible()
		{
			return !GLOBAL_STATE.IsConcreteTool() || GLOBAL_SETTINGS.OPEN_ALL_TREE;
		}
		#endregion

		#region GetBattenInfo
		/// <summary>
		/// Batten preset: the siding preset with Ct Batting and batten preview keys on the framing,
		/// nogging and connection nodes. Floor and roof hosts get icons from &lt;prefix&gt;_Batten,
		/// a "BattenFreeEnd" preview for the L, T and F connections, and a hidden second nogging.
		/// Wall hosts get horizontal-nailer captions and icons. Both end with the vertical-nogging
		/// tree caption.
		/// </summary>
		public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
		{
			TreeNodesInfoVM Result = GetSidingInfo(ft);
			// GetPreviewImage maps Batting to the "Batten" prefix, matching the keys assigned
			// here.
			Result.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Batting;
			Result.CommonSettings.PreviewResourceImage = "SidingWallFrame";
			// A literal caption; both branches below replace it.
			Result.Nogging.DisplayName = "Horizontal Siding";
			Result.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
			Result.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
			Result.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
			Result.Nogging.PreviewResourceImage = "BattenOpeningFrame";
			Result.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
			Result.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";
			Result.LConnection.PreviewResourceImage = "BattenOpeningFrame";
			Result.TConnection.PreviewResourceImage = "BattenOpeningFrame";
			Result.FConnection.PreviewResourceImage = "BattenOpeningFrame";
			Result.VConnection.PreviewResourceImage = "BattenOpeningFrame";
			// The prefix rule matches the siding preset: RoofFrame gives "Roof", every other
			// non-wall host gives "Floor".
			if (!ft.Equals(FrameHostType.WallFrame))
			{
				string prefix = "Floor";
				if (ft.Equals(FrameHostType.RoofFrame))
				{
					prefix = "Roof";
				}

				Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Common_Settings.png";
				Result.WallFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Wall_Framing.png";
				Result.WindowFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Window_Framing.png";
				Result.DoorFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Door_Framing.png";
				Result.OpeningFraming.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Opening_Framing.png";
				Result.LConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\L_Connections.png";
				Result.TConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\T_Connections.png";
				Result.FConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Free_End_Connection.png";
				Result.VConnection.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\V_Connections.png";
				Result.Ridge.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Ridge.png";
				Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Noging.png";
				Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Noging.png";
				// The continuous nogging icon comes from the plain host folder, for example
				// ...\Tree\FloorFrame\, not the batten folder.
				Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\ContinuousNoging.png";
				Result.Brace.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Bracing.png";
				Result.CommonSettings.PreviewResourceImage = "BattenWallFrame";
				Result.Nogging.DisplayName = "Batten";
				// Overrides the batten opening key set above for these three nodes; VConnection
				// keeps "BattenOpeningFrame".
				Result.LConnection.PreviewResourceImage = "BattenFreeEnd";
				Result.TConnection.PreviewResourceImage = "BattenFreeEnd";
				Result.FConnection.PreviewResourceImage = "BattenFreeEnd";
				Result.WallFraming.IsVisible = true;
				Result.LConnection.IsVisible = false;
				Result.FConnection.IsVisible = true;
				Result.Ridge.IsVisible = IsRidgeVisible(Result.Ct);
				Result.TConnection.IsVisible = false;
				// The floor and roof batten tree shows one nogging node, captioned "Batten".
				Result.Nogging2.IsVisible = false;
				Result.VerticalNogging.IsVisible = true;
			}
			else
			{
				// Wall hosts take the vertical nogging icon from the Log folder instead of the
				// vertical siding icons left by the siding preset.
				Result.VerticalNogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
				Result.Nogging.DisplayName = GetString("globalCaptionHorizontalNailer");
				Result.Nogging2.DisplayName = GetString("globalCaptionHorizontalNailer2");
				// Nogging's icon is assigned twice; the HorizontalNailer path stays, and
				// CommonSettings uses the same image.
				Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
				Result.Nogging.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
				Result.CommonSettings.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
				Result.Nogging2.ResourceImage = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
				Result.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
				Result.LConnection.IsVisible = true;
				Result.FConnection.IsVisible = true;
				Result.Ridge.IsVisible = IsRidgeVisible(Result.Ct);
			}

			// Replaces the vertical siding caption inherited from the siding preset, for both
			// hosts.
			Result.VerticalNogging.DisplayName = GetString("globalCaptionVerticalNoggingTree");
			return Result;
		}
		#endregion


		#region SetTo
		/// <summary>
		/// Copies Ct, Ft and every node reference into the target. The node objects are shared, not
		/// cloned, so a later change to a node through either instance shows in both. A null target
		/// is ignored. The host constructor relies on this to adopt a preset built on a temporary
		/// instance.
		/// </summary>
		public void SetTo(TreeNodesInfoVM TreeInfo)
		{
			if (TreeInfo is { })
			{
				TreeInfo.Ct = Ct;
				TreeInfo.Ft = Ft;
				TreeInfo.CommonSettings = CommonSettings;
				TreeInfo.WallFraming = WallFraming;
				TreeInfo.WindowFraming = WindowFraming;
				TreeInfo.DoorFraming = DoorFraming;
				TreeInfo.OpeningFraming = OpeningFraming;
				TreeInfo.LConnection = LConnection;
				TreeInfo.TConnection = TConnection;
				TreeInfo.FConnection = FConnection;
				TreeInfo.VConnection = VConnection;
				TreeInfo.Ridge = Ridge;
				TreeInfo.Nogging = Nogging;
				TreeInfo.Nogging2 = Nogging2;
				TreeInfo.VerticalNogging = VerticalNogging;
				TreeInfo.Brace = Brace;
				TreeInfo.CutOpenings = CutOpenings;
				TreeInfo.HorAdditionalElements = HorAdditionalElements;
				TreeInfo.VerAdditionalElements = VerAdditionalElements;
				TreeInfo.VertHolesElements = VertHolesElements;
				TreeInfo.DetailsOnHorElements = DetailsOnHorElements;
				TreeInfo.DetailsOnStud = DetailsOnStud;
			}
		}

		/// <summary>
		/// Pushes this preset onto live tree tabs, matching by TAG and taking the first tab that
		/// has it. Each lookup has its own try, so one failure does not stop the rest, and a
		/// missing TAG gives null, which the node-level SetTo ignores. The "Bridging" and
		/// "Bridging2" tabs receive the same nodes as "Nogging" and "Nogging2", and the
		/// "VerHoleElements" tab receives VertHolesElements.
		/// </summary>
		internal void SetTo(Wpf.Extensions.ObservableCollections.ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
		{
			try
			{
				// If TreeTabs is null, FirstOrDefault throws and each block's catch swallows it,
				// so no tab is updated.
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging);
			}
			catch
			{
			}

			try
			{
				// Bridging tabs are fed from the nogging nodes, so whichever TAG the tab list
				// uses, it shows the same caption, icon and visibility.
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
			}
			catch
			{
			}

			try
			{
				// The tab TAG "VerHoleElements" differs from the property name VertHolesElements;
				// both spellings must stay as they are for the match to work.
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
			}
			catch
			{
			}

			try
			{
				SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies the caption and icon onto the tab. Visibility is copied only when OPEN_ALL_TREE
		/// is off, so with it on the tab keeps its current visibility. A null tab is skipped. A
		/// null nodeInfo throws before any assignment, the exception is swallowed, and the tab
		/// keeps its earlier values.
		/// </summary>
		private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
		{
			try
			{
				if (realNode is { })
				{
					realNode.Name = nodeInfo.DisplayName;
					realNode.ImageResourceName = nodeInfo.ResourceImage;
					if (!GLOBAL_SETTINGS.OPEN_ALL_TREE) realNode.IsVisible = nodeInfo.IsVisible;
				}
			}
			catch
			{
			}
		}
		#endregion
		/// <summary>
		/// Returns a preview key made of a prefix chosen from Ct (and from Ft under Wood) and a
		/// suffix chosen from the tab tag and stud type. For example, Ct Batting with tag
		/// "WindowFraming" and KingStud gives "BattenWindowFraming_King_Studs". Ct Wood on a wall
		/// host gives an empty prefix, so the same call gives "WindowFraming_King_Studs".
		/// </summary>
		public string GetPreviewImage(string tag, StudType studType)
		{
			string preview = "";
			// Prefix map: VerticalSiding gives "VerticalSiding", Siding and WoodLog give "Log",
			// Batting gives "Batten", and Wood gives "Floor" for non-wall hosts. Every other
			// combination keeps "".
			switch (Ct)
			{
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.VerticalSiding:
					preview = "VerticalSiding";
					break;

				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Siding:
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.WoodLog:
					preview = "Log";
					break;
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Batting:
					preview = "Batten";
					break;
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood:
					if (!this.Ft.Equals(FrameHostType.WallFrame)) preview = "Floor";
					break;
			}

			try
			{
				switch (tag)
				{
					// OpeningFraming shares the window keys. A stud type not listed falls back to
					// the window node's stored preview key, which is returned as stored, with no
					// prefix added here.
					case "OpeningFraming":
					case "WindowFraming":
						switch (studType)
						{
							case StudType.HeaderStud:
							case StudType.TopSupportHeaderStud:
								return preview + "WindowFraming_Header";
							case StudType.KingStud: return preview + "WindowFraming_King_Studs";
							case StudType.SillStud: return preview + "WindowFraming_Sill";
							case StudType.TrimmerStud: return preview + "WindowFraming_Trimmer_Studs";
							case StudType.TopTrimmerStud: return preview + "WindowFraming_Top_Trimmer_Studs";
							case StudType.BottomCripleStud: return preview + "WindowFraming_Bottom_Cripple_Studs";
							case StudType.TopCrippleStud: return preview + "WindowFraming_Top_Cripple_Studs";
							case StudType.BottomTrimmerStud: return preview + "WindowFraming_Bottom_Trimmer_Studs";

							default:
								break;
						}

						return WindowFraming.PreviewResourceImage;
					case "DoorFraming":
						switch (studType)
						{
							case StudType.HeaderStud:
							case StudType.TopSupportHeaderStud:
								return preview + "DoorFraming_Header";
							case StudType.KingStud: return preview + "DoorFraming_King_Studs";
							// Door sills use the window sill key.
							case StudType.SillStud: return preview + "WindowFraming_Sill";
							case StudType.TrimmerStud: return preview + "DoorFraming_Trimmer_Studs";
							case StudType.TopTrimmerStud: return preview + "DoorFraming_Top_Trimmer_Studs";
							case StudType.TopCrippleStud: return preview + "DoorFraming_Top_Cripple_Studs";
							default:
								break;
						}

						// Door stud types not listed, such as the bottom trimmer and bottom
						// cripple studs, fall back to the door node's stored preview key.
						return DoorFraming.PreviewResourceImage;
					default:
						// For every other tag the stud type decides: plates and vertical studs get
						// wall-framing keys, nogging studs append the tag itself, and anything
						// else gets "<prefix>OpeningFrame". For example, Ct Wood on a floor host
						// with tag "Nogging" and NoggingStud gives "FloorNogging".
						switch (studType)
						{
							case StudType.TopStud:
								return preview + "WallFraming_Top_Plate";
							case StudType.BottomStud:
								// The bottom-plate variant is chosen by tag; any tag other than
								// the two plate-cut tags gives the plain bottom-plate key.
								switch (tag)
								{
									case "Bottom_Plate_Cut": return preview + "WallFraming_Bottom_Plate_Cut";
									case "Bottom_Plate__Not_Cut": return preview + "WallFraming_Bottom_Plate__Not_Cut";
									default:
										return preview + "WallFraming_Bottom_Plate";
								}
							case StudType.NoggingStud: return preview + tag;
							case StudType.VerticalStud:
								return preview + "WallFraming_Vertical_Stud";
							case StudType.WallEndFEnd:
							default:
								break;
						}

						return preview + "OpeningFrame";
				}
			}
			catch
			{ }
			// Every switch branch returns, so this line runs only after an exception inside the
			// switch.
			return OpeningFraming.PreviewResourceImage;
		}

		/// <summary>
		/// Renames the rule-parameter providers of each tree tab from GetTabName and appends an
		/// index for nogging providers. Tabs with the five listed TAGs are left alone, and
		/// providers tagged "CustomDisplayName" are skipped entirely. Three more tags keep their
		/// names but still have their nested providers renamed. Exceptions are swallowed at every
		/// level: an error in one provider stops the remaining providers of that tab only, and
		/// nested renaming has its own try.
		/// </summary>
		public void SetTabNames(Wpf.Extensions.ObservableCollections.ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
		{
			try
			{
				if (treeTabs is { })
				{
					foreach (NameIRuleParameterProviderExtended treeTab in treeTabs)
					{
						try
						{
							// Tabs without a provider collection, and null tabs, are skipped
							// before any TAG check.
							if (treeTab?.RuleParamProvider is { })
							{
								if (treeTab.TAG != "DetailsOnHorElements" && treeTab.TAG != "VerHoleElements" && treeTab.TAG != "DetailsOnStud" && treeTab.TAG != "AdditionalDetails" && treeTab.TAG != "HorAdditionalElements")
								{
									foreach (Classes.DataClasses.DefaultConfig.IRuleParameterExtendedProvider provider in treeTab.RuleParamProvider)
									{
										if (provider.TAG != "CustomDisplayName")
										{
											// These providers keep their own names; the double-tab
											// check below still runs for them.
											if (provider.TAG != "CustomHeaderSill" && provider.TAG != "JoinedOpeningBottomTrimmer" && provider.TAG != "JoinedTrimmerCustomType")
											{
												// Falls back to the provider's GroupName when no
												// stud-type name is found.
												var tabName = GetTabName(Ct, provider.TAG, provider.GroupName, provider.StudsType, mt);
												switch (provider)
												{
													case NoggingInfoVM noggingInfoVM:
														// NoggingInfoVM captions get a Roman-numeral suffix
														// derived from the provider's index by
														// NoggingInfoVM.
														provider.DisplayName = tabName + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingInfoVM.Index);

														break;

													case Classes.DataClasses.DefaultConfig.ViewModel.Noggings.NoggingBlockVm vm:
														// Nogging block providers take their suffix from
														// their own GetIndexString.
														provider.DisplayName = tabName + vm.GetIndexString();

														break;

													default:
														provider.DisplayName = tabName; break;
												}
											}

											// Double-tab opening providers hold further providers
											// inside their rule parameters. Only parameters whose
											// value is a provider collection are walked, and only
											// one level deep.
											if (provider is Classes.DataClasses.DefaultConfig.ViewModel.Openings.DoubleTabOpeningRuleParameterProviderBase)
											{
												try
												{
													foreach (Forms.RP.RuleParameterExtended item in (provider as Classes.DataClasses.DefaultConfig.ViewModel.Openings.DoubleTabOpeningRuleParameterProviderBase).RuleParameters)
													{
														if (item.ValueObject is Wpf.Extensions.ObservableCollections.ObservableCollectionEx<Classes.DataClasses.DefaultConfig.IRuleParameterExtendedProvider> nestedProviders)
														{
															foreach (Classes.DataClasses.DefaultConfig.IRuleParameterExtendedProvider nestedProvider in nestedProviders)
															{
																// Null entries are skipped. The nested skip list
																// also excludes "CustomDisplayName", which the outer
																// loop checks separately.
																if (nestedProvider is null)
																	continue;
																if (nestedProvider.TAG != "CustomHeaderSill" && nestedProvider.TAG != "JoinedOpeningBottomTrimmer" && nestedProvider.TAG != "JoinedTrimmerCustomType" && nestedProvider.TAG != "CustomDisplayName")
																{
																	var tabName = GetTabName(Ct, nestedProvider.TAG, nestedProvider.GroupName, nestedProvider.StudsType, mt);
																	switch (nestedProvider)
																	{
																		case NoggingInfoVM noggingInfoVM:
																			nestedProvider.DisplayName = tabName + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingInfoVM.Index);
																			break;
																		case Classes.DataClasses.DefaultConfig.ViewModel.Noggings.NoggingBlockVm vm:
																			nestedProvider.DisplayName = tabName + vm.GetIndexString();
																			break;
																		default:
																			nestedProvider.DisplayName = tabName;
																			break;
																	}
																}
															}
														}
													}
												}

												catch { }
											}
										}

									}
								}
							}
						}

						catch { }
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Resolves a caption for the stud type through StudTypeUtilities. It returns defaultValue
		/// when the stud type is INVALID, when the lookup returns null, empty or whitespace, or
		/// when it throws. For example, st INVALID with defaultValue "Header" returns "Header"
		/// without any lookup.
		/// </summary>
		private string GetTabName(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
		{
			try
			{
				if (st != StudType.INVALID)
				{
					// The lookup also receives the configuration type, material and tab tag, so
					// the same stud type can yield different captions per configuration.
					string enumName = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
					if (!string.IsNullOrWhiteSpace(enumName))
					{
						return enumName;
					}
				}
			}
			catch { }
			return defaultValue;
		}
	}
}
