/*
 * Declares two settings contracts, each exposing one application secret string for crash tracking.
 */
namespace BRITEVEX.CrashHandler.CrashTracker.Config
{
    public interface ICrashTrackerFtueConfig
    {
        string AppSecretFTUE { get; }
    }

    public interface ICrashTrakerConfig
    {
        string AppSecret { get; }
    }
}
