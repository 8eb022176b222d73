/*
 * Read-only win amounts for a spin as doubles, with free-spin totals and a flag for whether a
 * free-spin amount is present.
 */
namespace BRITEVEX.Machines.Networking.Model.Interface
{
    public interface IAllWinModel 
    {
        double WinAmount { get; }
        double InitialFsWinAmount { get; }
        double FreeSpinsAmount { get; }
        double FreeSpinAccumulatedWinAmount { get; }
        bool HasFreeSpinsAmount { get; }
        double AccumulatedWinAmount { get; }
    }
}
