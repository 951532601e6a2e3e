using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using ValraDor.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using Autodesk.Revit.DB;
using System.Xml.Serialization;
using System.Windows.Media;
using System.Runtime.InteropServices;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    /// <summary>
    /// Помимо наследуемых полей содержит ImageSource с иконкой
    /// требуется для отображения в GridView для Host ObjAttributes
    /// </summary>
    public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
    {
        [XmlIgnore]
        public BitmapSource PreviewImage { get; set; }
        public HostObjAttributesInfoExtended()
        {
        }

        [XmlIgnore]
        public HostObjAttributes FrameHostType { get; set; }

        /// <summary>
        /// Curtain-wall settings are shown only for wall types of Curtain kind; every other host
        /// type hides them.
        /// </summary>
        [XmlIgnore]
        public Visibility IsCurtainWallSettingsVisible
        {
            get
            {
                if (!(FrameHostType is WallType))
                    return Visibility.Collapsed;

                var wallType = (WallType)FrameHostType;
                if (wallType.Kind == WallKind.Curtain)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Which layer the curtain wall centerline falls in; only meaningful for curtain wall
        /// types.
        /// </summary>
        public bool CurtainWallCenterlineIsInCoreLayer { get; set; } = false;

        public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer)
            : base(frameHostType)
        {
            CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;

            // A 256×256 preview is requested from Revit and then scaled to a 32×32 icon for the
            // grid. Types without a preview return null and keep PreviewImage null. The GDI handle
            // and the bitmap are released once the image source holds its copy.
            Bitmap bitmap = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
            FrameHostType = frameHostType;
            if (bitmap != null)
            {
                System.IntPtr hBitmap = bitmap.GetHbitmap();
                PreviewImage = Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap, System.IntPtr.Zero, Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(32, 32));
                DeleteObject(hBitmap);
                bitmap.Dispose();
            }
        }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(System.IntPtr hObject);
    }
}
