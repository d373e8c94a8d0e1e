// Stand-in for the Keyoti RapidSpell enumerations the project sets.
namespace Keyoti.RapidSpell
{
    public enum LanguageType
    {
        ENGLISH,
        English = ENGLISH,
    }

    public enum UnderlineStyle
    {
        Squiggle,
        SquiggleUnderline,
        Wavy,
        ZigZag,
    }

    public enum SuggestionsMethodType
    {
        HashingSuggestions,
    }
}

namespace Keyoti.RapidSpell.Options
{
    public class UserOptions
    {
        /// <summary>
        /// Where the user's spelling options file is kept.
        /// </summary>
        public enum StorageType
        {
            IsolatedStorage,
            ApplicationDataFolder,
            AppDataFolderClientSidedSettings,
            AppLocalDir,
            Roaming,
            UserSpecific,
        }
    }
}
