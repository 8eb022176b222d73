/*
 * Declares two album interactors. The first fetches hero game info for an album. The second drives
 * the shiny challenge indication: it exposes enablement, the hero, the regular and challenge album
 * ids, and game availability, readiness and ready time. It also initializes the challenge, plays
 * two mini games, checks whether an album is archived, and sets a lock against force closing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.HeroGameCore.Api.Model;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Interactor
{
    internal interface IAlbumRestoringMiniGameInteractor
    {
        Task<HeroGameInfo> GetHeroGameInfo(int albumId, CancellationToken cancellationToken);
    }

    public interface IAlbumShinyChallengeIndicationInteractor
	{
        bool IsShinyChallengeEnabled { get; }

        int HeroId { get; }
        bool HasActiveHero { get; }
        int RegularAlbumId { get; }
        int ChallengeAlbumId { get; }
        bool HasChallenge { get; }
        
        bool IsGameAvailable { get; }
        bool IsGameReady { get; }
        DateTime GameReadyTime { get; }
        
        Task<Unit> InitializeChallenge(CancellationToken cancellationToken);

        Task<Unit> PlayPuzzleGame(IViewContext viewContext, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike PlayPuzzleGame, this takes a view context id string rather than an IViewContext,
        /// and no cancellation token.
        /// </summary>
        Task<Unit> PlayElevatorMiniGame(string viewContextId);

        Task<bool> IsAlbumArchived(int regularAlbumId, CancellationToken cancellationToken);

        void SetAlbumLockForForceClosing(bool value);
    }
}
