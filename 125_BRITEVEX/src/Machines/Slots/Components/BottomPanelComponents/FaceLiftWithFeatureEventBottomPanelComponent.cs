/*
 * Routes two extra events into the bottom panel, and the rest go on to the base handler. A feature
 * builder event stores its feature data and hands it to an overridable hook. A manual win amount
 * event writes its amount straight into the total win display.
 */
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary>
    /// Этот класс добавляет в нижнюю панель возможность показывать сколько ВСЕГО получили игрок за выигрыше
    /// (отдельный фичи + во фриспинах)
    /// </summary>
    public class FaceLiftWithFeatureEventBottomPanelComponent : FaceliftBottomPanelComponentOld
    {
        /// <summary>
        /// Holds the last feature data received. It is replaced by each FeatureBuilderEvent and is
        /// never cleared here.
        /// </summary>
        protected FeaturesEventDto FeaturesEventDto;

        public FaceLiftWithFeatureEventBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, 
            IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, 
            AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, 
                eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, 
                eventBusSubscriber)
        {

        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {

            var featureBuilderEvent = e as FeatureBuilderEvent;
            if (featureBuilderEvent != null)
            {
                FeaturesEventDto = featureBuilderEvent.FeaturesEventDto;
                SetFeaturesInfos(FeaturesEventDto);
                // Returns false without calling the base, so the base handler never sees feature
                // builder events.
                return false;
            }

            var manualWinAmountEvent = e as ManualWinAmountEvent;
            if (manualWinAmountEvent != null)
            {
                ShowTotalWinInfo.SetTotalWin(manualWinAmountEvent.WinAmount);
                // Returns true and also skips the base, so the base handler never sees manual win
                // amount events.
                return true;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Does nothing here. An override receives the same object that was just stored in
        /// FeaturesEventDto, once per FeatureBuilderEvent.
        /// </summary>
        protected virtual void SetFeaturesInfos(FeaturesEventDto featuresEventDto)
        {

        }
    }
}
