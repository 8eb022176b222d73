/*
 * Sends a social-network app request inviting the given receivers. The title and message come from
 * the first text composer that supports collectibles-card coupons. A dynamic config flag can skip
 * the call, and a network without the app-request feature only logs. Every path that returns gives
 * Unit.Nothing, so the result does not tell success from failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using DynamicConfig;
using Monosyne;
using SF.Common.Logging;
using SF.Common.SocialNetwork;
using BRITEVEX.Shared.API.Model.Gifts;
using SocialNetwork;
using SocialNetwork.Features;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    internal class CardsGiftSocialService: ICardsGiftSocialService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CardsGiftSocialService");
        
        private readonly ISocialNetwork _socialNetwork;
        private readonly IEnumerable<ICouponKindSocialTextComposer> _textComposers;
        private readonly IDynamicConfig _dynamicConfig;

        public CardsGiftSocialService(ISocialNetwork socialNetwork, 
            IEnumerable<ICouponKindSocialTextComposer> textComposers,
            IDynamicConfig dynamicConfig)
        {
            _socialNetwork = socialNetwork;
            _textComposers = textComposers;
            _dynamicConfig = dynamicConfig;
        }

        public async Task<Unit> InviteFriends(IEnumerable<string> receivers)
        {
            if (_dynamicConfig.Get<bool>("social:disable_friends_picker"))
            {
                return Unit.Nothing;
            }
            
            // Only AppException is caught and logged as a warning. Any other exception faults the
            // returned task, including the one First throws when no composer supports the kind.
            try
            {
                var appRequestMessage = GetAppRequestMessage();
                if (_socialNetwork.TryGetFeature(out IAppRequestFeature appRequestFeature))
                {
                    // Because of ConfigureAwait(false), the rest of this method may continue off
                    // the calling context.
                    await appRequestFeature.SendAppRequest(appRequestMessage.Title, appRequestMessage.Message, receivers)
                        .ConfigureAwait(false);
                }
                else
                {
                    Log.Info("Unable to invite friends, feature not implemented.");
                }
            }
            catch (AppException e)
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api, "Failed to invite friends.", e);
            }

            return Unit.Nothing;
        }
        
        private ISocialMessage GetAppRequestMessage()
        {
            const CouponKind giftType = CouponKind.CollectiblesCard;
            return _textComposers.First(c => c.IsSupported(giftType))
                .ComposeAppRequestMessage(giftType);
        }
    }
}
