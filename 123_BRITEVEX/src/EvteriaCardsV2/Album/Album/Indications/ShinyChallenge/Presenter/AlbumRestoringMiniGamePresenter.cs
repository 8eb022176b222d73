/*
 * Finds the hero mini-game saved for the album in `Parameters` and asks the owning feature to
 * reopen it. `OnInitialize` starts the work without waiting for it. `LoadHeroGameInfo` fetches the
 * game info, and `RestoreMiniGame` checks it. The check then sends one of two commands: elevator
 * hero ids go to the elevator mini-game, and all other ids go to the puzzle-card game's restore
 * command. The presenter completes itself once that command finishes, and also completes on any
 * exception, so it never stays alive after one attempt.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using EventBus.Extensions.RemoteApi;
    using SF.Common;
    using SF.Common.Logging;
    using SF.Common.UI;
    using SF.Common.UI.ViewContext;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Base;
    using BRITEVEX.PuzzleCardGame.API.Challenge;
    using BRITEVEX.PuzzleCardGame.API.HeroGame.Context;
    using BRITEVEX.ElevatorMiniGame.Api.Constants;
    using BRITEVEX.ElevatorMiniGame.Api.Model;
    using BRITEVEX.ElevatorMiniGame.Api.Parameters;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Interactor;
    using BRITEVEX.EventBusExtensions.Commands;
    using BRITEVEX.HeroGameCore.Api.Model;

    using Monosyne;
    using Core.Utils;

    #endregion

    internal class AlbumRestoringMiniGamePresenter : PresenterBase
    {
        /// <summary>
        /// Passed to the elevator mini-game as the activation source when it is reopened here.
        /// </summary>
        private const string ActivationSource = "RecoveryOnAlbumOpen";
        private readonly IAlbumRestoringMiniGameInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly Parameters _parameters;
        private readonly IViewContextRegister _viewContextRegister;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AlbumRestoringMiniGamePresenter));


        public AlbumRestoringMiniGamePresenter(
                    IAlbumRestoringMiniGameInteractor interactor,
                    IViewContext viewContext,
                    GenericCommandProxy commandProxy,
                    Parameters parameters,
                    IViewContextRegister viewContextRegister)
        {
            _interactor = interactor;
            _viewContext = viewContext;
            _commandProxy = commandProxy;
            _parameters = parameters;
            _viewContextRegister = viewContextRegister;
        }

        /// <summary>
        /// Every stage of the chain gets `DisposeToken`, so disposing the presenter cancels a load
        /// or restore that is still running. The `Catch` also ends in `Complete`, so a failed load
        /// or a failed command closes the presenter the same way a success does.
        /// </summary>
        public async Task<Monosyne.Unit> TryRestoreShinyMiniGame()
        {
            await Observable.FromAsync(LoadHeroGameInfo)
                .Then(RestoreMiniGame, DisposeToken)
                .Then(x => this.Complete(), DisposeToken)
                .Catch(ex => this.Complete(), Monosyne.Unit.Nothing, DisposeToken);
            return Monosyne.Unit.Nothing;
        }

        private Task<HeroGameInfo> LoadHeroGameInfo()
        {
            return _interactor.GetHeroGameInfo(_parameters.AlbumId, DisposeToken);
        }

        /// <summary>
        /// A null info, an id of zero or less, or an empty game type stops the restore. The method
        /// then returns a completed null result instead of throwing, so the chain still moves on to
        /// `Complete`.
        /// </summary>
        private Task<object> RestoreMiniGame(HeroGameInfo heroGameInfo)
        {
            if (heroGameInfo == null ||
                heroGameInfo.Id <= 0 ||
                string.IsNullOrEmpty(heroGameInfo.GameType))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Recovery has been interrupted. HeroGameInfo contains invalid parameters.");
                return Task.FromResult<object>(null);
            }

            var parameters = new HeroGameRestoreParameters(heroGameInfo.Id, _viewContext, DisposeToken);

            // The choice depends on the `HeroId` carried by the restore parameters, not on the raw
            // info. The game type is only forwarded to the elevator path.
            if (ElevatorMiniGameHeroId.SupportedHeroIds.Contains(parameters.HeroId))
            {
                return RestoreElevatorMiniGame(parameters, heroGameInfo.GameType);
            }

            return RestoreHeroMiniGame(parameters);
        }

        private Task<object> RestoreHeroMiniGame(HeroGameRestoreParameters parameters)
        {
            return _commandProxy.Execute("BRITEVEX.PuzzleCardGame", "HeroGameRestore", parameters);
        }

        /// <summary>
        /// The view context stays locked until the show command's task finishes. The `using`
        /// releases the lock only after the awaited `Execute` returns or throws.
        /// </summary>
        private async Task<object> RestoreElevatorMiniGame(HeroGameRestoreParameters parameters, string gameType)
        {
            using (var viewContext = await parameters.ViewContext.Lock())
            {
                var playParameters = new ElevatorMiniGamePlayParameters(viewContext.Id, parameters.HeroId, gameType, ActivationSource, ElevatorMiniGamePlayMode.Activation);
                return await _commandProxy.Execute("BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame", playParameters);
            }
        }

        /// <summary>
        /// The returned task finishes at once. Initialization does not wait for the restore, which
        /// later ends the presenter through `Complete`.
        /// </summary>
        protected override Task OnInitialize()
        {
            var _ = TryRestoreShinyMiniGame();
            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        public class Parameters
        {
            public Parameters(int albumId)
            {
                AlbumId = albumId;
            }

            public int AlbumId { get; }
        }
    }
}
