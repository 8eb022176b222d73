/*
 * Logs one conversion analytics event identified by a free-form string type.
 */
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Analytics
{
    internal interface IConversionDuplicatesAnalytics
    {
        void LogEvent(string eventType);
    }
}
