using System;
using ValraDor.Wpf.Extensions.Base;

namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

/// <summary>
/// Base of the dialog view models: CloseView asks the dialog showing it to close with the result.
/// </summary>
public class ViewModelBaseForDetails : ViewModelBase
{
    public event Action<bool> Close;

    public void CloseView(bool result) => Close?.Invoke(result);
}
