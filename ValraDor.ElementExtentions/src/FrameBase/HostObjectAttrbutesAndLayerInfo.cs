namespace FrameBase.Base.InitialData.Layering;

/// <summary>A host type together with its layer configuration.</summary>
public class HostObjectAttrbutesAndLayerInfo
{
}
