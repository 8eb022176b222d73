using SF.Common.UI;

namespace BRITEVEX.XHunt.API.Context
{
    /// <summary>A request to open the hunt ("BRITEVEX.XHunt"/"OpenXHunt"): where, from what, which chase (none: the
    /// active one) and which screen over the arena.</summary>
    public interface IXHuntContext
    {
        IViewContext ViewContext { get; }
        string OpenSource { get; }
        string ChaseId { get; }
        XHuntOpenTarget OpenTarget { get; }
    }

    /// <summary>The screen shown over the arena once it is open; the default opens the arena alone.</summary>
    public enum XHuntOpenTarget
    {
        None,
        Payment,
        Triggers
    }

    public class XHuntContext : IXHuntContext
    {
        public XHuntContext(IViewContext viewContext, string openSource, string chaseId = null,
            XHuntOpenTarget openTarget = XHuntOpenTarget.None)
        {
            ViewContext = viewContext;
            OpenSource = openSource;
            ChaseId = chaseId;
            OpenTarget = openTarget;
        }

        public IViewContext ViewContext { get; }
        public string OpenSource { get; }
        public string ChaseId { get; }
        public XHuntOpenTarget OpenTarget { get; }
    }
}
