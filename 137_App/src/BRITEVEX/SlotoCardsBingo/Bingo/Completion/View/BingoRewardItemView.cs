using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{
    /// <summary>
    /// One row of the reward screen (regular lines, special lines, full card), over nodes of BingoRewardView: the
    /// row's state machine, and its multiplier (shown and hidden by the view's callbacks, its number in a text
    /// node; the full card's row has none).
    /// </summary>
    public class BingoRewardItemView : IBingoRewardItemView
    {
        private readonly ControlNode _item;
        private readonly Action _showMultiplier;
        private readonly Action _hideMultiplier;
        private readonly ControlNode _multiplierConditions;
        private readonly BitmapTextNode _multiplierNum;

        public BingoRewardItemView(ControlNode item, Action showMultiplier, Action hideMultiplier,
            ControlNode multiplierConditions, BitmapTextNode multiplierNum)
        {
            _item = item;
            _showMultiplier = showMultiplier;
            _hideMultiplier = hideMultiplier;
            _multiplierConditions = multiplierConditions;
            _multiplierNum = multiplierNum;
        }

        public void SetMultiplierValue(string multiplierStr)
        {
            if (_multiplierNum != null)
            {
                _multiplierNum.TextLineRenderer.Text = multiplierStr;
            }
        }

        public Task SetMultiplierState(RewardItemMiltiplierViewState state)
        {
            switch (state)
            {
                case RewardItemMiltiplierViewState.Show:
                case RewardItemMiltiplierViewState.FadeIn:
                    _showMultiplier();
                    break;
                default:
                    _hideMultiplier();
                    break;
            }

            _multiplierConditions?.PostStateMachineEvent(ToEvent(state.ToString()));
            return Task.CompletedTask;
        }

        public Task SetState(RewardItemViewState state)
        {
            _item.PostStateMachineEvent(ToEvent(state.ToString()));
            return Task.CompletedTask;
        }

        private static string ToEvent(string state) => char.ToLowerInvariant(state[0]) + state.Substring(1);
    }
}
