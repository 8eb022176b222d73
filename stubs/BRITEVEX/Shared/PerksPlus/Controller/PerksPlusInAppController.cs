// Stand-in for the shared perks-plus controller (BRITEVEX.Shared.PerksPlus.Controller.PerksPlusInAppController): on a
// purchase popup that shows the perks-plus indication, the indication is shown while the player's segment has the
// feature and its promotion runs, and hidden otherwise; a tap on it pulls the in-app messages of the popup's trigger
// (with the popup's event value), which the in-app messages show.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.PerksPlus.View;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.PerksPlus.Controller
{
    public class PerksPlusInAppController : ControllerBase
    {
        private readonly Parameters _parameters;
        private readonly IFeatureProvider _featureProvider;
        private readonly IPromotionProvider _promotionProvider;
        private readonly Lazy<IPullUserMessagesForSpecifiedTriggerCommand> _pullUserMessages;

        public PerksPlusInAppController(Parameters parameters, IFeatureProvider featureProvider, IPromotionProvider promotionProvider,
            Lazy<IPullUserMessagesForSpecifiedTriggerCommand> pullUserMessages)
        {
            _parameters = parameters;
            _featureProvider = featureProvider;
            _promotionProvider = promotionProvider;
            _pullUserMessages = pullUserMessages;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            var active = _featureProvider.IsSegmentIdEnabled(_parameters.Feature) &&
                         (_promotionProvider.Promotions?.IsEnabled(_parameters.Promotion) ?? false);
            if (active)
                _parameters.View.ShowPerksPlusIndication();
            else
                _parameters.View.HidePerksPlusIndication();
            _parameters.View.PerksPlusButtonClicked += OnPerksPlusButtonClicked;
        }

        protected override void OnStop()
        {
            _parameters.View.PerksPlusButtonClicked -= OnPerksPlusButtonClicked;
        }

        protected override void OnDispose()
        {
        }

        private async void OnPerksPlusButtonClicked()
        {
            await _pullUserMessages.Value.Execute(_parameters.EventType, _parameters.EventValue);
        }

        public class Parameters
        {
            public Parameters(IPerksPlusView view, InAppEventType eventType, GameFeature feature, GamePromotion promotion, string eventValue)
            {
                View = view;
                EventType = eventType;
                Feature = feature;
                Promotion = promotion;
                EventValue = eventValue;
            }

            public IPerksPlusView View { get; }

            public InAppEventType EventType { get; }

            public GameFeature Feature { get; }

            public GamePromotion Promotion { get; }

            public string EventValue { get; }
        }
    }

    public class PerksPlusInAppControllerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PerksPlusInAppController>().ExternallyOwned();
        }
    }
}
