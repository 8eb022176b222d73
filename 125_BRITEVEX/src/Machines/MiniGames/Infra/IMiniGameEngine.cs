/*
 * Extends IMiniGame with one Init call that receives the game, the bonus preloader result, the
 * minigame API and the navigator. Go by each parameter's type: the third is a
 * MachineScreenController, the fourth a UIFactory and the sixth a ContainerNode.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public interface IMiniGameEngine : IMiniGame, IDisposable
    {
        void Init(Monosyne.Game game, BonusPreloaderResult configuration, MachineScreenController resourceManager, UIFactory startGameResponse, IMiniGameApi miniGameApi, ContainerNode gameApi, Navigator navigator);
    }
}
