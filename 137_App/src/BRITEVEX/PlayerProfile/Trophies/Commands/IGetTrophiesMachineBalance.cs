using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
{
    /// <summary>Asks the trophy machine for its spins balance.</summary>
    public interface IGetTrophiesMachineBalance
    {
        Task<int> Execute();
    }
}
