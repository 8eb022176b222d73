// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.WinningScreen.Interactor
{
    public interface IMachineWinningScreenInteractor
    {
        /// <summary>What the player won since the machine opened.</summary>
        IEnumerable<PrizeModel> GetWonItems();

        SpriteFrameSheet GetSprite(string imageName);

        /// <summary>Fetches the player's active boosters again when a booster was won.</summary>
        void RefreshBoosters();
    }
}
