/*
 * Runs the steps that follow a completed set, one after another: it applies the set reward, shares
 * the set if the player chose to, shows the wild card for branded sets, and then completes. The
 * steps are chained with Observable.FromAsync and Then, so each one starts only after the previous
 * task finishes. The empty Catch near the end takes a failure from any earlier step and yields
 * Unit.Nothing, so the final Complete call is still reached. All three steps read their inputs
 * from the same Parameters object.
 */
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.SlotoCardsV2.Integration.WildCard;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing;
using BRITEVEX.Viper;
using Monosyne;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletedResult.Presenter
{
    internal class SetCompletedResultPresenter : PresenterBase
    {
        private readonly Parameters _parameters;
        private readonly IViewContext _viewContext;
        private readonly IProcessSetRewardsCommand _processSetRewardsCommand;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IShareSetCommand _shareSetCommand;

        public SetCompletedResultPresenter(Parameters parameters, IViewContext viewContext, IProcessSetRewardsCommand processSetRewardsCommand, GenericCommandProxy commandProxy, IShareSetCommand shareSetCommand)
        {
            _parameters = parameters;
            _viewContext = viewContext;
            _processSetRewardsCommand = processSetRewardsCommand;
            _commandProxy = commandProxy;
            _shareSetCommand = shareSetCommand;
        }

        protected override Task OnInitialize()
        {
            // OnInitialize does not wait for this chain. The chain runs on its own and is tied to
            // DisposeToken. Because the Catch comes before the last Then, a failure in rewards,
            // share or wild card skips the steps after it but does not stop Complete.
            Observable.FromAsync(() => ProcessSetRewards())
                .Then(_ => ProcessShare(_viewContext, _parameters.CompletedResult, _parameters.CompletedSet), DisposeToken)
                .Then(_ => ProcessWildCard(_viewContext, _parameters.CompletedSet.Branded), DisposeToken)
                .Catch<Unit>(ex => { return; }, Unit.Nothing, DisposeToken)
                .Then(x => Complete(), DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private Task<Unit> ProcessSetRewards()
        {
            // A null SetReward means there is nothing to apply, so this step resolves at once and
            // the chain moves on to sharing.
            if (_parameters.SetReward == null)
            {
                return Task.FromResult(Unit.Nothing);
            }

            return _processSetRewardsCommand.Execute(_parameters.SetReward);
        }

        private Task<Unit> ProcessShare(IViewContext viewContext, SetCompletionResult result, SetCompletionInfo setInfo)
        {
            // Sharing needs a view context that is still alive. Without one, the step resolves as
            // a no-op instead of failing the chain.
            if (viewContext == null || !viewContext.IsAlive)
            {
                return Task.FromResult(Unit.Nothing);
            }

            // Only the CloseAndShare result triggers the share command. Every other
            // SetCompletionResult skips it.
            if (result != SetCompletionResult.CloseAndShare)
            {
                return Task.FromResult(Unit.Nothing);
            }

            return _shareSetCommand.Execute(setInfo, viewContext, DisposeToken);
        }

        private async Task<Unit> ProcessWildCard(IViewContext viewContext, bool branded)
        {
            // The branded check runs before the view-context check, so unbranded sets never look
            // at the view at all.
            if (!branded)
            {
                return Unit.Nothing;
            }

            if (viewContext == null || !viewContext.IsAlive)
            {
                return Unit.Nothing;
            }

            // The wild card is shown through the generic command proxy, addressed by module and
            // command name. It plays in DontMutePlayers mode with an empty string list.
            await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", 
                new ShowWildCardContext(viewContext, WildCardPlayMode.DontMutePlayers, new List<string>()));
            
            return Unit.Nothing;
        }

        /// <summary>
        /// Holds the immutable inputs for the presenter. SetReward may be null; CompletedResult
        /// decides whether sharing happens.
        /// </summary>
        public class Parameters
        {
            public Parameters(SetReward setReward, SetCompletionInfo completedSet, SetCompletionResult completedResult)
            {
                SetReward = setReward;
                CompletedSet = completedSet;
                CompletedResult = completedResult;
            }

            public SetReward SetReward { get; }
            public SetCompletionInfo CompletedSet { get; }
            public SetCompletionResult CompletedResult { get; }
        }
    }
}
