/*
 * Shiny wand indication logic. It initializes and refreshes user state asynchronously and raises
 * an event when that state updates. It reports enablement, ownership, whether the wand can be
 * applied, time left as a float and the activation count. It opens the wand for a set id and
 * closes the gallery.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Interactor
{
	internal interface IAlbumShinyWandIndicationInteractor
    {
        event Action UserStateUpdated;
        bool IsArchive { get; }
        Task<Unit> Init(CancellationToken cancellationToken);
        Task<Unit> UpdateState(CancellationToken cancellationToken);
        bool IsShinyWandEnabled();
        bool HasShinyWand();
        bool IsAvailableForApply();
        float GetTimeLeft();
        int GetActivationsCount();
        Task<bool> OpenShinyWand(string viewContextId, int setId, CancellationToken cancellationToken);
        void CloseGallery();
    }
}
