/*
 * Runs one five-item pick round. It loads the scene for its round index, binds the item buttons,
 * waits for the player's pick, and sends the pick through the processor to get a round result. It
 * then plays the reveal: first the picked item's win or lose sequence, then all other items
 * dimming in parallel with their values, then a 2000 wait, and finally the background sound is
 * stopped. Restoring replays only the reveal from a saved result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;
using NewMinigameEngine.Selections;
using BRITEVEX.Machines.MiniGames.Common.Rounds;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game001.MiniGame.Rounds
{
	internal class GameRound : BaseRound
	{
        protected const int ItemsCount = 5;
		protected readonly int _roundIndex;
		protected SelectionItem[] _items;
		protected BitmapTextNode _totalWin;
	    protected ControlNode _sound;

		/// <summary>
		/// The scene path embeds the round index, so an index of 2 loads bonus/round2/scene.object.
		/// </summary>
		public GameRound(int roundIndex) : base($"bonus/round{roundIndex}/scene.object")
		{
			_roundIndex = roundIndex;
		}

		protected override void OnInitialize()
		{
		    // Items are found by the item_{0} pattern with ItemsCount. Their array order is the
		    // index space that UserSelection and the reveal's values list refer to.
		    _items = PatternNodeSelector.Select<AbstractButtonNode>(this.Scene, "item_{0}", ItemsCount).Select(btn => new SelectionItem(btn)).ToArray();
		    _totalWin = Scene.FindById<BitmapTextNode>("total_win_text");
            _sound = Scene.FindById<ControlNode>("background_sound");
			// The total starts at 0 and changes only through the win sequence or SetTotalWin.
			_totalWin.ChangeText(0);
		}

		public override async Task<object> WaitForResult(Processor processor)
		{
		    _sound.ToState("default");
			var roundDto = await ReceiveData(processor);
		    await PlayRoundAnimation(roundDto);
			return roundDto;
		}

		private async Task<GameRoundDto> ReceiveData(Processor processor)
		{
			var selection = new Selection(_items.Select(b => b.Item));
			var converter = new GameRoundConverter();
			var result = await selection.SelectionResult();
			selection.Unsubscribe();
			// The raw selection becomes a GameRoundDto through the converter, and the reveal waits
			// for this result.
			return await processor.Process(result, converter);
		}

		private async Task PlayRoundAnimation(GameRoundDto roundDto)
		{
			// UserSelection indexes _items directly, so it must be a valid item index.
			var item = _items[roundDto.UserSelection];
			await Scene.StartSequenceAsync(
                roundDto.LevelAmount > 0 ? PlayWinAnimation(item.Item, roundDto) : PlayLoseAnimation(item.Item, roundDto),
				PlayDimAnimation(roundDto.Icons, roundDto.UserSelection),
				Act.Wait(2000f)
			);
			_sound.ToState("stop");
        }

	    public override async Task OnRestore(DtoBase dto)
	    {
	        // With no saved result, restore does nothing. Otherwise it replays the reveal without
	        // waiting for a new pick.
	        if (dto == null) return;

	        await PlayRoundAnimation((GameRoundDto)dto);
	    }

	    protected virtual AbstractIntervalAction PlayWinAnimation(ControlNode selectedItem, GameRoundDto dto)
		{
			return new SeriesAction(
				Act.Text(selectedItem, dto.LevelAmount),
                Act.ChangeStateAndWait(selectedItem, "win"),
				Act.Text(_totalWin, dto.TotalWin));
		}

	    protected virtual AbstractIntervalAction PlayLoseAnimation(ControlNode selectedItem, GameRoundDto dto)
	    {
            return new SeriesAction(
                Act.ChangeStateAndWait(selectedItem, "lose"));
        }

	    protected AbstractIntervalAction PlayDimAnimation(IReadOnlyList<long> values, int selectedIndex)
	    {
	        var parallel = new List<AbstractIntervalAction>();
            // Every item except the picked one is revealed, and each item's state change runs in
            // parallel with AdditionalAction for that index.
            for (int i = 0; i < _items.Length; i++)
	        {
	            if (i == selectedIndex) continue;

	            var item = _items[i];
	            AbstractIntervalAction z;
                // values is indexed by item position, so it needs at least as many entries as
                // _items.
                var value = values[i];
	            // A positive value such as 20 is written on the item before win_dim, while zero or
	            // a negative value uses lose_dim with no text change.
	            if (value > 0)
	            {
	                item.Item.ChangeText(value);
	                z = Act.ChangeStateAndWait(item.Item, "win_dim");
	            }
	            else
	                z = Act.ChangeStateAndWait(item.Item, "lose_dim");

	            parallel.Add(new ParallelInterval(z, AdditionalAction(i)));
	        }

	        return new ParallelInterval(parallel);
	    }

	    /// <summary>
	    /// The default extra action is a zero-length wait, so the base round adds nothing to each
	    /// dimmed item.
	    /// </summary>
	    protected virtual AbstractIntervalAction AdditionalAction(int index)
	    {
	        return Act.Wait(0f);
	    }

        public void SetTotalWin(long value)
        {
            _totalWin.ChangeText(value);
        }
    }
}
