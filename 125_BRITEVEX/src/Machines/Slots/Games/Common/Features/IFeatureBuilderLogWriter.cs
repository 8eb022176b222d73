/*
 * Writes a log entry for a feature; data is optional and null by default.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IFeatureBuilderLogWriter
    {
        void WriteToLog(string featureId, string logText, object data = null);
    }
}
