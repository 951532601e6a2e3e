/*
 * Fetches localized captions for this assembly by key, with a default text as fallback.
 */
namespace ValraDor.Revit.Extentions.Utilities
{
    public static class TranslationUtilities
    {
        /// <summary>Localized caption for the key, or the default text.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetText(string key, string defaultText)
        {
            // GetExecutingAssembly is why inlining is barred: if this method were inlined into a
            // caller, it could report the caller's assembly.
            return Tallenex.Mui.Localization.GetString(
              System.Reflection.Assembly.GetExecutingAssembly(),
              key,
              defaultText,
              null,
              false,
              false);
        }
    }
}
