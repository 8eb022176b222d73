/*
 * Declares what the winning screen reads: a real balance as a double, the won prize models, and a
 * sprite lookup by image name.
 */
using System.Collections.Generic;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.WinningScreen.Interactor
{
    internal interface IAceMachineWinningScreenInteractor
    {
        double RealBalance { get; }
        IEnumerable<PrizeModel> GetWonItems();
        SpriteFrameSheet GetSprite(string imageName);
    }
}
