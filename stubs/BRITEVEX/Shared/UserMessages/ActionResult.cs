// Stand-in for the framework's in-app message action results (BRITEVEX.Shared.UserMessages.ActionResult).
namespace BRITEVEX.Shared.UserMessages
{
    public enum ActionResult
    {
        Default = 0,
    }
}
