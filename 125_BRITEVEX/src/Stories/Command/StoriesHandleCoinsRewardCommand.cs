/*
 * Grants the coins part of a story choice's rewards. It takes the first reward whose SKU is coins
 * and shows a coins popup with that amount if the provider created one. It then adds the amount to
 * the real balance, whether or not a popup was shown. Rewards with other SKUs are ignored.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.SceneProvider;

namespace BRITEVEX.Stories.Command
{
    public class StoriesHandleCoinsRewardCommand
    {
        private readonly IBalance _balance;
        
        public StoriesHandleCoinsRewardCommand(IBalance balance)
        {
            _balance = balance;
        }
        
        public async Task Execute(
            StoryRewardModel[] choiceResultRewards,
            IStoriesSceneProvider provider,
            IViewContext viewContext,
            CancellationToken token)
        {
            if (choiceResultRewards.Length == 0)
            {
                return;
            }
            
            var coinsReward = choiceResultRewards.FirstOrDefault(reward => reward.SkuId == SkuId.Coins);
            if (coinsReward != null)
            {
                var rewardView = await provider.CreateCoinsRewardPopup(token);
                // Reads the amount field from the reward's JSON data, so {"amount": 2500} gives
                // 2500.0; if the field is absent, the template's default of 0 is used.
                var winObject = JsonConvert.DeserializeAnonymousType(coinsReward.Data.ToString(), new { amount = 0d });

                if (rewardView != null)
                {
                    rewardView.SetWinAmount(winObject.amount);
                    await viewContext.ShowModal(rewardView.ViewContainer, token,
                        ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
                }

                // The balance is credited after the awaited modal call returns, or straight away
                // when no popup view was created.
                CoinsRewardUpdateBalance(winObject.amount);   
            }
            
        }

        private void CoinsRewardUpdateBalance(double coinsWin)
        {
            // Sets the new real balance silently, passing the win as the second argument, then
            // decreases the delta by the same win; a balance of 1000 with a win of 250 becomes
            // 1250.
            _balance.SetRealBalanceSilent(_balance.RealBalance + coinsWin, coinsWin);
            _balance.DecreaseDelta(coinsWin);
        }
    }
}
