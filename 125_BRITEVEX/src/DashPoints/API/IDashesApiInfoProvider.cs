/*
 * Declares three strings: a feature name and update and state messages.
 */
namespace BRITEVEX.DashPoints.API
{
    public interface IDashesApiInfoProvider
    {
        string FeatureName { get; }
        string UpdateMessage { get; }
        string StateMessage { get; }
    }
}
