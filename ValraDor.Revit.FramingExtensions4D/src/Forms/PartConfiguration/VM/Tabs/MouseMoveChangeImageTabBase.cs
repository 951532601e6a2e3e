/*
 * Base for configuration-window tabs that show a 2D picture and a 3D picture and swap them as the
 * pointer moves over captioned groups. Subclasses set BaseImagePath and BaseImageName, then call
 * SetDefaultImages. The mouse-enter command switches to variants named by the hovered group
 * caption, and the mouse-leave command restores the defaults. Every path is rebuilt through
 * GetBaseImagePath, which redirects the image folder according to the global frame host type and
 * steel-tool state read at that moment.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Wpf.Extensions.Base;
using System;
using System.Windows.Input;
using System.Xml.Serialization;
using GLOBAL_STATE = ValraDor.Revit.FramingExtensions4D.GLOBAL_STATE;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderBase
    {
        /// <summary>
        /// A pack URI folder; file names are appended to it directly, so it must end with a
        /// separator or the name will merge into the last folder name.
        /// </summary>
        public string BaseImagePath = "";
        public string BaseImageName = "";

        /// <summary>
        /// Sets the 3D picture (TabOutterImage) first, then the 2D one (TabInnerImage), both
        /// without a variant suffix.
        /// </summary>
        public void SetDefaultImages()
        {
            SetSecondaryImage("");
            SetPrimaryImage("");
        }
        /// <summary>
        /// Example: with base name LConnectionTree_Tab1 and parameter X the path ends in
        /// LConnectionTree_Tab1_3D_X.png; a blank parameter gives LConnectionTree_Tab1_3D.png.
        /// </summary>
        private void SetSecondaryImage(string parameter)
        {
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D_" + parameter + ".png";
            }
            else
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D.png";
            }
        }
        /// <summary>
        /// Swaps the leading image folder of BaseImagePath for a host- and tool-specific one.
        /// Non-vertical frame hosts get the floor metal or floor wood folder. Vertical frames get
        /// the M folder with the steel tool and keep the path otherwise. Paths containing
        /// NonSheathingParts follow the same choice under that subfolder.
        /// </summary>
        private string GetBaseImagePath()
        {
            // Replace changes only a path that contains this prefix; any other path comes back
            // unchanged.
            string nonSteelBaseNameForReplacement = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images";

            if (BaseImagePath.Contains("NonSheathingParts"))
            {
                nonSteelBaseNameForReplacement = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images";

                if (GLOBAL_STATE.FRAME_HOST_TYPE != GLOBAL_STATE.FrameHostTypes.VERTICAL_FRAME)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal");
                    }
                    else
                    {
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood");
                    }
                }
                else
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM");
                    }
                }
            }
            else
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != GLOBAL_STATE.FrameHostTypes.VERTICAL_FRAME)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal");
                    }
                    else
                    {
                        // Example: ...Resources\Images\Tabs\L\ becomes
                        // ...Resources\ImagesFloorWood\Tabs\L\ for a wood tool on a non-vertical
                        // host.
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood");
                    }
                }
                else
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(nonSteelBaseNameForReplacement,
                            "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM");
                    }
                }
            }

            // Reached for vertical frames without the steel tool, where the folder is used as
            // given.
            return BaseImagePath;
        }

        /// <summary>
        /// Uses the same naming as SetSecondaryImage but with the _2D suffix, and writes to
        /// TabInnerImage.
        /// </summary>
        private void SetPrimaryImage(string parameter)
        {
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D_" + parameter + ".png";
            }
            else
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D.png";
            }
        }

        /// <summary>
        /// Excluded from XML serialization. The command is created on first read and reused after
        /// that; a value that is set replaces it.
        /// </summary>
        [XmlIgnore]
        public ICommand MouseEnterCommand
        {
            get
            {
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new RelayCommandWithRS(param => MouseEnter(param));
                }

                return _mouseEnterCommand;
            }
            set
            {
                _mouseEnterCommand = value;
            }
        }
        private ICommand _mouseEnterCommand;
        [XmlIgnore]
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    _mouseLeaveCommand = new RelayCommandWithRS(param => MouseLeave(param));
                }

                return _mouseLeaveCommand;
            }
            set
            {
                _mouseLeaveCommand = value;
            }
        }
        private ICommand _mouseLeaveCommand;
        private void MouseEnter(object param)
        {
            // Any exception raised while switching is caught and ignored, so the images keep
            // whatever was last assigned.
            try
            {
                if (param != null)
                {
                    // Only a UiGroupCaption parameter changes the images. For each picture, a
                    // blank caption image name restores the default instead of keeping the
                    // previous variant.
                    var groupCaption = param as UiGroupCaption;
                    if (groupCaption != null)
                    {
                        if (!string.IsNullOrWhiteSpace(groupCaption.DisplayImage))
                        {
                            SetPrimaryImage(groupCaption.DisplayImage);
                        }
                        else
                        {
                            SetPrimaryImage("");
                        }

                        if (!string.IsNullOrWhiteSpace(groupCaption.DisplayImageSecondary))
                        {
                            SetSecondaryImage(groupCaption.DisplayImageSecondary);
                        }
                        else
                        {
                            SetSecondaryImage("");
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Restores both default pictures whatever the parameter is.
        /// </summary>
        private void MouseLeave(object param)
        {
            SetDefaultImages();
        }
    }
}
