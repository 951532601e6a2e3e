namespace HelpWindow.ToolTipModlessWindow
{
    /// <summary>One item of help content shown in the modeless tooltip window.</summary>
    public class HelpItem
    {
    }
}
