/*
 * Holds shared string constants for configuration file names, parameter names and rule parameter
 * keys, plus two compile-time flags and two static flags. It also holds an ordered list of rule
 * names. Except for the list and the two static flags, every member is a const and is fixed at
 * compile time.
 */
using System.Collections.Generic;

namespace ValraDor.Revit.Extentions.VB
{
	public class GlobalConstantsIE
	{
		internal const string RulesConfigurationChangesVersion = "1.1";
		internal const string RulesConfigurationFileName = "_RulesConfiguration.xml";
		internal const string RulesConfigurationChangesFileName = "_RulesConfigurationChanges.xml";

		internal const string ElementGroupingRoomNumber = "RoomNumber";

		internal const string RoomPowerParameterName = "Design Heating Load";

		internal const string ElementTypePowerParameterName = "Power";

		internal const string HostID = "HostID";

		internal const string BeamDetailType = "Beam Detail Type";
		internal const string H3 = "H3";

		internal const string ColumnDetailType = "Column Detail Type";

		internal const string DistanceTo_ParameterName = "Distance To";
		internal const string ConnectionRotation_ParameterName = "Connection Rotation";

		#region RuleParameters
		/// <summary>
		/// This is the only public rule parameter name here; the rest are internal.
		/// </summary>
		public const string ConnectionType_RuleParameterName = "ConnectionType";
		internal const string ConnectionType_V_RuleParameterName = "V";
		internal const string ConnectionType_H_RuleParameterName = "H";
		internal const string ConnectionDirection_RuleParameterName = "ConnectionDirection";
		internal const string Connect2Category_RuleParameterName = "Connect2Category";
		internal const string IntersectionCategory_RuleParameterName = "IntersectionCategory";
		internal const string IntersectionFamilyType_RuleParameterName = "IntersectionFamilyType";
		internal const string IntersectionMaxDistance_RuleParameterName = "IntersectionMaxDistance";
		#endregion RuleParameters

		#region UpdaterLogic

		internal const bool AllowVerticalElementsInHorizontalFaceInsert = true; // Pipe can be inserted into Vertical pipe which is connected to horizontal pipe

		internal const bool AllowVerticalElementsInSplit = true;

		#endregion UpdaterLogic

		internal const string Rule_FieldName = "Rule";

		/// <summary>
		/// Unlike the const members, these are static fields that can be changed at runtime, and
		/// every reader sees the same current value.
		/// </summary>
		internal static bool ShowAdditionalParameters = true;
		internal static bool IsSmartHangers = false;

		/// <summary>
		/// The list is mutable and its order is the order kept. Several entries repeat the values
		/// of the rule parameter constants as literals, so renaming one of those constants leaves
		/// this list unchanged.
		/// </summary>
		internal static List<string> SmartHangersRulesOrder = new()
		{
			"LayoutRule",
			"LayoutRuleValue",

			"Justification",

			"SEExtension",
			"SEExtensionOption",

			"Offset",

			"ConnectionType",
			"ConnectionDirection",
			"Connect2Category",
			"IntersectionCategory",

			"IntersectionFamilyType"
		};
	}
}
