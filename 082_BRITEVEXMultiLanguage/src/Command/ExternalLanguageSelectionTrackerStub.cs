/*
 * Tracker whose Track method does nothing, so tracking calls have no effect.
 */
namespace BRITEVEX.MultiLanguage.Command
{
    public class ExternalLanguageSelectionTrackerStub : IExternalLanguageSelectionTracker
    {
        public void Track()
        {
            //no-op it's a stub!
        }
    }
}
