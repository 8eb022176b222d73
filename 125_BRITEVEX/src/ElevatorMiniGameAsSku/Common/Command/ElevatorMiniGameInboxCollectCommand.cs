/*
 * Collects an ElevatorMiniGameAsSku inbox bonus through a chain of gates. First it checks the
 * feature flag, then that the bonus carries sku data. Next it asks the HeroGameCore module, by
 * module and command name, whether the bonus's hero game is available. Only after all three gates
 * pass does it call the bonus service. Every failed gate returns null, and the flag and
 * availability gates also show a GameUnavailable popup, which gives callers one failure value to
 * check.
 */
using BRITEVEX.Bonuses.API.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Command;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.HeroGameCore.Api.Command;
using BRITEVEX.PlayerProfile.API.Interface;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.ElevatorMiniGameAsSku.Common.Command
{
    public class ElevatorMiniGameInboxCollectCommand : IInboxSpecificCollectBonusCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameInboxCollectCommand");

        /// <summary>
        /// A new single-element array is built on each read, so callers cannot alter a shared
        /// instance.
        /// </summary>
        public BonusTypeId[] BonusTypes => new[] { BonusTypeId.ElevatorMiniGameAsSku };

        private readonly IUserBonusService _bonusService;
        private readonly IElevatorMiniGameShowUnavailablePopupCommand _showUnavailablePopupCommand;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IFeatureProvider _featureProvider;

        public ElevatorMiniGameInboxCollectCommand(
            IUserBonusService bonusService,
            IElevatorMiniGameShowUnavailablePopupCommand showUnavailablePopupCommand,
            GenericCommandProxy commandProxy,
            IFeatureProvider featureProvider)
        {
            _bonusService = bonusService;
            _showUnavailablePopupCommand = showUnavailablePopupCommand;
            _commandProxy = commandProxy;
            _featureProvider = featureProvider;
        }
        
        public async Task<CollectUserBonusResponse> Execute(UserBonus userBonus, IViewContext viewContext, CancellationToken stopToken)
        {
            // The feature flag is checked before the bonus is inspected, so a disabled feature
            // shows the popup even for a null or malformed bonus.
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ElevatorMiniGameAsSku))
            {
                await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.GameUnavailable, stopToken, viewContext);
                return null;
            }   
            var sku = userBonus?.SkuUnits?.FirstOrDefault();
            if (sku?.skuData == null)
            {
                Log.Error("userBonus, SkuUnits or skuData is null");
                return null;
            }
            // Sends the command by its string names, asking for a bool result from the sku's
            // heroId.
            var isHeroGameAvailable = await _commandProxy.Execute<bool, int>("BRITEVEX.HeroGameCore", "IsHeroGameAvailable", sku.skuData.heroId);
            // A stop requested during the remote call ends the flow with null before any popup or
            // collect is started.
            if (stopToken.IsCancellationRequested)
                return null;
            if (!isHeroGameAvailable)
            {
                await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.GameUnavailable, stopToken, viewContext);
                return null;
            }
            // Collects by bonus id, passing BonusTypeId.None and true as the service's other two
            // arguments.
            var collectResult = await _bonusService.Collect(userBonus.BonusId, BonusTypeId.None, true);
            // The SomethingWasWrong popup is shown only when collection returned nothing and no
            // stop was requested. Either way the possibly-null result is returned.
            if (collectResult == null && !stopToken.IsCancellationRequested)
                await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.SomethingWasWrong, stopToken, viewContext);
            return collectResult;
        }
    }
}
