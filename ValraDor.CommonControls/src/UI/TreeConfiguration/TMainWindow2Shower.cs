using System.Collections.Generic;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Repository.Configuration.Interfaces;

namespace ValraDor.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// Makes a TreeConfigMainWindow unless a window with the same key is still open, in which case
    /// WasAlreadyOpened is true and no window is made. A key is free again once its window closes.
    /// </summary>
    public class TMainWindow2Shower<TVM>
        where TVM : TreeWindowVM
    {
        private static readonly HashSet<string> OpenWindowKeys = new HashSet<string>();

        public TMainWindow2Shower(string windowKey, bool withMenu)
        {
            if (windowKey != null && !OpenWindowKeys.Add(windowKey))
            {
                WasAlreadyOpened = true;
                return;
            }

            Form = new TreeConfigMainWindow(withMenu);
            if (windowKey != null)
                Form.Closed += (sender, args) => OpenWindowKeys.Remove(windowKey);
        }

        public bool WasAlreadyOpened { get; }

        public TreeConfigMainWindow Form { get; }

        public IConfigManager<TVM> ConfigManager { get; set; }
    }
}
