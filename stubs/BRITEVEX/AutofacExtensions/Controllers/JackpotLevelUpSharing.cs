// Stand-in for the framework's jackpot level-up share (BRITEVEX.AutofacExtensions.Controllers.JackpotLevelUpSharing): what
// the player shares on rising a jackpot level: the level reached and its reward, as the share's URL parameters.
using System.Collections.Generic;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public class JackpotLevelUpSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly int _toLevel;
        private readonly double _lastLevelReward;

        public JackpotLevelUpSharing(int toLevel, double lastLevelReward)
        {
            _toLevel = toLevel;
            _lastLevelReward = lastLevelReward;
        }

        public FacebookSharing AsFacebookSharing() =>
            new FacebookSharing("reach", "jackpot_level", "games.celebrate", "games.victory", BuildUrlParameters());

        public SocialSharing AsSocialSharing() => new SocialSharing(string.Empty, string.Empty, BuildUrlParameters());

        private Dictionary<string, string> BuildUrlParameters() => new Dictionary<string, string>
        {
            { "level", _toLevel.ToString() },
            { "reward", _lastLevelReward.ToString(System.Globalization.CultureInfo.InvariantCulture) }
        };
    }
}
