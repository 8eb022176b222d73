/*
 * Holds the state flags of one inner inbox item, with its model and its owning group. The owning
 * group and the presenters set these flags, and the presenters read them.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.ViewModel
{
    public class InboxInnerViewModel
    {
        /// <summary>
        /// Starts true and changes only when the owning group sets a collecting allowance.
        /// </summary>
        public bool IsCollectEnabled = true;
        public bool IsLastItem;
        public readonly InboxInnerModelBase Data;
        /// <summary>
        /// Starts true until UpdateCouponsGiftBackStatus writes the server's value for this
        /// coupon's type.
        /// </summary>
        public bool IsSendLimitReached = true;
        public bool IsGiftBackEnabled;
        public bool IsCollectInProcess;
        public readonly InboxGroupViewModel ParentGroup;

        public InboxInnerViewModel(InboxInnerModelBase data, InboxGroupViewModel parentGroup)
        {
            Data = data;
            ParentGroup = parentGroup;
        }
    }
}
