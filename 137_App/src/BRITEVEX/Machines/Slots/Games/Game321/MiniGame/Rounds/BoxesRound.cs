/*
 * Runs a pick-a-box bonus round. OnInitialize finds the box buttons, the sound control and two
 * text fields in the round scene, then shows the starting values. WaitForResult loops once per
 * pick: it awaits a click, passes it to the processor with a BoxConverter, writes the returned
 * value on the chosen box and updates the totals. OnRestore redraws the boxes already opened and
 * the picks left from saved state. All three share _items, so OnInitialize must run before the
 * other two.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;
using NewMinigameEngine.Selections;
using BRITEVEX.Machines.MiniGames.Common.Rounds;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame.Rounds
{
    /// <summary>
    /// The boxes round of Game321's bonus: the player picks boxes (item_0..item_17) until the server says the round is
    /// finished; each pick's value is written on its box. The result is whether the round ended on a big win.
    /// </summary>
    internal class BoxesRound : BaseRound
    {
        private AbstractButtonNode[] _items;
        private ControlNode _bgSound;
        private BitmapTextNode _totalWin;
        private BitmapTextNode _picks;
        private int _picksLeft = MiniGame.DefaultPicks;

        public BoxesRound() : base(Constants.RoundScene_Path)
        {
        }

        protected override void OnInitialize()
        {
            // The position of each box in _items is the index that ShowBox receives from the
            // server's SelectedIndex.
            _items = PatternNodeSelector.Select<AbstractButtonNode>(Scene, Constants.RoundScene_Items_Pattern, Constants.RoundScene_Items_Count).ToArray();
            _bgSound = Scene.FindById<ControlNode>(Constants.RoundScene_BgSoundId);
            _totalWin = Scene.FindById<BitmapTextNode>(Constants.RoundScene_TxtTotalWinId);
            _picks = Scene.FindById<BitmapTextNode>(Constants.RoundScene_TxtPicksId);
            _totalWin?.ChangeText(MiniGame.DefaultTotalWinPoints);
            _picks?.ChangeText(_picksLeft);
        }

        public void TurnOnBackgroundMusic() => _bgSound?.ToState("default");

        public void TurnOffBackgroundMusic() => _bgSound?.ToState("stop");

        public override async Task<object> WaitForResult(Processor processor)
        {
            while (true)
            {
                // A fresh Selection is made on each pass and unsubscribed once its first result
                // arrives, so every loop handles one pick.
                var selection = new Selection(_items.Cast<ControlNode>());
                var result = await selection.SelectionResult();
                selection.Unsubscribe();
                var box = await processor.Process(result, new BoxConverter());
                ShowBox(box.SelectedIndex, box.LevelAmount);
                _totalWin?.ChangeText(box.TotalWin);
                if (box.Finished)
                    return box.IsBigWin;
                // The counter drops only when the round goes on. With 5 picks left, a non-final
                // pick shows 4, and the finishing pick leaves the counter unchanged.
                _picks?.ChangeText(--_picksLeft);
            }
        }

        public override Task OnRestore(DtoBase dto)
        {
            var restore = (RestoreDto)dto;
            _picksLeft = restore.Picks;
            _picks?.ChangeText(_picksLeft);
            // SelectedIndexes and SelectedValues are read as pairs by position.
            for (var i = 0; i < restore.SelectedIndexes.Length; i++)
                ShowBox(restore.SelectedIndexes[i], restore.SelectedValues[i]);
            return Task.CompletedTask;
        }

        private void ShowBox(int index, object value)
        {
            // An out-of-range index reveals nothing rather than throwing.
            if (index < 0 || index >= _items.Length)
                return;
            _items[index].FindById<BitmapTextNode>(Constants.RoundScene_Items_ValueTxtId)?.ChangeText(value?.ToString());
            _items[index].ToState(Constants.RoundScene_Items_WinValueState);
        }
    }
}
