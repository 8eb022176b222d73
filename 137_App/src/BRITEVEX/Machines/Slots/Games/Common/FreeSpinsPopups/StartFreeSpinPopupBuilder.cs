// The machines' start-of-free-spins popup builder (BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder),
// written from its callers: the start popup from the scene path it is given (the popup type's own scene without one),
// showing the free spins won, as the end popup builder does for its path.
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Resources;

    public class StartFreeSpinPopupBuilder : IFreeSpinPopupBuilder
    {
        private readonly string _path;

        public StartFreeSpinPopupBuilder()
        {
        }

        public StartFreeSpinPopupBuilder(string path)
        {
            _path = path;
        }

        public virtual FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            var popup = _path == null
                ? factory.CreateAndInitialize<StartFreeSpinsPopup>()
                : factory.CreateAndInitialize<StartFreeSpinsPopup>(_path);
            return popup.WithSpinsWin(currentResponse.Spin.TotalFreeSpins.ToString()).ShowPopup();
        }
    }
}
