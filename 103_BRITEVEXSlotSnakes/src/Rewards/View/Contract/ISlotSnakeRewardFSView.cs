/*
 * Free-spins reward popup contract, adding text nodes for the spin amount and the total bet.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotSnakes.Rewards.View.Contract
{
  public interface ISlotSnakeRewardFSView : ISlotSnakeRewardBaseView
  {
    BitmapTextNode SpinAmountText { get; }
    BitmapTextNode TotalBetText { get; }
  }
}
