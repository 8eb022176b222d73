// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    public interface IWinLineUpdateInteractor
    {
        int MultiSpinLimit { get; }
        IReadOnlyList<PrizeModel> GetAllPrizeModels();

        /// <summary>The icon of the prize won on the line.</summary>
        SpriteFrameSheet GetWinIcon(int winLineId);
    }
}
