/*
 * View contract for marking whether this is the last item.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxLastItemView
    {
        void SetLastItem(bool isLastItem);
    }
}
