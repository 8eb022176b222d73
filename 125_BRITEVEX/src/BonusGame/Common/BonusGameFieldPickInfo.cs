/*
 * Read-only fields holding a field pick's id, spins, active flag and golden icons; the array is
 * stored as passed, not copied.
 */
namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameFieldPickInfo
    {
        public readonly int Id;
        public readonly int Spins;
        public readonly bool IsActive;
        public readonly int[] GoldenIcons;

        public BonusGameFieldPickInfo(int id, int spins, bool isActive, int[] goldenIcons)
        {
            Id = id;
            Spins = spins;
            IsActive = isActive;
            GoldenIcons = goldenIcons;
        }
    }    
}
