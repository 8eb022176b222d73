/*
 * Plays the climb through four rows of seven pickable items, one pick per row. OnStart or
 * OnRestore must run before WaitForResult, because they set the pick count, the current row, the
 * card order and the active Selection. WaitForResult sends each pick to the processor and writes
 * the returned icons and total win into the scene. It then animates the result and either moves up
 * a row or stops. A win or big win on the last row sets IsWin, and a lose ends the loop. The card
 * shown under an item is picked from _cardIndexes: the current row's entry for wins, and another
 * row's entry for loses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content.Base;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;
using NewMinigameEngine.Selections;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame.Rounds
{
	public class DragonQuestRound : SceneBase
	{
		private const string RoundPathTemplate = "bonus/round{0}/scene.object";

		private const string CardContName = "card_cont";

		private const int PicksPerRound = 1;

		private ControlNode _bgSound;

		private ControlNode _itemSound;

		private ControlNode[] _rows;

		private ControlNode[] _itemRows;

		private List<SelectionItem[]> _itemRowsItems;

		private AbstractNode _totalWin;

		/// <summary>
		/// Pairs each item button with its card_cont nodes, so a pick can find the cards to flip by
		/// using the button as the key.
		/// </summary>
		private List<Tuple<ControlNode, ControlNode[]>> _cardContainers;

		private readonly string _scenePath;

		private int _picks;

		private int _currentRow;

		/// <summary>
		/// A permutation of 0 to 3, where entry r is the card that counts as a win on row r.
		/// </summary>
		private int[] _cardIndexes;

		private Selection _selection;

		protected override string ScenePath => _scenePath;

		public bool IsWin { get; private set; }

		public DragonQuestRound(int index)
		{
			_scenePath = string.Format(RoundPathTemplate, index);
		}

		protected override void OnInitialize()
		{
			_bgSound = Scene.FindById<ControlNode>("sound_bg");
			_itemSound = Scene.FindById<ControlNode>("sound_item");
			_rows = PatternNodeSelector.Select<ControlNode>(Scene, "row_{0}", 4)
				.ToArray();
			_itemRows = PatternNodeSelector.Select<ControlNode>(Scene, "items_row_{0}", 4)
				.ToArray();
			_totalWin = Scene.FindById("total_win");

			// Four rows of seven items, indexed [row][item]; the item index is the same one the
			// processor returns in Selection.
			_itemRowsItems = new List<SelectionItem[]>(4);

			for (int i = 0; i < 4; i++)
			{
				_itemRowsItems.Add(
					PatternNodeSelector.Select<AbstractButtonNode>(_itemRows[i], "item_{0}",
						7).Select(b => new SelectionItem(b)).ToArray());
			}

			_cardContainers = new List<Tuple<ControlNode, ControlNode[]>>(7 * 4);

			foreach (SelectionItem[] row in _itemRowsItems)
			{
				foreach (SelectionItem item in row)
				{
					ControlNode[] cardContainers = item.Item.FindAllById<ControlNode>(CardContName)
						.ToArray();

					_cardContainers.Add(new Tuple<ControlNode, ControlNode[]>(item.Item, cardContainers));
				}
			}
		}

		public async Task WaitForResult(Processor processor)
		{
			var converter = new PickConverter();

			// _picks is 0 until OnStart or OnRestore runs. A lose leaves it at 0, which ends the
			// loop, and so does a win on row 3.
			while (_picks > 0)
			{
				SelectionResult choice = await _selection.SelectionResult();

				SelectionItem[] currentRow = _itemRowsItems[_currentRow];

				_picks--;

				PickDto pickDto = await processor.Process(choice, converter);

				int selectedIndex = pickDto.Selection;

				// PickTypes holds one type per item in the row, so indexing it by Selection gives
				// the outcome of the item the player pressed.
				PickDto.PickType currentPickType = pickDto.PickTypes[pickDto.Selection];

				_totalWin.ChangeText(pickDto.TotalWin);

				currentRow.Select(i => i.Item).ChangeText(pickDto.Icons);

				await PlayPickAnimation(currentPickType, pickDto, selectedIndex);

				if (currentPickType != PickDto.PickType.Lose)
				{
					if (_currentRow < 3)
					{
						_currentRow++;

						// Advancing resets the pick count and builds a new Selection for the next
						// row, so the next await listens only to that row's buttons.
						_picks = PicksPerRound;

						ActivateCurrentRow();
					}
					else
					{
						await Scene.FindByControl().WaitAsync(2000);

						_bgSound.ToState("stop");
						IsWin = true;
					}
				}
				else
				{
					await Scene.FindByControl().WaitAsync(2000);

					_bgSound.ToState("stop");
				}
			}
		}

		private Task PlayPickAnimation(PickDto.PickType currentPickType, PickDto pickDto, int selectedIndex)
		{
			switch (currentPickType)
			{
				case PickDto.PickType.Win:
					return ProcessWinPick(pickDto, selectedIndex, false);
				case PickDto.PickType.BigWin:
					return ProcessBigWinPick(pickDto, selectedIndex, false);
				case PickDto.PickType.Lose:
					return ProcessLosePick(pickDto, selectedIndex);
				default:
					// Types other than the three handled ones play no animation, and the loop goes
					// on with the completed task.
					return Core.Utils.TaskUtils.CompletedTask;
			}
		}

		private Task ProcessWinPick(PickDto dto, int selectedIndex, bool isRestore)
		{
			SelectionItem[] currentRow = _itemRowsItems[_currentRow];

			// The chosen item's card is set before its win state plays, and the other six items
			// are dimmed afterwards. On restore the sound steps and the waiting are left out.
			return Scene.StartSequenceAsync(
				Act.ChangeState(_cardContainers.First(c => c.Item1 == currentRow[selectedIndex].Item).Item2,
					string.Format("item_{0}", _cardIndexes[_currentRow])),
				isRestore
					? new SequenceInterval(
						Act.ChangeState(currentRow[selectedIndex].Item, "win"),
						DimUnselected(dto, Enumerable.Range(0, 7).Except(new[] { selectedIndex }).ToList()))
					: new SequenceInterval(
						Act.ChangeState(_itemSound, "default"),
						Act.ChangeState(_itemSound, "win"),
						Act.ChangeStateAndWait(currentRow[selectedIndex].Item, "win"),
						DimUnselected(dto, Enumerable.Range(0, 7).Except(new[] { selectedIndex }).ToList()))
			);
		}

		private Task ProcessBigWinPick(PickDto dto, int selectedIndex, bool isRestore)
		{
			SelectionItem[] currentRow = _itemRowsItems[_currentRow];
			var winItem = string.Format("item_{0}", _cardIndexes[_currentRow]);
			var unselectedIndexes = new List<int>();
			// Every item whose icon value is above zero is revealed as a win card. Those items are
			// kept out of the dimming, so with the chosen index 2 and positive icons at 2 and 5,
			// only 0, 1, 3, 4 and 6 are dimmed.
			for (int index = 0; index < dto.Icons.Length; index++)
			{
				if (dto.Icons[index] > 0)
				{
					unselectedIndexes.Add(index);
				}
			}

			var actions = new List<AbstractIntervalAction>();
			foreach (int index in unselectedIndexes)
			{
				actions.Add(Act.ChangeState(_cardContainers.First(c => c.Item1 == currentRow[index].Item).Item2,
					winItem));
				actions.Add(Act.ChangeState(currentRow[index].Item, "win"));
			}

			if (!isRestore)
			{
				actions.Add(Act.ChangeState(_itemSound, "default"));
				actions.Add(Act.ChangeState(_itemSound, "big_win"));
				actions.Add(Act.ChangeStateAndWait(currentRow[selectedIndex].Item, "big_win"));
				actions.Add(DimUnselected(dto,
					Enumerable.Range(0, 7).Except(new[] { selectedIndex })
						.Except(unselectedIndexes).ToList()));
			}
			else
			{
				actions.Add(Act.ChangeState(currentRow[selectedIndex].Item, "big_win"));
				actions.Add(DimUnselected(dto,
					Enumerable.Range(0, 7).Except(new[] { selectedIndex })
						.Except(unselectedIndexes).ToList()));
			}

			return Scene.StartActionAsync(new SequenceInterval(actions));
		}

		private Task ProcessLosePick(PickDto dto, int selectedIndex)
		{
			SelectionItem[] currentRow = _itemRowsItems[_currentRow];
			return Scene.StartSequenceAsync(
				Act.ChangeState(_cardContainers.First(c => c.Item1 == currentRow[selectedIndex].Item).Item2,
					string.Format("item_{0}", _cardIndexes[GetLoseCardIndex()])),
				Act.ChangeState(_itemSound, "default"),
				Act.ChangeState(_itemSound, "lose"),
				Act.ChangeStateAndWait(currentRow[selectedIndex].Item, "lose"),
				DimUnselected(dto, Enumerable.Range(0, 7).Except(new[] { selectedIndex }).ToList())
			);
		}

		private AbstractIntervalAction DimUnselected(PickDto dto, List<int> unselectedIndexes)
		{
			// An empty list would leave nothing to wait on, so a zero-length action stands in to
			// keep the sequence valid.
			if (!unselectedIndexes.Any())
			{
				return new EmptyIntervalAction(0);
			}

			SelectionItem[] currentRow = _itemRowsItems[_currentRow];

			var changeStateActions = new List<AbstractIntervalAction>(unselectedIndexes.Count * 2);

			foreach (var index in unselectedIndexes)
			{
				SelectionItem item = currentRow[index];

				PickDto.PickType type = dto.PickTypes[index];

				string cardState = null;

				// Only Win and Lose items get a card state. Any other type keeps its card as it is
				// and is only dimmed.
				switch (type)
				{
					case PickDto.PickType.Win:
						cardState = string.Format("item_{0}", _cardIndexes[_currentRow]);
						break;
					case PickDto.PickType.Lose:
						cardState = string.Format("item_{0}", _cardIndexes[GetLoseCardIndex()]);
						break;
				}

				if (cardState != null)
				{
					changeStateActions.Add(
						Act.ChangeState(_cardContainers.First(c => c.Item1 == currentRow[index].Item).Item2,
							cardState));
				}

				// Only the last item waits for its state to finish, so the sequence ends when the
				// final dim completes, not after each item in turn.
				changeStateActions.Add(unselectedIndexes.IndexOf(index) != unselectedIndexes.Count - 1
					? Act.ChangeState(item.Item, "dim_" + (int)type)
					: Act.ChangeStateAndWait(item.Item, "dim_" + (int)type));
			}

			return new SequenceInterval(changeStateActions);
		}

		private int GetLoseCardIndex()
		{
			// The loop draws from 0 to 3 until the value differs from the current row. On row 1,
			// for example, draws 1, 1, 3 return 3, so a lose never shows the card that wins on
			// that row.
			var rnd = new Random(DateTime.Now.Millisecond);
			int index;
			do
			{
				index = rnd.Next(4);
			} while (index == _currentRow);

			return index;
		}

		private void ActivateCurrentRow()
		{
			_selection = new Selection(_itemRowsItems[_currentRow].Select(i => i.Item));
			for (int i = 0; i < _itemRowsItems.Count; i++)
			{
				var shouldActivate = i == _currentRow;

				if (shouldActivate)
				{
					_itemRows[i].ToState("show");
				}

				foreach (var item in _itemRowsItems[i])
				{
					item.Item.Disabled = !shouldActivate;
				}
			}
		}

		private void InitProperties(int[] cardIndexes, long totalWin, int currentRow, bool isRestore)
		{
			// The row header at position p gets the state item_{cardIndexes[p]}; for {2,0,3,1},
			// row_0 shows item_2 and row_1 shows item_0. IndexOf finds the right position only
			// because the values are distinct.
			List<int> cardIndexList = cardIndexes.ToList();

			_picks = PicksPerRound;
			_currentRow = currentRow;
			_cardIndexes = cardIndexes;

			_totalWin.ChangeText(totalWin);

			// A restore activates the row itself after it has replayed the history, so it is
			// skipped here.
			if (!isRestore)
			{
				ActivateCurrentRow();
			}

			foreach (int index in cardIndexList)
			{
				_rows[cardIndexList.IndexOf(index)].ToState(string.Format("item_{0}", index));
			}
		}

		public void OnStart(int[] cardIndexes)
		{
			InitProperties(cardIndexes, 0, 0, false);
		}

		public void OnRestore(RestoreDto restoreDto)
		{
			_currentRow = 0;

			var history = restoreDto.History;

			InitProperties(restoreDto.CardIndexes, restoreDto.TotalWin, 0, true);

			// Each history entry fills the next row in order. Only wins and big wins are redrawn,
			// and their animations start without being awaited. Only the last entry sets the item
			// sound.
			foreach (PickDto pickDto in history)
			{
				_itemRowsItems[_currentRow].Select(i => i.Item).ChangeText(pickDto.Icons);

				_itemRows[_currentRow].ToState("show");

				bool isLastPick = pickDto == history.Last();

				switch (pickDto.PickTypes[pickDto.Selection])
				{
					case PickDto.PickType.Win:
						if (isLastPick)
						{
							_itemSound.ToState("win");
						}

						ProcessWinPick(pickDto, pickDto.Selection, true);
						break;
					case PickDto.PickType.BigWin:
						if (isLastPick)
						{
							_itemSound.ToState("big_win");
						}

						ProcessBigWinPick(pickDto, pickDto.Selection, true);
						break;
				}

				_currentRow++;
			}

			// After the replay, _currentRow is the number of entries in the history, so that row
			// becomes the one open for picking.
			ActivateCurrentRow();
		}
	}
}
