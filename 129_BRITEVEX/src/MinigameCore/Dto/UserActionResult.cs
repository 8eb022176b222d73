/*
 * The player's choice from one input wait: the chosen item index and whether it was a play or an
 * interact action.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public class UserActionResult
    {
        public readonly int UserChoose;
        public readonly UserActionType UserActionType;

        public UserActionResult(int userChoose = 0, UserActionType userActionType = UserActionType.Play)
        {
            UserChoose = userChoose;
            UserActionType = userActionType;
        }
    }
}
