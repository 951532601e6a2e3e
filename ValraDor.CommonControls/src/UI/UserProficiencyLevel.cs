namespace ValraDor.CommonControls.UI
{
    /// <summary>How experienced the user is; some options are hidden from juniors.</summary>
    public enum UserProficiencyLevel
    {
        Junior,
        Senior
    }
}
