using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Newtonsoft.Json;
using SF.Common.Model;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Model.Service;
using BonusLaunchModes = BonusGame.Api.Model.Dto.BonusLaunchModes;

namespace BRITEVEX.Stories.Command
{
    /// <summary>
    /// Turns each bonus-game reward of a story choice into a postponed inline bonus game on the
    /// event bus.
    /// </summary>
    public class StoriesHandleMfeRewardsCommand
    {
        private readonly IEventBusService _eventBusService;
        
        public StoriesHandleMfeRewardsCommand(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }
        
        public async Task Execute(
            StoryRewardModel[] choiceResultRewards,
            CancellationToken token)
        {
            if (choiceResultRewards.Length == 0)
            {
                return;
            }
            
            var bonusRewards = choiceResultRewards
                .Where(reward => reward.SkuId == SkuId.BonusGame)
                .ToArray();
                
            // Rewards are handled one at a time; cancellation stops before the next reward,
            // leaving later ones unpublished.
            foreach (var reward in bonusRewards)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                // Unlike the coins reward, bonus-game data is read from Result rather than Data.
                var dto = JsonConvert.DeserializeObject<StoryBonusGameRewardDto>(reward.Result.ToString());
                var bonusGameData = new BonusGameData()
                {
                    Guid = dto.gameUid,
                    Type = dto.gameType,
                    LaunchMode = BonusLaunchModes.Inline
                };
                    
                // The order matters: the postponed game is queued first, then the slot is told to
                // start it, then we wait for the cut scene to close.
                _eventBusService.Publish(
                    // Namespace of the BonusGame EventBus channel
                    "BRITEVEX.BonusGame",
                    
                    // Name of the BonusGame event to mark it as Postponed
                    "PostponedStartBonusGame",
                    
                    // BonusGameData object of previously received bonus game dto from API to initialize all bonus game parameters
                    bonusGameData);

                _eventBusService.PublishSimple(
                    // Namespace of the StoriesSlot EventBus channel
                    "BRITEVEX.StoriesSlot",
                    
                    // Name of the StoriesSlot event to mark it as ready to start BonusGame coming next
                    "StartBonusGameRequest");

                await _eventBusService.PublishRequest<UnitSerializable>(
                    // Namespace of the StoriesSlot EventBus channel
                    "BRITEVEX.StoriesSlot",

                    // Name of the StoriesSlot event to mark it as closed after start of the BonusGame
                    "CutSceneFinished")
                    
                    // Here using of await operator is mandatory to prevent parallel launch of next bonus game (if it exists) 
                    .Task;
            }
        }
    }
}
