/*
 * Tab provider configured entirely by constructor arguments (tag, caption, image folder and image
 * base name); the default images load once all four are set.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class GenericMouseMoveChangeImageTabProviderBase : MouseMoveChangeImageTabBase
    {
        public GenericMouseMoveChangeImageTabProviderBase(string key, string displayName, string imagesBasePath, string imagesBaseName)
        {
            TAG = key;
            DisplayName = displayName;
            BaseImagePath = imagesBasePath;
            BaseImageName = imagesBaseName;

            SetDefaultImages();
        }
    }
}
