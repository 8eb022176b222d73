// Stand-in for the in-app API's analytics user actions (BRITEVEX.InApp.API.Model.UserActionType): what the player
// did with an in-app message.
namespace BRITEVEX.InApp.API.Model
{
    public enum UserActionType
    {
        /// <summary>The player followed the message's call to action.</summary>
        Passed,
    }
}
