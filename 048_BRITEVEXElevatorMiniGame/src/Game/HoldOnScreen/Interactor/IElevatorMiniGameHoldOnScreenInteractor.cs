/*
 * Hold on screen logic: it picks the confirmation type, gives that type's description, and
 * supplies the don't quit text.
 */
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Interactor
{
    internal interface IElevatorMiniGameHoldOnScreenInteractor
    {
        ElevatorMiniGameConfirmationType GetHoldOnType();
        string GetDescription(ElevatorMiniGameConfirmationType holdOnType);

        string GetDontQuitText();
    }
}
