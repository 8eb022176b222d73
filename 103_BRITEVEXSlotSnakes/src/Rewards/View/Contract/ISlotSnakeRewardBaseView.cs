/*
 * Contract shared by the reward popups: an Opened event, an OK button, showing and resetting the
 * main content, and DoClose to finish with a Unit result.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotSnakes.Rewards.View.Contract
{
  public interface ISlotSnakeRewardBaseView : IPresenterView, IContentViewWithResult<Unit, AbstractNode>
  {
    event Action Opened;
    ButtonNode OkBtn { get; }

    void ShowMain();
    void ResetMain();

    void DoClose(Unit unit);
  }
}
