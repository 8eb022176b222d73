/*
 * View contract for toggling the expand arrow's visibility.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxExpandArrowView
    {
        void SetArrowVisible(bool isVisible);
    }
}
