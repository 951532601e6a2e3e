/*
 * Holds the view models of part and sheathing configurations. The base class gives each one the
 * GUID and name its repository keys on. It also keeps display state marked XmlIgnore,
 * HideUnusedTabs and a PartLayerVisibility, combined into the single visibility that
 * VisibilityChanged reports. PartLayerVisibility turns a part layer's metadata into show or hide
 * flags for the tree. Settings sections pair LayerSettings with caption codes. Captions are not
 * serialized, so after a load or an XML copy they stay empty until InitDisplayAttributes runs.
 */
using System;
using System.Xml.Serialization;
using ValraDor.Repository.Configuration;
using ValraDor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using ValraDor.Wpf.Extensions.Base;
using Localization = Ac.Mui.Localization;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A configuration of parts or of sheathing, kept in a repository as XML. While HideUnusedTabs
    /// is on, the tree shows only what Visibility lets through; each change of either is told by
    /// VisibilityChanged.
    /// </summary>
    public abstract class PartOrSheathingConfigurationVmBase : ViewModelBase, IXmlConfiguration
    {
        /// <summary>
        /// On by default, but it has no effect until Visibility is set.
        /// </summary>
        private bool _hideUnusedTabs = true;
        private PartLayerVisibility _visibility;

        public string GUID { get; set; }

        public string ConfigurationName { get; set; }

        [XmlIgnore]
        public bool HideUnusedTabs
        {
            get => _hideUnusedTabs;
            set
            {
                // The event fires only when SetProperty reports a real change.
                if (SetProperty(ref _hideUnusedTabs, value))
                    RaiseVisibilityChanged();
            }
        }

        /// <summary>What the part layer being modified uses; null in the full editor.</summary>
        [XmlIgnore]
        public PartLayerVisibility Visibility
        {
            get => _visibility;
            set
            {
                // There is no equality check: assigning even the same instance raises
                // VisibilityChanged again.
                _visibility = value;
                RaiseVisibilityChanged();
            }
        }

        public event EventHandler<VisibilityChangedEventArgs> VisibilityChanged;

        /// <summary>Shows only the opening settings of the part layer's side.</summary>
        public void UpdateForOpeningModification(ModifyOpeningPartLayerMetadata metadata)
        {
            // The field is set directly so that only the Visibility setter below raises the event,
            // once, with hiding already on.
            _hideUnusedTabs = true;
            Visibility = new PartLayerVisibility(metadata);
        }

        /// <summary>
        /// Listeners get the part layer's visibility only while hiding is on and a part layer is
        /// set; otherwise they get a default instance with every flag true. For example, with
        /// HideUnusedTabs off, the whole tree shows even though a layer is set.
        /// </summary>
        private void RaiseVisibilityChanged() =>
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(HideUnusedTabs && Visibility != null ? Visibility : new PartLayerVisibility()));
    }

    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(PartLayerVisibility visibilitySettings)
        {
            VisibilitySettings = visibilitySettings;
        }

        public PartLayerVisibility VisibilitySettings { get; }
    }

    /// <summary>
    /// Which nodes and tabs of the tree a part layer uses. Without a part layer all are shown; for
    /// an opening modification only the openings are; the layer's side picks the inner or outer
    /// sheathing.
    /// </summary>
    public class PartLayerVisibility
    {
        public PartLayerVisibility()
        {
        }

        public PartLayerVisibility(PartLayerMetadata metadata)
        {
            // Only a full part layer shows the general tabs; an opening modification hides them
            // and every connection.
            bool all = metadata is not ModifyOpeningPartLayerMetadata;
            IsSheathingDimensionsVisible = IsSheathingLayoutVisible = IsDivisionProfileVisible = IsMarkSettingsVisible = all;
            // An opening modification always shows openings; a full layer shows them only when it
            // has some.
            IsOpeningVisible = !all || metadata.HasOpenings;
            // The side is read for both kinds of metadata: an Interior layer shows only inner
            // sheathing, and any other type only outer.
            IsInnerSheathingVisible = metadata.LayerType == Classes.CNC.ExportConfig.LayerType.Interior;
            IsOuterSheathingVisible = !IsInnerSheathingVisible;
            IsLConnectionOuterCornerVisible = all && metadata.HasLOuterCorner;
            IsLConnectionInnerCornerVisible = all && metadata.HasLInnerCorner;
            // Each group tab is visible when any of its corner or end entries is.
            IsLConnectionVisible = IsLConnectionOuterCornerVisible || IsLConnectionInnerCornerVisible;
            IsVConnectionOuterCornerVisible = all && metadata.HasVOuterCorner;
            IsVConnectionInnerCornerVisible = all && metadata.HasVInnerCorner;
            IsVConnectionVisible = IsVConnectionOuterCornerVisible || IsVConnectionInnerCornerVisible;
            IsStartEndConnectionVisible = all && metadata.HasStartEndConnection;
            IsFreeStartConnectionVisible = all && metadata.HasFreeStart;
            IsFreeEndConnectionVisible = all && metadata.HasFreeEnd;
            IsEndConnectionVisible = IsStartEndConnectionVisible || IsFreeStartConnectionVisible || IsFreeEndConnectionVisible;
            // Example: a full Exterior layer with only HasLOuterCorner and HasFreeEnd set shows
            // the general tabs, outer sheathing, the L tab with its outer corner only and the end
            // tab with its free end only. It shows no openings, V or T tabs.
            IsTConnectionVisible = all && metadata.HasTConnection;
        }

        /// <summary>
        /// These initializers serve the parameterless constructor, where every node and tab is
        /// shown; the metadata constructor overwrites each one.
        /// </summary>
        public bool IsSheathingDimensionsVisible { get; } = true;
        public bool IsSheathingLayoutVisible { get; } = true;
        public bool IsInnerSheathingVisible { get; } = true;
        public bool IsOuterSheathingVisible { get; } = true;
        public bool IsDivisionProfileVisible { get; } = true;
        public bool IsMarkSettingsVisible { get; } = true;
        public bool IsOpeningVisible { get; } = true;
        public bool IsLConnectionVisible { get; } = true;
        public bool IsLConnectionOuterCornerVisible { get; } = true;
        public bool IsLConnectionInnerCornerVisible { get; } = true;
        public bool IsVConnectionVisible { get; } = true;
        public bool IsVConnectionOuterCornerVisible { get; } = true;
        public bool IsVConnectionInnerCornerVisible { get; } = true;
        public bool IsEndConnectionVisible { get; } = true;
        public bool IsStartEndConnectionVisible { get; } = true;
        public bool IsFreeStartConnectionVisible { get; } = true;
        public bool IsFreeEndConnectionVisible { get; } = true;
        public bool IsTConnectionVisible { get; } = true;
    }

    /// <summary>
    /// The settings of a part, or of one sheathing layer, in one place of a configuration;
    /// Caption heads them in the tab templates.
    /// </summary>
    public class LayerSettings : ViewModelBase
    {
        private string _caption;

        /// <summary>
        /// Caption is not written to XML; it is display text only and is set again after loading.
        /// </summary>
        [XmlIgnore]
        public string Caption { get => _caption; set => SetProperty(ref _caption, value); }
    }

    /// <summary>A section of a configuration made of several layer settings, each with its caption code.</summary>
    public abstract class SettingsSection
    {
        /// <summary>
        /// Pairs each layer setting with its caption code; the properties are read at each call, so
        /// settings replaced through their setters are captioned too.
        /// </summary>
        protected abstract (LayerSettings Layer, string CaptionCode)[] Layers();

        /// <summary>Sets the captions of the section's layer settings.</summary>
        /// <param name="isLConnection">Which connection the section belongs to; the captions are the same for every connection.</param>
        public void InitDisplayAttributes(bool isLConnection = false)
        {
            // Captions are looked up anew on each call, overwriting earlier ones.
            foreach (var (layer, code) in Layers())
                layer.Caption = Localization.GetString(code);
        }
    }

    /// <summary>
    /// The sheathing configuration uses this inner and outer pair for dimensions, layout, mark and
    /// opening offsets, which therefore get identical captions.
    /// </summary>
    public class SheathingLayersSettings : SettingsSection
    {
        public LayerSettings InnerSheathing { get; set; } = new LayerSettings();
        public LayerSettings OuterSheathing { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[]
        {
            (InnerSheathing, "globalCaptionInnerSheating"), (OuterSheathing, "globalCaptionOuterSheating")
        };
    }

    /// <summary>
    /// The sheathing configuration uses this for both L and V connections, so their four corner
    /// captions are the same.
    /// </summary>
    public class SheathingCornerSettings : SettingsSection
    {
        public LayerSettings OuterCornerInnerSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings OuterCornerOuterSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings InnerCornerOuterSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings InnerCornerInnerSheatingSettings { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[]
        {
            (OuterCornerInnerSheatingSettings, "globalCaptionOuterInnerSheating"), (OuterCornerOuterSheatingSettings, "globalCaptionOuterOutterSheating"),
            (InnerCornerOuterSheatingSettings, "globalCaptionInnerOuterSheating"), (InnerCornerInnerSheatingSettings, "globalCaptionInnerInnerSheating")
        };
    }

    /// <summary>
    /// A T connection has one layer setting, captioned for inner sheathing.
    /// </summary>
    public class SheathingTConnectionSettings : SettingsSection
    {
        public LayerSettings Settings { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[] { (Settings, "globalCaptionTConnectionInnerSheating") };
    }

    /// <summary>
    /// Covers inner and outer sheathing at start or end connections, plus two free-end sheathing
    /// settings.
    /// </summary>
    public class SheathingFreeEndSettings : SettingsSection
    {
        public LayerSettings StartEndConnectionInnerSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings StartEndConnectionOuterSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings FreeEndConnectionSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings FreeEndEndConnectionSheatingSettings { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[]
        {
            (StartEndConnectionInnerSheatingSettings, "globalCaptionStartEndConnectionInnerSheathing"), (StartEndConnectionOuterSheatingSettings, "globalCaptionStartEndConnectionOuterSheathing"),
            (FreeEndConnectionSheatingSettings, "globalCaptionFreeEndConnectionSheathing"), (FreeEndEndConnectionSheatingSettings, "globalCaptionFreeEndEndConnectionSheathing")
        };
    }

    /// <summary>
    /// Part layers have no inner and outer split, so each corner has one setting;
    /// PartConfigurationVM uses this for L and V connections alike.
    /// </summary>
    public class PartCornerSettings : SettingsSection
    {
        public LayerSettings OuterCorner { get; set; } = new LayerSettings();
        public LayerSettings InnerCorner { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[] { (OuterCorner, "globalCaptionOuterCorner"), (InnerCorner, "globalCaptionInnerInnerCorner") };
    }

    /// <summary>
    /// Part counterpart of SheathingFreeEndSettings, with one setting in place of the inner and
    /// outer pair.
    /// </summary>
    public class PartFreeEndSettings : SettingsSection
    {
        public LayerSettings StartEndConnectionSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings FreeEndConnectionSheatingSettings { get; set; } = new LayerSettings();
        public LayerSettings FreeEndEndConnectionSheatingSettings { get; set; } = new LayerSettings();

        protected override (LayerSettings, string)[] Layers() => new[]
        {
            (StartEndConnectionSheatingSettings, "globalCaptionStartEndConnection"), (FreeEndConnectionSheatingSettings, "globalCaptionFreeEndStart"),
            (FreeEndEndConnectionSheatingSettings, "globalCaptionFreeEndEnd")
        };
    }

    /// <summary>The special layout of the parts.</summary>
    public class PartSplitSettings
    {
        public SplitExtentions.SplitSettings SplitS { get; set; }
    }

    /// <summary>Sheathing configuration: the settings of the inner and of the outer sheathing layer.</summary>
    public class SheathingConfigurationVM : PartOrSheathingConfigurationVmBase, IXmlConfigurationWithPersistance<SheathingConfigurationVM>
    {
        /// <summary>
        /// Computes exactly the base flags; it only names the visibility under the configuration
        /// type.
        /// </summary>
        public class VisibilitySettings : PartLayerVisibility
        {
            public VisibilitySettings(PartLayerMetadata metadata) : base(metadata)
            {
            }
        }

        /// <summary>
        /// Each section carries its own InitDisplayAttributes; this class adds no caption setup of
        /// its own.
        /// </summary>
        public SheathingLayersSettings SheatingDimensionSettings { get; set; } = new SheathingLayersSettings();
        public SheathingLayersSettings SheatingLayoutSettings { get; set; } = new SheathingLayersSettings();
        public SheathingLayersSettings SheatingMarkSettings { get; set; } = new SheathingLayersSettings();
        public SheathingLayersSettings AdditionalOpeningOffsets { get; set; } = new SheathingLayersSettings();
        public SheathingCornerSettings LConnectionSettings { get; set; } = new SheathingCornerSettings();
        public SheathingCornerSettings VConnectionSettings { get; set; } = new SheathingCornerSettings();
        public SheathingTConnectionSettings TConnectionSettings { get; set; } = new SheathingTConnectionSettings();
        public SheathingFreeEndSettings FreeEndConnectionSettings { get; set; } = new SheathingFreeEndSettings();
        public LayerSettings CncNailingSettings { get; set; } = new LayerSettings();
    }

    /// <summary>Part (paneling) configuration: the settings of a single layer of parts.</summary>
    public class PartConfigurationVM : PartOrSheathingConfigurationVmBase, IXmlConfigurationWithPersistance<PartConfigurationVM>
    {
        public class VisibilitySettings : PartLayerVisibility
        {
            public VisibilitySettings(PartLayerMetadata metadata) : base(metadata)
            {
            }
        }

        /// <summary>
        /// Unlike the sheathing configuration, dimensions, layout and mark each hold one
        /// LayerSettings.
        /// </summary>
        public LayerSettings SheatingDimensionSettings { get; set; } = new LayerSettings();
        public LayerSettings SheatingLayoutSettings { get; set; } = new LayerSettings();
        public PartSplitSettings SplitSettings { get; set; } = new PartSplitSettings();
        public LayerSettings SheatingMarkSettings { get; set; } = new LayerSettings();
        public OpeningsSettings OpeningsSettings { get; set; } = new OpeningsSettings();
        public PartCornerSettings LConnectionSettings { get; set; } = new PartCornerSettings();
        public PartCornerSettings VConnectionSettings { get; set; } = new PartCornerSettings();
        public PartFreeEndSettings FreeEndConnectionSettings { get; set; } = new PartFreeEndSettings();
        public LayerSettings TConnectionSettings { get; set; } = new LayerSettings();
        public LayerSettings CncNailingSettings { get; set; } = new LayerSettings();

        /// <summary>
        /// Run this after loading or cloning, since captions are not serialized. SplitSettings and
        /// OpeningsSettings get no caption here, and the L and V sections receive the same corner
        /// captions.
        /// </summary>
        public void InitDisplayAttributes()
        {
            SheatingDimensionSettings.Caption = Localization.GetString("globalCaptionPartDimensions");
            SheatingLayoutSettings.Caption = Localization.GetString("globalCaptionPartLayout");
            SheatingMarkSettings.Caption = Localization.GetString("globalCaptionSheathingMark");
            TConnectionSettings.Caption = Localization.GetString("globalCaptionTConnection");
            CncNailingSettings.Caption = Localization.GetString("globalCaptionPartCncNailing");
            LConnectionSettings.InitDisplayAttributes();
            VConnectionSettings.InitDisplayAttributes();
            FreeEndConnectionSettings.InitDisplayAttributes();
        }
    }
}
