/*
 * Collects several inbox bonuses in one service call and announces each collected bonus on the
 * event bus. Expired bonuses are dropped before the call. An empty array is returned when the
 * input, the remaining ids or the service response is null or empty.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.EventBusExtensions.Dto;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.PlayerProfile.Inbox.Command
{
	public class InboxBatchCollectBonusesCommand : IInboxBatchCollectBonusesCommand
	{
        readonly IUserBonusService _bonusService;
        readonly IEventBusPublisher _eventBusPublisher;

        public InboxBatchCollectBonusesCommand(IUserBonusService bonusService, IEventBusPublisher eventBusPublisher)
        {
            _bonusService = bonusService;
            _eventBusPublisher = eventBusPublisher;
        }

        public async Task<CollectUserBonusResponse[]> Execute(InboxBonusInnerModel[] models, IViewContext viewContext, CancellationToken stopToken)
        {
            if (models.IsNullOrEmpty())
            {
                return new CollectUserBonusResponse[] { };
            }

            var bonusIds = models.Where(bonus => !bonus.IsExpired).Select(bonus => bonus.BonusId).ToArray();
            if (bonusIds.IsNullOrEmpty())
            {
                return new CollectUserBonusResponse[] { };
            }

            var responses = await _bonusService.BatchCollect(bonusIds);

            if (responses.IsNullOrEmpty())
            {
                return new CollectUserBonusResponse[] {};
            }

            // Publishes one UserBonusCollected event per response. Its Result is the first SKU
            // unit's reward result as text, or an empty string when there are no SKU units or the
            // result is missing.
            foreach (var response in responses)
            {
                var result = string.Empty;
                if (!response.SkuUnitResults.IsNullOrEmpty())
                {
                    result = response.SkuUnitResults[0].RewardResult?.Result?.ToString() ?? string.Empty;
                }

                _eventBusPublisher.Publish(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollected",
                    new BonusCollectedItemParams[]{new BonusCollectedItemParams
                    {
                        SkuId = response.BonusSkuId,
                        Result = result
                    }});
            }

            // The responses are returned as received, so callers see the same items the events
            // were built from.
            return responses;
        }
    }
}
