namespace ValraDor.ProgressBar
{
    /// <summary>Process-wide state of the product's shared progress window.</summary>
    public static class Progress
    {
        public static bool IsCancelButtonVisible { get; private set; } = true;

        public static void HideCancelButton()
        {
            IsCancelButtonVisible = false;
        }
    }
}
