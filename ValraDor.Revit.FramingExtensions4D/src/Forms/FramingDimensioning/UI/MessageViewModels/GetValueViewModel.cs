/*
 * Backs a dialog that asks for a text value and offers an OK command that closes the view with a
 * true result. OK is enabled only when the value differs from the starting value, is not one of
 * the reserved values, and passes the file-name check. Each change to Value raises
 * PropertyChanged, and the handler wired in the constructor turns that into a re-query of OK.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;

using ValraDor.Revit.Extentions.Utilities;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using ValraDor.Wpf.Extensions.Base;
using System.Linq;

public class GetValueViewModel : ViewModelBaseForDetails
{
    public GetValueViewModel() : this("")
    { }

    /// <summary>
    /// This may be called after construction, but the new list only affects OK at the next
    /// re-evaluation, such as the next change to Value.
    /// </summary>
    public void SetReservedValues(string[] reservedValues)
    {
        this._reservedValues = reservedValues;
    }

    public GetValueViewModel(string initialValue)
    {
        _initialValue = initialValue;
        Value = _initialValue;

        InitializeCommands();
        InitializeHandlers();
    }

    public string Value
    {
        get => _value;
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }
    public RelayCommand OkCommand { get; private set; }

    #region Methods

    private void ExecuteOkCommand(object parameter)
    {
        CloseView(true);
    }

    private bool CanExecuteOkCommand(object parameter)
    {
        if (_reservedValues != null && _reservedValues.Contains(_value))
        {
            return false;
        }

        return _initialValue != Value
        && FileNameUtils.IsFileNameValid(_value, false);
    }

    #endregion
    #region Fields

    private readonly string _initialValue;
    private string _value;
    private string[] _reservedValues;

    #endregion
    #region Initialization

    private void InitializeCommands()
    {
        OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
    }

    private void InitializeHandlers()
    {
        PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(Value))
            {
                OkCommand.OnCanExecuteChanged();
            }
        };
    }

    #endregion
}
