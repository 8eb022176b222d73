// The program's own contract: whether the piggy bank is on for the player (125/PiggyBank's indicator and buy command).
namespace BRITEVEX.PiggyBank.API.Service
{
    public interface IPiggyBankSettings
    {
        /// <summary>The player's segment has the piggy bank.</summary>
        bool IsPiggyEnabledBySegment { get; }

        /// <summary>The player reached the piggy bank's unlock level.</summary>
        bool IsPiggyUnlocked { get; }
    }
}
