namespace ValraDor.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>
    /// A host type (wall, floor or roof type) as a configuration saves it.
    /// </summary>
    public class HostObjAttributesInfoBase
    {
        public string Name { get; set; }

        public string UniqueId { get; set; }

        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes hostType)
        {
            Name = hostType.Name;
            UniqueId = hostType.UniqueId;
        }
    }
}
