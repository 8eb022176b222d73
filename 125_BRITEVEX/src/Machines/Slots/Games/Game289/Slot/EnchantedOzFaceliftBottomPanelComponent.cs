/*
 * A bottom panel variant that copies the amount of each WinAmountEvent into its total-win info
 * block. It exposes that same block through IShowTotalWinInfoProvider, so other code reads the
 * value written here. The constructor only passes its dependencies to the base class.
 */
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using Core.Controllers.Infra.Events;
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
  internal class EnchantedOzFaceliftBottomPanelComponent : FaceliftBottomPanelComponentOld,
    IShowTotalWinInfoProvider
  {
    public EnchantedOzFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory,
      IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider,
      MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher,
      AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet,
      IInnerCircleAvailableSettings innerCircleAvailableSettings) : base(game, betManager, uiFactory,
      loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature,
      compositeTotalBet, innerCircleAvailableSettings)
    {
    }

    /// <summary>
    /// Does not call base.HandleEvent, so this replaces the base event handling. It returns false
    /// for every event, WinAmountEvent included.
    /// </summary>
    protected override bool HandleEvent(IEvent e)
    {
      if (e is WinAmountEvent)
      {
        ShowTotalWinInfo.SetTotalWin(((WinAmountEvent) e).WinAmount);
      }
      return false;
    }

    /// <summary>
    /// Returns the block that HandleEvent updates.
    /// </summary>
    public IShowTotalWinInfoPresenter GetTotalWinInfoBlock()
    {
      return ShowTotalWinInfo;
    }
  }
}
