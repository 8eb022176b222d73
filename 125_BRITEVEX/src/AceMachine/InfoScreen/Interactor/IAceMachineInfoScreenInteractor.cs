/*
 * Declares one lookup that returns an info page sprite for a page number.
 */
using Monosyne.Sprite;


namespace BRITEVEX.AceMachine.InfoScreen.Interactor
{
    internal interface IAceMachineInfoScreenInteractor
    {
        SpriteFrameSheet GetInfoPageSprite(int pageNumber);
    }
}
