/*
 * Builds the start-of-free-spins popup. It chooses between the normal and the game-mania scene
 * path with the same progressive-feature check as the end popup builder, then fills in the
 * free-spin count and shows the popup.
 */
using BRITEVEX.Machines.Games.Game489.GameMania;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game489.FSPopups
{
	internal class StartFreeSpinPopupGameManiaBuilder : IFreeSpinPopupBuilder
    {
        private readonly string _normalFsPath;
        private readonly string _gameManiaFsPath;

        public StartFreeSpinPopupGameManiaBuilder(string normalFsPath, string gameManiaFsPath)
        {
            _normalFsPath = normalFsPath;
            _gameManiaFsPath = gameManiaFsPath;
        }

        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            var path = GameManiaHelper.HasProgressiveFeature(currentResponse) ? _gameManiaFsPath : _normalFsPath;
            var popup = factory.CreateAndInitialize<StartFreeSpinsPopup>(path);

            // If the factory returns null, the null-conditional skips both WithSpinsWin and
            // ShowPopup, and null is returned. Otherwise the popup shows TotalFreeSpins as text,
            // for example "10", and is returned after ShowPopup.
            return popup?.WithSpinsWin(currentResponse.Spin.TotalFreeSpins.ToString())
                .ShowPopup();
        }
    }

}
