/*
 * Mutable holder for the last fetched spin count, which defaults to 0.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    public class TrophiesMachineSpinsStorage
    {
        public int Spins { get; set; }
    }
}
