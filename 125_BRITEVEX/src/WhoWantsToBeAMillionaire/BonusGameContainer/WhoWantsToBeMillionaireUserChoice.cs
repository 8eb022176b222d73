using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    /// <summary>
    /// These checks use the button index from WaitForUserInput, or a number remapped by
    /// GetActualUserChoice.
    /// </summary>
    public static class WhoWantsToBeMillionaireUserChoice
    {
        public static bool IsWalkAwayChoice(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 4 &&
                   userChoice.UserActionType == UserActionType.Interact;
        }

        public static bool IsWalkAwayYes(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 7;
        }

        public static bool IsWalkAwayNo(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 8;
        }

        public static bool IsStartBonusGame(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 9;
        }

        public static bool NextPayTablePage(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 11;
        }

        public static bool PreviousPayTablePage(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 10;
        }

        public static bool ClosePayTable(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 12;
        }

        public static bool IsAnswerChoice(UserActionResult userChoice)
        {
            // Index 4 and above are control buttons. Negative values such as -1 from cancellation
            // also pass this check when the type is Interact.
            return userChoice.UserChoose < 4 &&
                   userChoice.UserActionType == UserActionType.Interact;
        }

        public static bool IsFinalAnswerChoice(UserActionResult userChoice)
        {
            // Besides the final-answer button (5), an answer index with type Play counts.
            // GetActualUserChoice produces that for a remapped final answer.
            return userChoice.UserChoose == 5 ||
                   (userChoice.UserChoose < 4 &&
                    userChoice.UserActionType == UserActionType.Play);
        }

        public static bool IsRulesInfo(UserActionResult userChoice)
        {
            return userChoice.UserChoose == 6;
        }
    }
}
