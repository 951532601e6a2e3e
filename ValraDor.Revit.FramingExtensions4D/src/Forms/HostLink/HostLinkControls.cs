using System;
using System.Windows.Controls;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using ValraDor.Revit.FramingExtensions4D.Frame.Layers;
using Localization = Ac.Mui.Localization;

namespace ValraDor.Revit.FramingExtensions4D.Forms.HostLink
{
    /// <summary>Where in the host link panel a layer was picked.</summary>
    public enum LayerSelectionSource
    {
        Row,
        SheathingPaneling,
        Frame
    }

    public class LayerSelectedEventArgs : EventArgs
    {
        public LayerSelectionSource SelectionSource { get; set; }

        public FrameLayerType LayerType { get; set; }

        public string SheathingPanelingConfigName { get; set; }
    }

    /// <summary>Shows and hides the host link panel; IsExpanded tells which.</summary>
    public class HostLinkButton : Expander
    {
        public HostLinkButton()
        {
            Header = Localization.GetString("globalCaptionHostLink", "Host link");
            VerticalAlignment = System.Windows.VerticalAlignment.Center;
        }
    }

    /// <summary>One row per linked host type layer; picking a row tells its layer and configuration.</summary>
    public class FamilyTypeLayersSettings : DataGrid
    {
        public FamilyTypeLayersSettings(FrameHostTypesMegaConfig config)
        {
            ItemsSource = config.LayerLinks;
            IsReadOnly = true;
            SelectionMode = DataGridSelectionMode.Single;
            MaxHeight = 200;
            SelectionChanged += (sender, args) =>
            {
                if (SelectedItem is HostTypeLayerLink link)
                {
                    LayerSelected?.Invoke(this, new LayerSelectedEventArgs
                    {
                        SelectionSource = LayerSelectionSource.Row,
                        LayerType = link.LayerType,
                        SheathingPanelingConfigName = link.ConfigurationName
                    });
                }
            };
        }

        public event EventHandler<LayerSelectedEventArgs> LayerSelected;
    }

    /// <summary>The host link panel: the document's host type layers and the configurations they are linked to.</summary>
    public class HostLinkSettings : UserControl
    {
        public HostLinkSettings(FrameHostTypesMegaConfig config)
        {
            FamilyTypeLayersSettings = new FamilyTypeLayersSettings(config);
            Content = FamilyTypeLayersSettings;
        }

        public FamilyTypeLayersSettings FamilyTypeLayersSettings { get; }
    }
}
