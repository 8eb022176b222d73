/*
 * Title and subtitle setters shared by the group and inner text view contracts, which both extend
 * it.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxBaseTextView
    {
        void SetTitle(string title);
        void SetSubTitle(string subTitle);
    }
}
