/*
 * Runs the action described by a message action type and its data string.
 */
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Command
{
    public interface IClanChallengesCtaCommand
    {
        void Execute(MessageAction challengeCtaActionType, string challengeCtaActionData);
    }
}
