/*
 * Chooses which end-of-free-spins popup scene to load for a spin. It asks GameManiaHelper whether
 * the current response carries the progressive feature, picks the game-mania path if it does and
 * the normal path if not, and has the factory create and initialize that popup.
 */
using BRITEVEX.Machines.Games.Game489.GameMania;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game489.FSPopups
{
    internal class EndFreeSpinsPromotionPopupBuilder : IEndFreeSpinPopupBuilder
    {
        private readonly string _normalFsPath;
        private readonly string _gameManiaFsPath;

        public EndFreeSpinsPromotionPopupBuilder(string normalFsPath, string gameManiaFsPath)
        {
            _normalFsPath = normalFsPath;
            _gameManiaFsPath = gameManiaFsPath;
        }

        public EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // Only currentResponse decides the path; startGameResponse is part of the interface
            // signature and is not read here.
            var path = GameManiaHelper.HasProgressiveFeature(currentResponse) ? _gameManiaFsPath : _normalFsPath;
            return factory.CreateAndInitialize<EndFreespinsPopup>(path);            
        }
    }
}
