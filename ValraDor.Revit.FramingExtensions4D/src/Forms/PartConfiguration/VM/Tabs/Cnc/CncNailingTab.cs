/*
 * Nine tab providers for the CNC part of the configuration tree, each a
 * MouseMoveChangeImageTabBase set up entirely in its constructor. Every constructor assigns TAG
 * and a localized DisplayName, points BaseImagePath at the CNC image folder in this assembly's
 * resources, and picks a BaseImageName. Only then does it call SetDefaultImages, so that call sees
 * the values set here. Only CncNailingTab, InteriorSheatingNailingTab and
 * ExteriorSheatingNailingTab also set GroupBoxDisplayName.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

/// <summary>
/// Caption and group box title come from the same key through the one-argument GetString, so both
/// show the same text.
/// </summary>
public class CncNailingTab : MouseMoveChangeImageTabBase
{
    public CncNailingTab()
    {
        TAG = "CncNailingTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
        GroupBoxDisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
        
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "CNC_Nailing_Tab1";

        SetDefaultImages();
    }
}

/// <summary>
/// Unlike CncNailingTab, this tab takes its localization keys and default texts from the caller, so
/// the same tag and image can appear under different captions. It has no parameterless constructor.
/// </summary>
public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase
{
    public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
    {
        TAG = "InteriorSheatingNailingTab";
        // Each key is passed to GetString together with the default text the caller supplied.
        DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
        GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "CNC_Nailing_Tab1";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// Built the same way as InteriorSheatingNailingTab but with its own TAG; the caller again supplies
/// both keys and default texts.
/// </summary>
public class ExteriorSheatingNailingTab : MouseMoveChangeImageTabBase
{
    public ExteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
    {
        TAG = "ExteriorSheatingNailingTab";
        DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
        GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "CNC_Nailing_Tab1";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// Element identification tab showing the CNC_Mark_Tab image; its RefreshTabImages takes a
/// SheathingConfigurationVM.
/// </summary>
public class ElementIdNameConfigTab : MouseMoveChangeImageTabBase
{
    public ElementIdNameConfigTab()
    {
        TAG = "ElementIdNameConfigTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "CNC_Mark_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings)
    {
    }
}

/// <summary>
/// The constructor sets the same caption and image as ElementIdNameConfigTab; this class differs in
/// that RefreshTabImages takes an AdvancedConfigVM.
/// </summary>
public class ElementNamingConfigTab : MouseMoveChangeImageTabBase
{
    public ElementNamingConfigTab()
    {
        TAG = "ElementIdNameConfigTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "CNC_Mark_Tab";

        SetDefaultImages();
    }
    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// Membrane nailing tab, captioned through GetString with a key and default text and shown with the
/// MembraneNailing_Tab image.
/// </summary>
public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
{
    public MembraneNailingConfigTab()
    {
        TAG = "MembraneNailingConfigTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "MembraneNailing_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// Although its name ends in Provider, it is set up like the other tabs here; its TAG is
/// NailersMarkingConfigTab, not the class name.
/// </summary>
public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
{
    public NailersMarkingConfigTabProvider()
    {
        TAG = "NailersMarkingConfigTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "NailersMarking_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// BaseImagePath is assigned before DisplayName here. The order of these assignments does not
/// matter, as long as all of them come before SetDefaultImages.
/// </summary>
public class PadsNailingConfigTab : MouseMoveChangeImageTabBase
{
    public PadsNailingConfigTab()
    {
        TAG = "PadsNailingConfigTab";
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionPadsConfigTab", "Pads");
        BaseImageName = "PadsNailing_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}

/// <summary>
/// Rotated plates nailing tab, built in the same order as PadsNailingConfigTab with its own tag,
/// caption key and image name.
/// </summary>
public class RotatedPlatesNailingConfigTab : MouseMoveChangeImageTabBase
{
    public RotatedPlatesNailingConfigTab()
    {
        TAG = "RotatedPlatesNailingConfigTab";
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionRotatedPlatesConfigTab", "Rotated Plates");
        BaseImageName = "RotatedPlatesNailing_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}
