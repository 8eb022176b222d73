/*
 * Start free spins popup for free-fall slots that counts the added free spins as the growth of the
 * FreeSpins list between two responses.
 */
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components.PopupsComponents
{
  class StartFreeSpinsPopupComponent : AdditionalStartFreespinPopupComponent
  {
    public StartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
    {
    }

    protected override int CalculateFreeSpinsQuantity(SpinResponseEx current, SpinResponseEx previous)
    {
      // For example, 3 entries in the previous response and 8 in the current one gives 5.
      return current.FreeSpins.Count - previous.FreeSpins.Count;
    }
  }
}
