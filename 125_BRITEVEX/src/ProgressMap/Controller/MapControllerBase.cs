/*
 * Serves as the base for progress map popup controllers that complete with a MapControllerResult.
 * The constructor resolves a per-skin popup resource provider and config provider by casting
 * SkinId to MapPopupKind, and keeps the map and chips services for subclasses. A subclass must
 * assign Popup before calling ShowPopup, which wraps the popup display between BeforeShowMapPopup
 * and AfterShowMapPopup. Before the show, the info button is hooked to open the rules controller
 * and, if the popup also implements IClanPresenter, a ClanIntegrationController child is added.
 * After the show, both steps are undone.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Log;
using Core.Utils;
using Autofac;
using ContentSystem.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Games.Api.Configs;
using BRITEVEX.Games.API.Games;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.Service;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.ProgressMap.Registration;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using BRITEVEX.ProgressMap.Controller;

namespace BRITEVEX.ProgressMap.Controller
{

    public abstract class MapControllerBase : UIControllerWithResultBase<MapControllerResult>
    {
        protected readonly int SkinId;

        protected readonly IProgressMapService MapService;
        protected readonly IMapSelectionResourceProvider ResourceProvider;
        protected readonly ControllerFactory ControllerContext;
        protected readonly IChipsService ChipsService;
        protected IMapSelectionConfigProvider ConfigProvider;
        /// <summary>
        /// Exists only around a popup show: created in BeforeShowMapPopup, then removed and cleared
        /// in AfterShowMapPopup.
        /// </summary>
        private ClanIntegrationController _clanController;

        /// <summary>
        /// Assigned by subclasses. ShowPopup and BeforeShowMapPopup dereference it, while OnDispose
        /// also accepts null.
        /// </summary>
        protected MapSelectionPopupBase Popup;

        protected MapControllerBase(Parameters parameters, UIFactory uiFactory, IOverlayFactory overlayFactory,
            IProgressMapService mapService, IChipsService chipsService,
            MapSelectionPopupActivator activator, MapSelectionConfigActivator configActivator,
            ControllerFactory controllerContext) : base(uiFactory, overlayFactory)
        {
            MapService = mapService;

            SkinId = parameters.SkinId;
            ResourceProvider = activator.Activator((MapPopupKind) SkinId);
            ControllerContext = controllerContext;
            ChipsService = chipsService;
            ConfigProvider = configActivator.Activator((MapPopupKind)SkinId);
        }

        protected override void OnInitialize()
        {}

        protected override void OnStart()
        {}

        protected override void OnStop()
        {}

        protected override void OnDispose()
        {
           Popup.DisposeIfNotNull();
        }

        protected async Task<OperationResult<MapSelectionPopupResult>> ShowPopup(MapModel model, ChipsDtoModel chipsModel)
        {
            BeforeShowMapPopup();

            // The popup receives model and chips data through the factory lambda.
            // AfterShowMapPopup runs only after this awaited show operation returns.
            OperationResult<MapSelectionPopupResult> operationResult =
                await this.CreateAndShowPopup(OverlayFactory,
                                              () => Popup.WithData(model, chipsModel),
                                              ViewContext,
                                              SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());

            AfterShowMapPopup();
            return operationResult;
        }

        protected virtual void BeforeShowMapPopup()
        {
            Popup.InfoButtonClicked += ShowMapRules;
            // Only popups that implement IClanPresenter get clan integration; for any other popup
            // this block is skipped.
            var clan = (Popup as IClanPresenter);
            if (clan != null)
            {
                _clanController =
                    ControllerContext.CreateEx<ClanIntegrationController>(
                                                new ClanIntegrationController.Parameters(
                                                    Popup as IClanPresenter,SkinId)).Build();
                // Registered as a child controller of this one for the time the popup is shown.
                AddController(_clanController);
            }
        }

        protected virtual void AfterShowMapPopup()
        {
            Popup.InfoButtonClicked -= ShowMapRules;
            if (_clanController != null)
            {
                // Removing and nulling lets the next ShowPopup build a fresh clan controller, and
                // the null check makes this a no-op for popups without clan support.
                RemoveController(_clanController);
                _clanController = null;
            }
        }

        /// <summary>
        /// Info button handler: opens MapRulesController in a child view context, giving it the
        /// resource provider and the holder node that the button event supplies.
        /// </summary>
        protected async void ShowMapRules(ContainerNode holder)
        {
            await this.CreateAndAddController<MapRulesController, Unit>(ControllerContext, OverlayFactory,
                cf => cf.CreateEx<MapRulesController>(new MapRulesController.Parameters(ResourceProvider, holder)),
                null, null, ViewContext.CreateChild(default(CancellationToken)));
        }


        /// <summary>
        /// SkinId selects the per-skin providers; SuppressPopup defaults to false.
        /// </summary>
        public class Parameters
        {
            public readonly int SkinId;
            public readonly bool SuppressPopup;

            public Parameters(int skinId, bool suppressPopup=false)
            {
                SkinId = skinId;
                SuppressPopup = suppressPopup;
            }
        }
    }
}
