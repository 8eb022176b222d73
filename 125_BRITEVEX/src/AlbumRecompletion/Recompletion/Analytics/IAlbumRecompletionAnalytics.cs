/*
 * Logs one recompletion analytics event, given as a string type.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.Analytics
{
    internal interface IAlbumRecompletionAnalytics
    {
        void LogEvent(string eventType);
    }
}
