/*
 * Maps a bonus level and a round number to a string round key.
 */
namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
    public interface IRoundKeyProvider
    {
        string GetRoundKey(int bonusLevel, int bonusRound);
    }
}
