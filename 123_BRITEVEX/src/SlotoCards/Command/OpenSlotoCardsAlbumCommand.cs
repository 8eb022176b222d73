/*
 * Opens the archive album, one album, or the gallery, depending on the open settings. Execute
 * rejects null settings and sends the SeeAllArchive post action to the archive controller;
 * everything else goes through OpenAlbum. When the settings name no albums, OpenAlbum looks up the
 * last opened album with GetCollectionModelSafeCommand and writes its id into the settings. The
 * highest listed id is then opened in the album controller if ValidateCollectionAlbumId accepts
 * it; otherwise the gallery command runs. Every branch resolves to Unit.Nothing once the opened
 * controller or command finishes.
 */
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Controllers.Infra;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.V3;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.SlotoCards.Album.Controller;
using BRITEVEX.SlotoCards.Album.Model;
using BRITEVEX.SlotoCards.API.Data;
using BRITEVEX.SlotoCards.MainGallery.Controller;
using BRITEVEX.SlotoCards.MainGallery.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Extensions;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.SlotoCards.Command
{
    public class OpenSlotoCardsAlbumCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenSlotoCardsAlbumCommand));
        
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICommandFactory _commandFactory;
        
        
        public OpenSlotoCardsAlbumCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory,
            ICommandFactory commandFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Null settings are logged and answered with a completed task, not an exception.
        /// </summary>
        public Task<Unit> Execute(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            if (slotoCardsOpenSettings == null)
            {
                Log.Warn("SlotoCards Album can not be opened, because slotoCardsOpenSettings is null");
                return Task.FromResult(Unit.Nothing);
            }

            if (slotoCardsOpenSettings.CollectiblesOpenAlbumPostAction == CollectiblesOpenAlbumPostAction.SeeAllArchive)
            {
                return OpenArchive(controller, slotoCardsOpenSettings);
            }
            
            return OpenAlbum(controller, slotoCardsOpenSettings);
        }

        private async Task<Unit> OpenAlbum(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            // The looked-up id is written into the caller's settings object. Max below then reads
            // it, and the album controller later receives it through WithOpenSettings.
            if (slotoCardsOpenSettings.AffectedAlbums.IsNullOrEmpty())
            {
                var albumId = await GetLastOpenedAlbum(controller);
                // The lookup awaits a network fetch. If the controller was stopped meanwhile,
                // nothing more is opened.
                if (controller.StopToken.IsCancellationRequested)
                    return Unit.Nothing;
                
                slotoCardsOpenSettings.WithAffectedAlbums(albumId);
            }
            
            // With several affected albums the highest id wins; for example {3, 7, 5} opens album
            // 7. The set id is passed through unchanged.
            var albumIdToOpen = slotoCardsOpenSettings.AffectedAlbums.Max();
            var setId = slotoCardsOpenSettings.AffectedSet;
                
            // An id below the first album of the first collection is not opened as an album; the
            // gallery opens instead.
            if (ValidateCollectionAlbumId(albumIdToOpen))
            {
                return await OpenAlbumInCollection(controller, slotoCardsOpenSettings, albumIdToOpen, setId);
            }

            return await OpenGallery(controller, slotoCardsOpenSettings);
        }

        /// <summary>
        /// Shows an overlay over the controller's view while the collection is fetched. The using
        /// block removes it before returning, even when the fetch throws.
        /// </summary>
        private async Task<int> GetLastOpenedAlbum(ControllerBase controller)
        {
            int lastOpenedAlbumId;
            using (_overlayFactory.Show(controller.ViewContext))
            {
                var albumCollection = await _commandFactory.Get<GetCollectionModelSafeCommand>().Execute(controller);
                var lastAlbumIndex = albumCollection.LastOpenedAlbumIndex();
                // A negative index means none and gives id 0, so the flow goes to the gallery.
                lastOpenedAlbumId = lastAlbumIndex >= 0 ? albumCollection.Albums[lastAlbumIndex].AlbumId : 0;
            }
            return lastOpenedAlbumId;
        }

        private Task<Unit> OpenGallery(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            return _commandFactory.Get<OpenSlotoCardsGalleryCommand>().Execute(controller, slotoCardsOpenSettings);
        }

        private async Task<Unit> OpenAlbumInCollection(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings, int albumId, int setId)
        {
            // Awaits until the album controller completes, so the log line and the return come
            // after it.
            await controller.CreateAndAddController<SlotoCardsAlbumController, CollectiblesPopupResult>(
                _controllerFactory, _overlayFactory,
                c => c.WithAlbumId(albumId)
                    .WithSetId(setId)
                    .WithOpenSettings(slotoCardsOpenSettings));

            Log.Info($"SlotoCards Album Controller finished its work.");
            return Unit.Nothing;            
        }

        private async Task<Unit> OpenArchive(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            // The archive controller receives only the open settings, with no album or set id.
            await controller.CreateAndAddController<SlotoCardsArchiveAlbumController, CollectiblesPopupResult>(
                _controllerFactory, _overlayFactory,
                c => c.WithOpenSettings(slotoCardsOpenSettings));

            return Unit.Nothing;
        }

        /// <summary>
        /// Accepts any id at or above FirstCollection.FirstAlbum.Id. For example, with a first id
        /// of 10, id 9 is logged and rejected while 10 passes.
        /// </summary>
        private bool ValidateCollectionAlbumId(int albumId)
        {
            if (albumId < CollectiblesSettings.FirstCollection.FirstAlbum.Id)
            {
                Log.Info($"Album in collection can not be opened, because albumId={albumId} < than {CollectiblesSettings.FirstCollection.FirstAlbum.Id}");
                return false;
            }

            return true;
        }
    }
}
