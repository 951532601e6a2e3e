/*
 * Sets up the point end faces tab: the constructor hands the add and remove callbacks and their
 * can-add and can-remove checks to MouseMoveChangeImageTabBase, then sets the tab's tag and its
 * inner image.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// P/Invoke to the GDI DeleteObject function, which frees a GDI object handle such as a
        /// bitmap and returns false if it fails.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointEndFacesTab(WeakAction<ValraDor.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<ValraDor.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointEndFacesTab";
            // The pack URI points into this assembly's resources, and the file name comes from
            // LocalizedFileNameProvider instead of being fixed.
            TabInnerImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\"
                + LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }
    }
}
