/*
 * String constants naming an event topic and its two event names, for getting and claiming a
 * regular bonus.
 */
namespace BRITEVEX.RegularBonus.API.Events
{
    public class RegularBonusEventBus
    {
        public const string Topic = "RegularBonusEventBus";

        public const string GetRegularBonus = "GetRegularBonus";
        public const string ClaimRegularBonus = "ClaimRegularBonus";
    }
}
