using System.Linq;

namespace ValraDor.Revit.Extentions.Utilities
{
    public static class FileNameUtils
    {
        // The characters Windows refuses in a file name, whatever system this runs on.
        private static readonly char[] InvalidChars = "<>:\"/\\|?*".ToCharArray();

        /// <summary>
        /// True when the name can be a Windows file name: no control or reserved character, and
        /// not blank unless allowEmpty.
        /// </summary>
        public static bool IsFileNameValid(string fileName, bool allowEmpty)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return allowEmpty && string.IsNullOrEmpty(fileName);

            return !fileName.Any(c => c < ' ' || InvalidChars.Contains(c));
        }
    }
}
