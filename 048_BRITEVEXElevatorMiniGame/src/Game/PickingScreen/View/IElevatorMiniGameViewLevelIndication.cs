/*
 * Level indication contract: Regular and Vip calls, each paired with a setter for its indication
 * string.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewLevelIndication
	{
        void Regular();
        void SetRegularLevelIndication(string levelIndication);
        void Vip();
        void SetVipLevelIndication(string levelIndication);
    }
}
