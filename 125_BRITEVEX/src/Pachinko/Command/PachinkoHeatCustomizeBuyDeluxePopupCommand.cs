/*
 * Fills a deluxe-purchase popup with jackpot and mini-jackpot progress taken from the game model.
 * The jackpot pin, if there is one, gets the ball amount and a set of progress markers. Each SKU
 * reward pin then gets an icon, markers and upper-cased tooltip text in the popup slot that
 * matches its position. The steps run one after another, and the token is checked after every
 * await. On cancellation, markers created by that step are disposed rather than handed to the
 * popup.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.Pachinko.View.Tooltips;

namespace BRITEVEX.Pachinko.Command
{
    
    public class PachinkoHeatCustomizeBuyDeluxePopupCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly PachinkoTooltipTextProviderFacade _textProvider;

        public PachinkoHeatCustomizeBuyDeluxePopupCommand(ICommandFactory commandFactory, PachinkoTooltipTextProviderFacade textProvider)
        {
            _commandFactory = commandFactory;
            _textProvider = textProvider;
        }

        public async Task Execute(PachinkoHeatBuyDeluxePopup popup, PachinkoGameModel gameModel, int jackpotBallsAmount,
            CancellationToken stopToken)
        {
            PachinkoRewardPinModel jackpotPin = gameModel.RewardPins.FirstOrDefault(r => r.Type == SpecialPinType.Jackpot);
            if (jackpotPin != null)
            {
                await CustomizeJackpot(popup, jackpotPin, jackpotBallsAmount, stopToken);
            }

            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            PachinkoRewardPinModel[] miniJackpotPins = gameModel.RewardPins.Where(r => r.Type == SpecialPinType.Sku).ToArray();
            // The SKU pins must fill every popup slot. With fewer pins than slots the mini-jackpot
            // section is left as it is, and with more pins only the first SkuIconsAmount are used,
            // in model order. Example: 5 pins and 4 slots use pins 0 to 3.
            if (miniJackpotPins.Length != popup.SkuIconsAmount)
            {
                if (miniJackpotPins.Length < popup.SkuIconsAmount)
                {
                    return;
                }
                miniJackpotPins = miniJackpotPins.Take(popup.SkuIconsAmount).ToArray();
            }

            await CustomizeMiniJackpots(popup, miniJackpotPins, stopToken);
        }

        private async Task CustomizeJackpot(PachinkoHeatBuyDeluxePopup popup, PachinkoRewardPinModel rewardPin, int jackpotBallsAmount,
            CancellationToken stopToken)
        {
            popup.SetJackpotBallsAmount(jackpotBallsAmount);

            // One marker is made per required hit, and 1 is passed through as the marker tag.
            var jpMarkers = await _commandFactory.Get<PachinkoCreateJackpotMarkersCommand>().Execute(rewardPin.RequiredHits, 1, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                jpMarkers.DisposeAll();
                return;
            }

            if (!jpMarkers.IsNullOrEmpty())
            {
                popup.SetJackpotProgress(jpMarkers, rewardPin.RequiredHits, rewardPin.Hits);
            }
        }
        
        private async Task CustomizeMiniJackpots(PachinkoHeatBuyDeluxePopup popup, PachinkoRewardPinModel[] rewardPins,
            CancellationToken stopToken)
        {
            for (var i = 0; i < rewardPins.Length; i++)
            {
                PachinkoRewardPinModel rewardPin = rewardPins[i];
                // Index i is both the pin's position in the trimmed array and the popup slot it
                // fills.
                var icon = await _commandFactory.Get<PachinkoPrepareMiniJPIconsCommand>().Execute(rewardPin.Rewards, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    icon.DisposeIfNotNull();
                    return;
                }

                if (icon != null)
                {
                    popup.SetSkuIcon(icon, i);
                }

                var jpMarkers = await _commandFactory.Get<PachinkoCreateJackpotMarkersCommand>().Execute(rewardPin.RequiredHits, 1, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    jpMarkers.DisposeAll();
                    return;
                }

                // Markers go to the popup only when the list is non-empty and has no null entry.
                // Otherwise whatever was created is disposed, since nothing else holds it.
                if (!jpMarkers.IsNullOrEmpty() && jpMarkers.All(m => m != null))
                {
                    popup.SetSkuProgress(jpMarkers, rewardPin.RequiredHits, rewardPin.Hits, i);
                }
                else
                {
                    jpMarkers.DisposeAll();
                }
                
                PachinkoTooltipTextTemplate topTooltipText = await _textProvider.GetTopTooltipText(rewardPin.Rewards, false, true, stopToken, popup);
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }

                // RequiredHits fills both count arguments of the template.
                string text = _textProvider.FormatString(topTooltipText, rewardPin.Rewards, rewardPin.RequiredHits, rewardPin.RequiredHits, popup, false);
                popup.SetSkuText(text.ToUpper(), i);
            }
        }
    }
}
