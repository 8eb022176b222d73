using System;

namespace BRITEVEX.GiftCoupons.ViewModel
{
    /// <summary>
    /// A friend in the send gifts popup's list: who it is (social id, names, avatar) and whether the player checked it;
    /// a change of the check raises CheckedChanged.
    /// </summary>
    public class SendGiftFriendViewModel
    {
        private bool _isChecked;

        public string SocialId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AvatarUri { get; set; }

        public event Action CheckedChanged = () => { };

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                    return;
                _isChecked = value;
                CheckedChanged();
            }
        }
    }
}
