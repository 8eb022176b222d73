/*
 * Pick zone component raising Pick with an item id. It sets up a new stage for each level type,
 * shows the pick result awaitably, and anticipates a picked item.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone
{
    internal interface IElevatorMiniGamePickZone
    {
        event Action<int> Pick;

        void Initialize(BonusGameState gameState, string levelType);
        void Deinitialize();

        void NewStage(BonusGameState gameState, string levelType);
        Task<Unit> ShowPickResult(BonusGameState gameState);

        void Anticipate(int pickedItemId);
    }
}
