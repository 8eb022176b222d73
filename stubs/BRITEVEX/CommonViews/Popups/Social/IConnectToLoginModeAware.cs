// Stand-in for the framework's login screen view contracts (BRITEVEX.CommonViews.Popups.Social): a view that offers
// sign-in buttons (IConnectToLoginModeAware; each network's own button contract extends it), and a screen that holds
// such a view.
namespace BRITEVEX.CommonViews.Popups.Social
{
    public interface IConnectToLoginModeAware
    {
    }

    public interface IConnectToLoginModeViewHolder
    {
        IConnectToLoginModeAware View { get; }
    }
}
