/*
 * Gives the independent-reels event system component a CashSquad reels-mode selector built from
 * this game's default and independent reels-mode ids. A selector that was already assigned is
 * kept. The selector is in place before base initialization runs.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
  using Slots.Components.MultiEngine;
  using Slots.Games.Common.CashSlotComponents.MultiReelTypes;
  using Icons;

  public class CashSquadIndependentReelEngineEventSystemComponent : MultiIndependentReelEngineEventSystemComponent
  {
    public CashSquadIndependentReelEngineEventSystemComponent(MultiEngineIconRenderObjectComponent iconReelIconRenderObjectComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent) : base(iconReelIconRenderObjectComponent, multiEngineReelConfigComponent)
    {
    }

    protected override void OnInitialize()
    {
      if (CashReelsModeIdSelector == null)
      {
        CashReelsModeIdSelector = new CashSquadReelsModeIdSelector(CashSquadConstants.DefaultReelsModeIds, CashSquadConstants.IndependentReelsModeIds);
      }

      base.OnInitialize();
    }
  }
}
