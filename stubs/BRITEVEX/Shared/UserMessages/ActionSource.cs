// Stand-in for the framework's in-app message action sources (BRITEVEX.Shared.UserMessages.ActionSource): where the
// tapped message was shown.
namespace BRITEVEX.Shared.UserMessages
{
    public enum ActionSource
    {
        Unknown = 0,
    }
}
