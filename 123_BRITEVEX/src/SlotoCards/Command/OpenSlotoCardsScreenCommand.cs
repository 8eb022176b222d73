/*
 * Sends an open request either to the album command or to the gallery command. Null settings are
 * logged and produce Unit.Nothing. Otherwise IsNeedGoToAlbum picks the route from the source and
 * the post action.
 */
using System;
using System.Threading.Tasks;
using Core;
using XLog;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotoCards.Command;
using BRITEVEX.Shared.Collectibles;
using Monosyne;

namespace BRITEVEX.SlotoCards.Command
{
    public class OpenSlotoCardsScreenCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenSlotoCardsScreenCommand));

        private readonly ICommandFactory _commandFactory;

        public OpenSlotoCardsScreenCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public Task<Unit> Execute(ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            if (slotoCardsOpenSettings == null)
            {
                Log.Warn("SlotoCards screen can not be opened, because slotoCardsOpenSettings is null");
                return Task.FromResult(Unit.Nothing);
            }
            
            if (IsNeedGoToAlbum(slotoCardsOpenSettings))
            {
                return _commandFactory.Get<OpenSlotoCardsAlbumCommand>().Execute(controller, slotoCardsOpenSettings);
            }
            
            return _commandFactory.Get<OpenSlotoCardsGalleryCommand>().Execute(controller, slotoCardsOpenSettings);
        }

        /// <summary>
        /// Goes to the album when the source is Gallery or CardsReceived, or when the post action
        /// is CollapseFromAlbumBackArrow. Every other combination goes to the gallery, for example
        /// the RootController source that SlotoCardsRootController sends, unless its post action is
        /// the back-arrow one.
        /// </summary>
        private Boolean IsNeedGoToAlbum(CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            if (slotoCardsOpenSettings.CollectiblesOpenAlbumSource == CollectiblesOpenAlbumSource.Gallery)
                return true;
            
            if (slotoCardsOpenSettings.CollectiblesOpenAlbumPostAction == CollectiblesOpenAlbumPostAction.CollapseFromAlbumBackArrow)
                return true;

            if (slotoCardsOpenSettings.CollectiblesOpenAlbumSource == CollectiblesOpenAlbumSource.CardsReceived)
                return true;
            
            return false;
        }
    }
}
