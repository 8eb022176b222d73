/*
 * Integer codes for random surprise features, from 0 for None to 6. They are plain int constants
 * rather than an enum, so any int value is accepted where they are used.
 */
namespace BRITEVEX.Machines.Networking.ExtensionModels
{
    public static class RandomFeatureSurpriseTypes
    {
        public const int None = 0;
        public const int MiniGame = 1;
        public const int BonusGame = 2;
        public const int FreeSpins = 3;
        public const int Coins = 4;
        public const int RandomWild = 5;
        public const int RandomMultiplier = 6;
    }
}
