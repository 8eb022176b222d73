using SF.Common;

namespace BRITEVEX.Profile.AvatarsGallery.Model
{
    /// <summary>An avatar as the gallery shows it, and whether it is the chosen one.</summary>
    public class AvatarViewItemModel
    {
        public AvatarDto Avatar { get; set; }

        public ReactiveProperty<bool> IsChecked { get; } = new ReactiveProperty<bool>();
    }
}
