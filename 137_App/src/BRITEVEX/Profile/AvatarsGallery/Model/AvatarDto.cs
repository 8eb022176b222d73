namespace BRITEVEX.Profile.AvatarsGallery.Model
{
    /// <summary>An avatar the player can choose: its name in the avatar pack ("9"; empty for the social photo) and its picture's URL.</summary>
    public class AvatarDto
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
