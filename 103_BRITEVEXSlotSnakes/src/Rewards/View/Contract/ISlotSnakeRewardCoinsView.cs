/*
 * Coin reward popup contract, adding the main and filler containers and the coins text node.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotSnakes.Rewards.View.Contract
{
  public interface ISlotSnakeRewardCoinsView : ISlotSnakeRewardBaseView
  {
    ContainerNode Main { get; }
    ContainerNode FillerAnimation { get; }
    BitmapTextNode Txt_coins { get; }
  }
}
