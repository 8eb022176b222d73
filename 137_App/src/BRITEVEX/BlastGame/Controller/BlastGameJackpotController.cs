using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Command;
using BRITEVEX.BlastGame.UI.Popups;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Model.Rewards;
using XLog;

namespace BRITEVEX.BlastGame.Controller
{
    /// <summary>
    /// The blast board's progressive jackpots (named by BlastGameModule and BlastGamePopupController, in no file): on
    /// start, one holder per jackpot of the board's jackpot model, dressed from its asset
    /// (BlastGameJackpotAssetKeyBuilder: its name, colour and background) and placed on the board, the board's jackpot symbols
    /// coloured as their holder; then JackpotInitialized (JackpotFailed when a holder cannot be made). A jackpot symbol
    /// picked flies to its holder's next empty item and fills it; the amounts grow as the pick's jackpot reward says,
    /// and a jackpot won shows its win popup until its collect button is pressed.
    /// </summary>
    public class BlastGameJackpotController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BlastGameJackpotController));

        private readonly BlastGameJackpotControllerParameters _parameters;
        private readonly IUIFactory _uiFactory;
        private readonly ICommandFactory _commandFactory;
        private JackpotHolderView[] _holders = new JackpotHolderView[0];
        private PickGameJackpotRewardModel _reward = PickGameJackpotRewardModel.Empty;

        public event Action JackpotInitialized = () => { };
        public event Action JackpotFailed = () => { };

        public BlastGameJackpotController(BlastGameJackpotControllerParameters parameters, IUIFactory uiFactory,
            ICommandFactory commandFactory)
        {
            _parameters = parameters;
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
        }

        private string JackpotId => _parameters.BlastGameFeatureModel.JackpotModel.JackpotId;

        protected override async void OnStart()
        {
            try
            {
                var jackpots = _parameters.BlastGameFeatureModel.JackpotModel.Jackpots;
                var customization = _commandFactory.Get<BlastGamePopupCustomizationCommand>();
                _holders = new JackpotHolderView[jackpots.Length];
                for (var i = 0; i < jackpots.Length; i++)
                {
                    var holder = await _uiFactory.CreateAndInitializeAsync<JackpotHolderView>(StopToken);
                    await customization.TryCustomizeAsTextAndMedia(BlastGameJackpotAssetKeyBuilder.GetAssetKey(JackpotId, jackpots[i].Index),
                        BlastGameDynamicAssetsComposer.JackpotTextAssets, BlastGameDynamicAssetsComposer.JackpotImageAssets, holder, StopToken);
                    holder.SetData(jackpots[i]);
                    _parameters.SetJackpotAction(i, holder);
                    _holders[i] = holder;
                }
                if (!IsControllerAlive)
                    return;
                foreach (var item in _parameters.BlastGameFeatureModel.BoardInfoModel.Items.Where(x => x.Type == PickGameItemType.Jackpot))
                {
                    _parameters.PrepareJackpotSymbolAction(item.Position, _holders.FirstOrDefault()?.ColorState ?? string.Empty);
                }
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, $"BlastGame: jackpots could not be shown: {e.Message}");
                if (IsControllerAlive)
                    JackpotFailed();
                return;
            }
            JackpotInitialized();
        }

        /// <summary>Reads the pick's jackpot reward (Empty when it has none) and points the symbol's flight at its holder.</summary>
        public void HandleJackpot(PickGamePickItemModel pickResult)
        {
            _reward = pickResult.RewardInfoList.OfType<PickGameJackpotRewardModel>().FirstOrDefault() ?? PickGameJackpotRewardModel.Empty;
            var holder = Holder(_reward.ProgressedJackpotIndex);
            if (holder != null)
            {
                _parameters.PrepareJackpotSymbolAction(pickResult.Item.Position, holder.ColorState);
                _parameters.SetJackpotSymbolFlyDestination(holder.GetPositionOfItemToCollect());
            }
        }

        public Task CollectJackpotItem(PickGamePickItemModel pickResult)
        {
            foreach (var jackpot in _reward.Jackpots)
            {
                Holder(jackpot.Index)?.UpdateJackpot(jackpot);
            }
            return pickResult.Item.Type == PickGameItemType.Jackpot
                ? Holder(_reward.ProgressedJackpotIndex)?.CollectItem() ?? Task.CompletedTask
                : Task.CompletedTask;
        }

        public async Task ShowJackpot(PickGamePickItemModel pickResult)
        {
            if (_reward.JackpotWin == PickGameJackpotWinModel.Empty || _reward.JackpotWin.RewardAmount <= 0)
                return;
            var popup = await _uiFactory.CreateAndInitializeAsync<BlastGameJackpotWinPopup>(StopToken);
            await _commandFactory.Get<BlastGamePopupCustomizationCommand>().TryCustomizeAsText(
                BlastGameJackpotAssetKeyBuilder.GetAssetKey(JackpotId, _reward.ProgressedJackpotIndex),
                BlastGameDynamicAssetsComposer.JackpotTextAssets, popup, StopToken);
            popup.SetRewardAmount(_reward.JackpotWin.RewardAmount);
            popup.CollectButtonClicked += _ => popup.DoClose();
            await ViewContext.Show<Unit, AbstractNode>(popup, StopToken, null);
            popup.Dispose();
        }

        private JackpotHolderView Holder(int jackpotIndex) => _holders.FirstOrDefault(h => h != null && h.JackpotIndex == jackpotIndex);
    }
}
