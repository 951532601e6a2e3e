using System.Windows;

namespace ValraDor.Common.UI.ViewInitialization
{
    /// <summary>Prepares a dialog window before it is shown (owner, position and the like).</summary>
    public interface IViewInitializer
    {
        void InitializeView(Window view);
    }
}
