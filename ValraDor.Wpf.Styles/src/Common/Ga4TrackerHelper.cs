// Stand-in for the vendor's analytics service: nothing is tracked and nothing is sent.
using System.Windows;

namespace ValraDor.DataAnalytics.GoogleAnalytics
{
    public static class Ga4TrackerHelper
    {
        public static void AttachGATrakcingToWindow(Window window)
        {
        }
    }
}
