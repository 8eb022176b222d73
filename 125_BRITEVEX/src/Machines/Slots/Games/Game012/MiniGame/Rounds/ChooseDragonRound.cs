/*
 * Runs the opening choice of the bonus. The player presses one of three buttons, and the chosen
 * index becomes RoundIndex. A shuffled order of the values 0 to 3 is stored in CardIndexes and
 * sent with the selection to the processor. After a pause the scene can be sent into its hide
 * state, and the method waits for that state's enter action to finish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;
using NewMinigameEngine.Selections;
using Nito.AsyncEx;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame.Rounds
{
	public class ChooseDragonRound : SceneBase
	{
		private readonly bool _withHideBehaviour;

		private const string HideStateName = "hide";
		private SelectionItem[] _dragons;

		public int[] CardIndexes { get; private set; }
		public int RoundIndex { get; private set; }

		public ChooseDragonRound(bool withHideBehaviour)
		{
			_withHideBehaviour = withHideBehaviour;
		}

		protected override string ScenePath => "bonus/intro/scene.object";

		protected override void OnInitialize()
		{
			// The three buttons are matched by the item_{0} pattern, and their order sets the
			// index that the selection reports.
			_dragons = PatternNodeSelector.Select<AbstractButtonNode>(Scene, "item_{0}", 3)
				.Select(b => new SelectionItem(b)).ToArray();
		}

		public async Task WaitForResult(Processor processor)
		{
			Selection selection = new Selection(_dragons.Select(d => d.Item));

			var converter = new ChooseRoomConverter();

			SelectionResult result = await selection.SelectionResult();

			RoundIndex = result.SelectedIndex;

			CardIndexes = Enumerable.Range(0, 4).ToArray();

			//perform fisher-yates shuffle
			for (int i = CardIndexes.Length; i > 1; i--)
			{
				// The shuffle walks i from 4 down to 2 and swaps slot i-1 with a random slot below
				// i. For example, draws 1, 2, 0 turn {0,1,2,3} into {0,3,2,1}, leave it as is,
				// then give {3,0,2,1}.
				int j = Random.Next(i);

				int tmp = CardIndexes[j];

				CardIndexes[j] = CardIndexes[i - 1];

				CardIndexes[i - 1] = tmp;
			}

			// The permutation travels with the result under rand_frame, so the processor gets it
			// together with the chosen index.
			result.AddInfo = new Dictionary<string, object>
			{
				{ "rand_frame", CardIndexes }
			};

			await processor.Process(result, converter);

			await Scene.FindByControl().WaitAsync(500);

			if (_withHideBehaviour)
			{
				var control = Scene.FindByControl();
				var hideState = control.StateMachine?.FindStateById<BaseState>(HideStateName);

				if (hideState != null)
				{
					var hideStateCompletionTask = new TaskCompletionSource();
					// The handler is attached before the event is sent, so a fast finish of the
					// enter action cannot be missed. Without a hide state the method returns right
					// after the pause.
					hideState.EnterAction.Done += () => hideStateCompletionTask.SetResult();
					control.StateMachine.SendEvent(new ParamEvent<string>(HideStateName));
					await hideStateCompletionTask.Task;
				}
			}
		}
	}
}
