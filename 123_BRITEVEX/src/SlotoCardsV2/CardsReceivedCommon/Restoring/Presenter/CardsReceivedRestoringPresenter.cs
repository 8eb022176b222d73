/*
 * Restores completions during initialization. It reads the known set and album completions from
 * the interactor and passes them to a child CompletionRestoringPresenter. This presenter completes
 * once the child finishes, or if restoring fails.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Completion.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Presenter
{
    using System.Threading.Tasks;

    using Autofac;

    using Monosyne;

    using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
    using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

    internal class CardsReceivedRestoringPresenter : PresenterBase
    {
        private readonly ICardsReceivedRestoringInteractor _interactor;

        public CardsReceivedRestoringPresenter(ICardsReceivedRestoringInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Restore is started without being awaited, so OnInitialize returns at once. Catch
            // makes sure Complete still runs if Restore throws. The exception itself is dropped.
            Observable.FromAsync(Restore).Then(Complete).Catch(ex => Complete());
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Restore()
        {
            // Both completion lists are read synchronously before the child is created.
            var setCompletions = _interactor.GetKnownSetCompletions();
            var albumCompletions = _interactor.GetKnownAlbumCompletions();

            // The await holds Restore until the child's observable finishes, so this presenter
            // completes only after the child does.
            await AddChild<CompletionRestoringPresenter, CompletionRestoringPresenter.Parameters>(
                new CompletionRestoringPresenter.Parameters(setCompletions, albumCompletions)).Observe();

            return Unit.Nothing;
        }
    }
}
