namespace ValraDor.CncUtils.Model.FileNamimg.Providers;

/// <summary>Gives a name for an item, e.g. one token of an export file name.</summary>
public interface INameProvider<T>
{
    string Provide(T item);
}
