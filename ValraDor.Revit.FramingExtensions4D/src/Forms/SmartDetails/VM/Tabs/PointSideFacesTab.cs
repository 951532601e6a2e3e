/*
 * Sets up the point side faces tab the same way: the weak add and remove delegates and their
 * guards go to the base class, then the tag and the image path are set.
 */
using System.Runtime.InteropServices;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Windows;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Declares the GDI DeleteObject call, which frees a native GDI handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointSideFacesTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointSideFacesTab";
            // The folder is fixed, but the file name is resolved through
            // LocalizedFileNameProvider.
            TabInnerImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }
    }
}
