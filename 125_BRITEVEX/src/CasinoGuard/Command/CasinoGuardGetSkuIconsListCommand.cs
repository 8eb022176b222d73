/*
 * Builds lists of scene nodes that show reward SKU icons for two screens, a stolen list and a
 * stash list. Both public methods fill a fresh list through CreateIcons. CreateIcons loads the
 * asset tag once, then adds one icon per reward with a plus node between neighbouring icons. The
 * stolen list also gets a title node in front. On cancellation, every node created so far is
 * disposed and the list is cleared before the exception is rethrown, so the caller never receives
 * a partial list from a cancelled run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.SKUsIcons.Factory;
using XLog;

namespace BRITEVEX.CasinoGuard.Command {
    public class CasinoGuardGetSkuIconsListCommand {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardGetSkuIconsListCommand));
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly CasinoGuardStashSkuIconsFactory _stashSkuIconsFactory;
        private readonly CasinoGuardStolenSkuIconsFactory _stolenSkuIconsFactory;

        public CasinoGuardGetSkuIconsListCommand(ICasinoGuardViewFactory viewFactory,
            CasinoGuardStashSkuIconsFactory stashSkuIconsFactory,
            CasinoGuardStolenSkuIconsFactory stolenSkuIconsFactory) {
            _viewFactory = viewFactory;
            _stashSkuIconsFactory = stashSkuIconsFactory;
            _stolenSkuIconsFactory = stolenSkuIconsFactory;
        }

        public async Task<List<AbstractNode>> CreateStolenSkuIcons(string assetTag, CasinoGuardRewardModel[] rewards,
            CancellationToken cancellationToken) {
            List<AbstractNode> icons = new List<AbstractNode>();
            try {
                await CreateIcons(icons, _stolenSkuIconsFactory, assetTag, rewards, cancellationToken);
                // The title is created after the icons because CreateAndAddTitle adds it only when
                // at least one icon was made.
                await CreateAndAddTitle(icons, assetTag, cancellationToken);
            }
            catch (OperationCanceledException) {
                Log.Info("SKU icons list creation canceled");
                icons.DisposeAll();
                icons.Clear();
                throw;
            }

            return icons;
        }

        public async Task<List<AbstractNode>> CreateStashIcons(string assetTag, CasinoGuardRewardModel[] rewards,
            CancellationToken cancellationToken) {
            var icons = new List<AbstractNode>();
            try {
                // Rewards whose SkuId casts to 0 are left out of the stash list before any icon is
                // created.
                await CreateIcons(icons, _stashSkuIconsFactory, assetTag,
                    rewards.Where(reward => (ulong) reward.SkuId != 0).ToArray(),
                    cancellationToken);
            }
            catch (OperationCanceledException) {
                Log.Info("SKU icons list creation canceled");
                icons.DisposeAll();
                icons.Clear();
                throw;
            }

            return icons;
        }

        private async Task CreateAndAddTitle(List<AbstractNode> icons, string assetTag, CancellationToken token) {
            try {
                // An empty list gets no title, so a stolen list with no icons stays empty.
                if (icons.Count > 0) {
                    var el = await _viewFactory.Create<CasinoGuardMoleHolder>(assetTag, token);
                    // Index 0 puts the title before every icon and plus node. A resource error
                    // here is logged and rethrown, unlike per-icon resource errors.
                    icons.Insert(0, el);
                }
            }
            catch (CasinoGuardResourceException e) {
                Log.Error(e.Message);
                throw;
            }
        }

        private async Task CreateIcons(List<AbstractNode> icons, ICasinoGuardSkuIconFactory iconFactory,
            string assetTag, CasinoGuardRewardModel[] rewards, CancellationToken cancellationToken) {
            // The asset is loaded once, before any icon or plus node is created from it.
            await _viewFactory.Load(assetTag, cancellationToken);
            //Be aware: .Select would not dispose disposable if exception occurs
            foreach (var reward in rewards) {
                try {
                    await CreateAndAddIcon(icons, iconFactory, assetTag, cancellationToken, reward);
                }
                //The only exception will not propergate to have at least some sku icons in the list
                catch (CasinoGuardResourceException e) {
                    // Only resource errors are caught here. OperationCanceledException and any
                    // other exception end the loop and reach the caller.
                    Log.Error(e.Message);
                }
            }
        }

        private async Task CreateAndAddIcon(List<AbstractNode> icons, ICasinoGuardSkuIconFactory iconFactory,
            string assetTag, CancellationToken cancellationToken, CasinoGuardRewardModel reward) {
            // The icon node is added first, and a plus node is then inserted just before it
            // whenever an icon already exists. Tracing three rewards: [A], then [A,B] with a plus
            // at index 1 giving [A,+,B], then [A,+,B,C] with a plus at index 3 giving [A,+,B,+,C].
            var view = await iconFactory.Create(assetTag, reward, cancellationToken);
            icons.Add(view.Node);
            if (icons.Count > 1) {
                var el = await iconFactory.CreatePlus(assetTag, cancellationToken);
                icons.Insert(icons.Count - 1, el);
            }
        }
    }
}
