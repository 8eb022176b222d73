/*
 * Sends a social-network app request inviting friends about a gift coupon. The gift-back flag
 * decides whether the text composer builds a gift-back message or an ordinary app request message.
 * The request is sent only if the social network exposes the app request feature; otherwise an
 * info line is logged and nothing is sent.
 */
using BRITEVEX.GiftCoupons.API.Model;
using SocialNetwork;
using SocialNetwork.Features;
using System.Threading.Tasks;
using SF.Common.Logging;
using XLog;
using Core;

namespace BRITEVEX.GiftCoupons.CommandInternal
{
    public class SendSocialRequestCommand : ISendSocialRequestCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SendSocialRequestCommand));

        private readonly ISocialNetwork _socialNetwork;
        private readonly IGiftCouponSocialTextComposer _textComposer;

        public SendSocialRequestCommand(
            ISocialNetwork socialNetwork,
            IGiftCouponSocialTextComposer textComposer)
        {
            _socialNetwork = socialNetwork;
            _textComposer = textComposer;
        }

        public async Task Execute(CouponType type, string[] friendsToSend, bool isGiftBack = false)
        {
            try
            {
                // The message is composed before checking feature support, so the composer runs
                // even when nothing can be sent.
                var socialMessageParams = isGiftBack
                                          ? _textComposer.ComposeGiftBackMessage(type)
                                          : _textComposer.ComposeAppRequestMessage(type);

                if (_socialNetwork.TryGetFeature(out IAppRequestFeature appRequestFeature))
                {
                    await appRequestFeature.SendAppRequest(
                        socialMessageParams.Title,
                        socialMessageParams.Message,
                        friendsToSend);
                }
                else
                {
                    Log.Info("Unable to invite friends, feature not implemented.");
                }
            }
            catch (AppException ex)
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api, "Failed to send request to friends.", ex);
            }
        }
    }
}
