/*
 * Declares getters for one prize model and for the sprite sheet of a win icon.
 */
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Game.Interactor
{
    internal interface IWinLineUpdateInteractor
    {
        PrizeModel GetPrizeModel();

        SpriteFrameSheet GetWinIcon();
    }
}
