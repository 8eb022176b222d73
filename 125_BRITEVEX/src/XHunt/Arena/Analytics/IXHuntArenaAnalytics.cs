/*
 * Declares arena analytics for an open event with its source and for click events with a target.
 * XHuntArenaClickTarget holds string constants meant as click targets, so each value is the exact
 * label analytics would receive.
 */
namespace BRITEVEX.XHunt.Arena.Analytics
{
    /// <summary>
    /// Provides  analytics events.
    /// </summary>
    public interface IXHuntArenaAnalytics
    {
        void LogXHuntOpened(string openingSource);
        void LogXHuntArenaClick(string target);
    }

    public static class XHuntArenaClickTarget
    {
        public const string ActivateFromMilestone = "arena-activate-from-milestone-click";
        public const string Activate = "arena-activate";
        public const string Triggers = "arena-triggers";
        public const string Arena = "triggers-arena";
    }
}
