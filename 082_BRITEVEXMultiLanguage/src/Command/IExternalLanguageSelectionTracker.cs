namespace BRITEVEX.MultiLanguage.Command
{
    /// <summary>
    /// This interface is used to track the language in cordova side. Implemented only on Cordova side
    /// </summary>
    public interface IExternalLanguageSelectionTracker
    {
        /// <summary>
        /// Takes no arguments, so the selection must come from elsewhere.
        /// </summary>
        void Track();
    }
}
