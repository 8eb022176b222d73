using System;
using BRITEVEX.Profile.AvatarsGallery.Model;
using BRITEVEX.Profile.Common.View.AvatarsGallery;
using SF.Common.UI.ModelView;

namespace BRITEVEX.Profile.AvatarsGallery.View
{
    /// <summary>The avatar picker of the profile editor: the gallery's avatars, the social photo, and the one chosen.</summary>
    public interface IAvatarsGalleryView
    {
        event Action<AvatarDto> AvatarSelected;

        void SetMode(AvatarGalleryMode mode);

        void SetFacebookAvatar(string facebookAvaUrl);

        void SetStandaloneAvatars(WrappedListModel<AvatarViewItemModel> dataModel);

        void SelectAvatar(string avatarName);
    }
}
