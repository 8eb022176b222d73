/*
 * Races several input processors over the same models and returns the result of whichever finishes
 * first. All of them share one token linked to the caller's, so the caller can still cancel them
 * all.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class CompositeInputProcessor<TStartModel, TClickModel> : IInputProcessor<TStartModel, TClickModel>
        where TStartModel : MiniGameStartModel
        where TClickModel : MiniGameClickModel
    {
        private readonly IInputProcessor<TStartModel, TClickModel>[] _processors;

        public CompositeInputProcessor(params IInputProcessor<TStartModel, TClickModel>[] processors)
        {
            _processors = processors;
        }

        public virtual async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, CancellationToken token)
        {
            // With no processors it returns -1 Play at once instead of waiting.
            if (_processors.IsNullOrEmpty())
                return new UserActionResult(-1, UserActionType.Play);

            var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);

            var completedProcessor = await Task.WhenAny(_processors.Select(p => p.WaitForUserInput(resourceProvider, startModel, clickModel, tokenSource.Token)).ToArray());

            // Cancelling the link stops the processors still waiting; for the one- and multi-click
            // processors that means unsubscribing their buttons.
            tokenSource.Cancel();

            // Awaiting the finished task yields its result or rethrows its exception.
            return await completedProcessor;
        }
    }
}
