/*
 * Starts the mystery gift bonus game from the inbox and reports it as collected only when the game
 * ends with Finish. Without a coupon, the game is played directly. With a coupon, the available
 * bonuses are fetched first, and the game is played only if one of them has the coupon's token.
 * Otherwise a collect-later popup is shown and the outcome counts as Cancel.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.MysteryGift.API;
using BRITEVEX.MysteryGift.API.CommandParam;
using BRITEVEX.MysteryGift.API.Service;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Contracts;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Command
{
    public class InboxPlayMysteryGiftCommand : IInboxPlayMysteryGiftCommand
    {
        readonly GenericCommandProxy _commandProxy;
        readonly IMysteryGiftBonusService _mysteryGiftBonusService;

        public InboxPlayMysteryGiftCommand(GenericCommandProxy commandProxy, IMysteryGiftBonusService mysteryGiftBonusService)
        {
            _commandProxy = commandProxy;
            _mysteryGiftBonusService = mysteryGiftBonusService;
        }
        
        public async Task<InboxGiftCollectionResult> Execute(ControllerBase parentController,
            IViewContext viewContext, 
            IOverlayFactory overlayFactory,
            InboxCouponInnerModel coupon)
        {
            MysteryGiftControllerResult gameResult; 
            if (coupon == null)
            {
                gameResult = await PlayMysteryBonusGame(parentController, viewContext, overlayFactory);
            }
            else
            {
                bool isMrMysteryGiftAvailable;
                // The overlay covers only the availability request and is disposed before the game
                // starts, so it does not stay over the game.
                using (overlayFactory.Show(viewContext))
                {
                    var availableBonuses = await _mysteryGiftBonusService.GetAvailableBonuses();
                    // Matching uses Token equality; bonuses with a null Token are skipped rather
                    // than compared.
                    isMrMysteryGiftAvailable = availableBonuses.FirstOrDefault(b => b.Token != null && b.Token.Equals(coupon.Token)) != null;
                }

                if (isMrMysteryGiftAvailable)
                {
                    gameResult = await PlayMysteryBonusGame(parentController, viewContext, overlayFactory);
                }
                else
                {
                    // The popup command is awaited under an overlay, but its return value is not
                    // used, so the result is Cancel whatever the popup does.
                    using (overlayFactory.Show(viewContext))
                    {
                        await _commandProxy.Execute<MysteryGiftCommandParams>("MysteryGiftEventsTopic",
                            "ShowMysteryGiftCollectLaterPopup",
                            new MysteryGiftCommandParams(parentController, viewContext, overlayFactory));
                    }
                    gameResult = MysteryGiftControllerResult.Cancel;
                }
            }

            // Any result other than Finish, including Cancel from the popup path, reports
            // IsCollected as false.
            return new InboxGiftCollectionResult { IsCollected = gameResult == MysteryGiftControllerResult.Finish};
        }

        /// <summary>
        /// Both game-playing paths use this method; it returns the proxy task directly without
        /// awaiting it.
        /// </summary>
        private Task<MysteryGiftControllerResult> PlayMysteryBonusGame(ControllerBase parentController,
            IViewContext viewContext, IOverlayFactory overlayFactory)
        {
            return _commandProxy.Execute<MysteryGiftControllerResult, MysteryGiftCommandParams>("MysteryGiftEventsTopic",
                "PlayMysteryGiftBonus",
                new MysteryGiftCommandParams(parentController, viewContext, overlayFactory));
        }
    }
}
