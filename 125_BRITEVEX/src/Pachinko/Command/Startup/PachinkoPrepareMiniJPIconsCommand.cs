/*
 * Builds a holder node with one icon per reward for the mini jackpot display: it creates the icons
 * through PachinkoCreateSkuIconsCommand, customizes them from the reward models and adds them to a
 * PachinkoSkuIconsHolder. It returns null, disposing the icons, on empty or null rewards, missing
 * icons, a failed holder or cancellation, and the caller owns the returned holder.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.IconCustomizer;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoPrepareMiniJPIconsCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IUIFactory _uiFactory;

        public PachinkoPrepareMiniJPIconsCommand(ICommandFactory commandFactory, IUIFactory uiFactory)
        {
            _commandFactory = commandFactory;
            _uiFactory = uiFactory;
        }

        public async Task<AbstractNode> Execute(PachinkoRewardModel[] allRewards, CancellationToken stopToken)
        {
            if (allRewards.Length == 0 || allRewards.Any(r => r == null))
            {
                return null;
            }

            //pick only first bundle
            var rewardModels = allRewards.Any(r => r.SkuId == 968001)
                                   ? new[] {allRewards.First(r => r.SkuId == 968001)}
                                   : allRewards;

            // Rewards with SkuId 968001 are cut down to the first such reward: [A, B(968001),
            // C(968001)] becomes [B], giving one icon and offset 1. Without that SKU all rewards
            // are kept, and more than one reward uses offset 2.
            var idsOffset = rewardModels.Length == 1 ? 1 : 2;

            var icons = await _commandFactory.Get<PachinkoCreateSkuIconsCommand>()
                                             .Execute(rewardModels.Length, idsOffset, stopToken);

            if (stopToken.IsCancellationRequested || icons.IsNullOrEmpty() || icons.Any(i => i == null))
            {
                icons.DisposeAll();
                return null;
            }

            // Icons and reward models are matched by position, since one icon was requested per
            // reward model.
            PachinkoRewardIconCustomizer.PerformBundle(icons.ToArray(), rewardModels);

            var holder = await _uiFactory.CreateAndInitializeAsync<PachinkoSkuIconsHolder>(stopToken);
            if (stopToken.IsCancellationRequested || holder == null)
            {
                icons.DisposeAll();
                holder.DisposeIfNotNull();
                return null;
            }

            holder.AddIcons(icons);
            return holder;
        }
    }
}
