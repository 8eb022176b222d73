// Written from the program's callers: BRITEVEX.GameNRE.Model.AllWinModel, the wins of a spin response (IAllWinModel): the spin's
// win, the free spins' wins (their start, their total, their accumulated amount), and the spin's whole win (a collapsing
// spin's cascade counted).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;

namespace BRITEVEX.GameNRE.Model
{
    public class AllWinModel : IAllWinModel
    {
        private readonly SpinResponseEx _response;

        public AllWinModel(SpinResponseEx response)
        {
            _response = response;
        }

        public double WinAmount => _response.WinAmount;

        public double InitialFsWinAmount => _response.InitialFsWinAmount;

        public double FreeSpinsAmount => _response.FreeSpinsAmount;

        public double FreeSpinAccumulatedWinAmount => _response.AccumulatedFreeSpinsAmount;

        public bool HasFreeSpinsAmount => _response.FreeSpinsAmount > 0;

        public double AccumulatedWinAmount => _response.IsCollapsing ? _response.CollapsingWinAmount : _response.WinAmount;
    }
}
