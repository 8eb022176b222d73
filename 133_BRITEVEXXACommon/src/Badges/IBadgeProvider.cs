/*
 * Contract for badges: checks whether a launcher supports them, then sets the badge count.
 */
using XLog;

namespace BRITEVEX.XA.Common.Badges
{
    public interface IBadgeProvider
    {
        bool CheckIfSupported(string launcher);
        bool SetBadgeCount(int badgeCount);
    }
}
