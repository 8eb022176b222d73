using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    /// <summary>The trophy machine's spins: Update reads them again, Amount is the last read.</summary>
    public interface ITrophiesMachineSpinsProvider
    {
        Task<int> Update();
        int Amount { get; }
    }
}
