namespace TreeListViewControl.TreeListViewCustom
{
    /// <summary>Behaviour of the tree-list filter text box.</summary>
    public class TextChangedBehavior
    {
    }
}
