/*
 * Sharing payload for a jackpot win. Both the Facebook form and the generic social form carry one
 * URL parameter, amount, set to the win amount string given at construction. The social caption
 * and message are empty.
 */
using System.Collections.Generic;
using BRITEVEX.SagaJackpot.Model.Dto;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.SagaJackpot.Sharing
{
    public class SagaJackpotSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly string _winAmount;

        public SagaJackpotSharing(string winAmount)
        {
            _winAmount = winAmount;
        }

        public FacebookSharing AsFacebookSharing()
        {
            Dictionary<string, string> params_ = BuildUrlParameters();
            // Fixed action and object strings for the Facebook share; only the parameters vary.
            return new FacebookSharing("hit", "saga_jackpot", "games.celebrate", "games.victory", params_);
        }

        public SocialSharing AsSocialSharing()
        {
            string caption = string.Empty;
            string message = string.Empty;
            Dictionary<string, string> urlParams = BuildUrlParameters();

            return new SocialSharing(caption, message, urlParams);
        }

        /// <summary>
        /// Built fresh on each call, so a change to one form's dictionary never reaches the
        /// other's.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"amount", _winAmount},
            };
        }

        public SharingEvent SharingEvent => SharingEvent.SagaJackpot;
    }
}
