/*
 * Opens the heroes main gallery as a child of the given controller and waits for it. Execute
 * builds HeroesMainGalleryController through the controller factory, adds it with the overlay
 * factory, and passes back its result.
 */
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Monetization.Utils;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotoCards.MainGallery.Controller;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Extensions;
using BRITEVEX.Shared.Collectibles;

namespace BRITEVEX.SlotoCards.Command
{
    public class OpenSlotoCardsGalleryCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IFeatureProvider _featureProvider;

        public OpenSlotoCardsGalleryCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory,
            IFeatureProvider featureProvider)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _featureProvider = featureProvider;
        }

        public async Task<Monosyne.Unit> Execute(SF.Common.Controllers.Infra.ControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsOpenSettings)
        {
            var result = await controller.CreateAndAddController<HeroesMainGalleryController, Monosyne.Unit>(
                _controllerFactory, _overlayFactory,
                cf => cf.CreateEx<HeroesMainGalleryController>());

            // Result is read only when IsCompleted is true; otherwise Unit.Nothing is returned, so
            // callers always get a value.
            return result.IsCompleted ? result.Result : Monosyne.Unit.Nothing;
        }
    }
}
