// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.InfoScreen.Interactor
{
    public interface IInfoScreenInteractor
    {
        /// <summary>The info page's picture (pages count from 1).</summary>
        SpriteFrameSheet GetInfoPageSprite(int pageNumber);
    }
}
