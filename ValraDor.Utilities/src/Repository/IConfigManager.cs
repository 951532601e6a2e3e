namespace ValraDor.Repository.Configuration.Interfaces
{
    /// <summary>Manages the configurations of a window and gives the view model of the current one.</summary>
    public interface IConfigManager<TConfigVm>
    {
        TConfigVm GetCurentConfigVM();
    }
}
