// Stand-in for the in-app API's analytics user actions (BRITEVEX.InApp.API.Model.UserActionType): what the player
// did with an in-app message.
namespace BRITEVEX.InApp.API.Model
{
    public enum UserActionType
    {
        /// <summary>The player followed the message's call to action.</summary>
        Passed,
        /// <summary>The player opened a message's "read more".</summary>
        Opted,
        /// <summary>The player closed a message's "read more".</summary>
        InformMeLater,
        /// <summary>The player collected a bonus.</summary>
        Collected,
        /// <summary>The player held a message (its auto-scroll paused).</summary>
        Pause,
        /// <summary>The player let a held message go.</summary>
        Resume,
        InLimits
    }
}
