// Stand-in for Microsoft.Xaml.Behaviors.Media.PlaySoundAction (package Microsoft.Xaml.Behaviors.Wpf,
// not served by the registry). The add-in only constructs it, to load the library early.
namespace Microsoft.Xaml.Behaviors.Media
{
    public class PlaySoundAction
    {
    }
}
