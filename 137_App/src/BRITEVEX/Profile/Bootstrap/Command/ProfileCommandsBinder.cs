using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Profile.Character.Command;
using BRITEVEX.Profile.GetUsersAvatar.Command;
using BRITEVEX.Profile.ShortProfile.Command;
using EventBus;

namespace BRITEVEX.Profile.Bootstrap.Command
{
    /// <summary>
    /// The profile's commands on its topic ("BRITEVEX.Profile"), under the names its callers send (107, 123): one
    /// player's avatar URL, several players' avatar URLs, short profiles, the character choice, and the profile editor (123 and 125/PlayerProfile).
    /// </summary>
    public class ProfileCommandsBinder : GenericCommandBinder
    {
        public ProfileCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Profile")
        {
            Bind("GetUserAvatarList").To<GetUserAvatarCommand>().Build();
            Bind("GetUsersAvatarList").To<GetUsersAvatarListCommand>().Build();
            Bind("GetShortProfileList").To<GetShortProfileListCommand>().Build();
            Bind("SetCharacter").To<CharacterCommand>().Build();
            Bind("OpenProfile").To<OpenProfileEditCommand>().Build();
        }
    }
}
