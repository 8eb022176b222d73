/*
 * Collects the first pending MultiLineBonus for the user and reports whether it worked, plus the
 * seconds until the next store bonus. A visible overlay covers the view while the server collect
 * call runs. An invisible overlay then covers it while the bonus is removed locally, a coins-fly
 * animation plays with the bonus value, and store bonus data is refreshed. A missing view context,
 * no bonus, or a null collect response each yields (false, double.MinValue).
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.UI;
using Core.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.SlotoStore.Service.Interfaces;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoStore.Commands
{
    public class CollectStoreBonusCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IUserBonusService _userBonusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ISlotoStoreDataService _dataService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly InvisibleOverlayFactory _invisibleOverlayFactory;

        public CollectStoreBonusCommand(
            ICommandFactory commandFactory,
            IUserBonusService userBonusService,
            IOverlayFactory overlayFactory,
            InvisibleOverlayFactory invisibleOverlayFactory,
            ISlotoStoreDataService dataService,
            IObservableViewContext observableViewContext)
        {
            _commandFactory = commandFactory;
            _userBonusService = userBonusService;
            _overlayFactory = overlayFactory;
            _invisibleOverlayFactory = invisibleOverlayFactory;
            _dataService = dataService;
            _observableViewContext = observableViewContext;
        }

        /// <summary>
        /// The key is success. The value is TimeToNextBonusSec, read after the refresh, or
        /// double.MinValue when nothing was collected.
        /// </summary>
        public async Task<KeyValuePair<bool, double>> Execute()
        {
            var viewContext = _observableViewContext?.ViewContext;

            // A default token can never be cancelled, so the refresh request below is not tied to
            // any stop signal.
            var stopeToken = default(CancellationToken);

            var storeBonus = _userBonusService
                .GetBonusesInfo(BonusTypeId.MultiLineBonus)
                .FirstOrDefault();

            if (viewContext == null || storeBonus == null)
            {
                return new KeyValuePair<bool, double>(false, double.MinValue);
            }

            CollectUserBonusResponse response;
            // Disposing the overlay hides it as soon as the server call finishes, before the
            // response is checked.
            using (_overlayFactory.Show(viewContext))
            {
                response = await Exec
                    .AsyncBlock(async () => await _userBonusService.Collect(storeBonus.BonusId, storeBonus.BonusType))
                    .Build();
            }

            using (_invisibleOverlayFactory.Show(viewContext))
            {
                if (response != null)
                {
                    // The collected bonus is dropped from the local bonus list before the
                    // animation and refresh start.
                    _userBonusService.RemoveBonus(storeBonus.BonusType, storeBonus.BonusId);
                    _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(
                        new CoinsFlyFixedAnimationParameters(viewContext?.View, storeBonus.GetBonusValue())
                    );

                    // Awaited so that StoreBonus holds the refreshed timer when it is read on the
                    // next line.
                    await _dataService.RequestStoreBonus(stopeToken);
                    return new KeyValuePair<bool, double>(true, _dataService.StoreBonus.TimeToNextBonusSec);
                }
            }

            return new KeyValuePair<bool, double>(false, double.MinValue);
        }
    }
}
