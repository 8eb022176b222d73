// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ICountdownFactory is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    public partial interface ICountdownFactory
    {
        global::SF.Common.Utils.Countdown Create(global::System.Func<dynamic> arg0, global::System.Action<global::System.TimeSpan> updateTimeLeft, global::System.Action onTimerEnd);
    }
}
