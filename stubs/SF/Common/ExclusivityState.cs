// Stand-in for the framework's exclusivity of a touch filter (SF.Common.ExclusivityState): how a filter shares the
// touches with the other filters on the node.
namespace SF.Common
{
    public enum ExclusivityState
    {
        Default,
        Exclusive,
        ExclusiveOnAllow,
        Forced,
        Normal = Default,
        NonExclusive = Default,
        Token,
        /// <summary>Touches on the allowed nodes pass, as Default (041's mascot tutorial).</summary>
        Allowed = Default,
        /// <summary>As Exclusive (125's jackpot notifications).</summary>
        ExclusiveOne = Exclusive,
        Jackpot,
        /// <summary>As Exclusive (125/Auctions' challenge popup).</summary>
        Active = Exclusive,
        /// <summary>Touches shared with the other filters, as Default (125/Auctions' item received popup).</summary>
        Mutual = Default,
        /// <summary>As Exclusive (125/Adventures' paystation tooltip, which holds every touch until it is closed).</summary>
        Modal = Exclusive,
        /// <summary>Touches on the node go to its own handlers, shared as Default (125/Dashes' gift boxes).</summary>
        ButtonPress = Default,
        TouchLogic = Default
    }
}
