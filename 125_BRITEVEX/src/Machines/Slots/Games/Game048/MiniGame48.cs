/*
 * Runs a two-round pick bonus. Round 1 reveals a choice whose icon value becomes the pick count
 * for round 2. In round 2 each pick is gated by _canSelect until the server reply arrives, and
 * _picks counts down. While round 2 is active, OnRoundReady cycles six box messages through two
 * queues at most every 400 ms; this needs _santaAnimationWasActivated, which is set on round load
 * or restore. CreateRestoreMessages rebuilds state from NUMBER_OF_ROOM and FAILS and resumes in
 * round 1 or 2.
 */
using System;
using BRITEVEX.Machines.MiniGames;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game048
{
	internal class MiniGame48 : MiniGameBase
	{
		private int _picks;
		/// <summary>
		/// Cleared when a round-2 pick is sent and set again when its response is converted, so
		/// only one pick is in flight at a time.
		/// </summary>
		private bool _canSelect = true;
		/// <summary>
		/// Box messages waiting to be sent; _listQueue holds those already sent, plus picked boxes,
		/// until they are moved back.
		/// </summary>
		private Queue<KeyValuePair<int, IRoundMessage>> _list;
		private Queue<KeyValuePair<int, IRoundMessage>> _listQueue;
		private readonly TimeSpan _roudCycle = TimeSpan.FromMilliseconds(400);
		private int _currentTotalPicks;
		private bool _santaAnimationWasActivated;
		private DateTime _lastRenderTime = DateTime.Now;

		/// <summary>
		/// The cycle stops sending boxes once _list is down to this many, and moves the sent ones
		/// back after this many have been rendered.
		/// </summary>
		const int _showGifts = 3;
		const int _totalGifts = 6;
		int _renderedGifts = 0;
		
		protected override void InitializeStartMessage(MinigameEngine.Infrastructure.Messaging.IRoundMessage initMessage, BRITEVEX.GameNRE.Model.CommonResponse bonusMessage)
		{
			base.InitializeStartMessage(initMessage, bonusMessage);
			initMessage.Picks = 1;
			_list = new Queue<KeyValuePair<int, IRoundMessage>>();
			_listQueue = new Queue<KeyValuePair<int, IRoundMessage>>();
			for (int i = 0; i < _totalGifts; i++)
			{
				_list.Enqueue(GetCicleBoxMessage(i));
			}
		}

		protected override INextRoundMessage CreateRestoreMessages(BRITEVEX.GameNRE.Model.CommonResponse bonusMessage)
		{
			var startRound = new RoundMessage();
			// Restore starts from a fresh start message and fresh box queues, the same as a new
			// game.
			InitializeStartMessage(startRound, bonusMessage);

			int RestoreIndex = Convert.ToInt32(bonusMessage.GetAdditionalValue<object>("NUMBER_OF_ROOM"));
			int[] RestoreIcons = bonusMessage.GetAdditionalValues<int>("FAILS");

			// No values revealed yet: the round-1 choice is replayed, then round 2 is entered with
			// the full pick count from FAILS at the saved room.
			if (bonusMessage.values == null || bonusMessage.values.Length == 0)
			{
				_picks = RestoreIcons[RestoreIndex];
				_currentTotalPicks = 0;
				var firstRoundMessage = GetFirstRoundMessage(RestoreIndex, RestoreIcons.OfType<object>());
				firstRoundMessage.SetPicksManually = true;
				RestoreMessages.Add(firstRoundMessage);
				
				var nextRoundMessageData = new RoundMessage { Picks = _picks };
				nextRoundMessageData.SetValue("scene_type", "level2");
				RestoreMessages.Add(new NextRoundMessage(2, nextRoundMessageData));
				return new NextRoundMessage(1, startRound);
			}

			// Example: FAILS [5, 7, 9], room 1 and 3 revealed values give 4 picks left and
			// _currentTotalPicks 3.
			_picks = RestoreIcons[RestoreIndex];
			var newPicks = _picks - bonusMessage.values.Length;
			startRound.Picks = newPicks;
			_currentTotalPicks = bonusMessage.values.Length;
			_picks = startRound.Picks;
			startRound.TotalWin = (long)bonusMessage.amount;
			var animationMessage = new RoundMessage {Result = MessageResult.Level1Static};
			_santaAnimationWasActivated = true;
			RestoreMessages.Add(animationMessage);

			startRound.SelectionArgs = new SelectionEventArgs((int) bonusMessage.values.Last(), bonusMessage.values.Length);
			startRound.SetValue("scene_type", "level2_static");

			return new NextRoundMessage(2, startRound);
		}

        protected override IEnumerable<IMessageCore> ConvertResponceToMessage(BRITEVEX.GameNRE.Model.CommonResponse response, int localSelection)
		{
			if (MiniGameEngine.CurrentRoundIndex == 1)
			{
				// A selection outside the icons fails the bonus result with an exception and stops
				// emitting messages.
				if (response.userSelection >= response.icons.Length)
				{
					_resultSource.SetException(
						new UnexpectedMiniGameResponseException(GameId,
							"we get from server incorrect userSelection >= icons.Length", response));
					yield break;
				}

				_picks = (int)response.icons[response.userSelection];

				var roundMessage = GetFirstRoundMessage(response.userSelection, response.icons.Cast<object>());
				yield return roundMessage;

				var messageLvl2 = new RoundMessage { Picks = _picks };
				messageLvl2.SetValue("scene_type", "level2");
				yield return new NextRoundMessage(2, messageLvl2);
				var animationMessage = new RoundMessage { Result = MessageResult.Level1Static };
				yield return animationMessage;
			}

			if (MiniGameEngine.CurrentRoundIndex == 2)
			{
					_canSelect = true;
					var index = (int)response.levelAmount;
					var value = (int)response.amount;
					// The pick count is decremented before the message is built, so the message
					// carries the picks left after this one.
					IRoundMessage message = GetRoundMessage(value, --_picks, index, localSelection);
					message.Result = MessageResult.Level2Reveal;
					message.SelectionArgs = LastSelection;
					message.SelectionArgs.RestoreDefaults = true;
					yield return message;
					// The picked box is added to the sent queue at most once, so it re-enters the
					// cycle on the next move back.
					if (_listQueue.All(i => i.Key != LastSelection.Index))
						_listQueue.Enqueue(GetCicleBoxMessage(LastSelection.Index));
					if (GameState== BonusState.Closed)
					{
						_santaAnimationWasActivated = false;
						yield return new RoundMessage { Result = MessageResult.FinishRound };
					}
			}
		}

		private IRoundMessage GetFirstRoundMessage(int userSelection, IEnumerable<object> values)
		{
			var message = new RoundMessage
			{
				SelectionArgs = GetSelectionArgs(userSelection),
				Result = MessageResult.Level1Reveal,
				AllValues = values
			};
			return message;
		}

		protected override void OnRoundLoaded(object sender, EventArgs e)
        {
            base.OnRoundLoaded(sender, e);
            // Entering round 2 sends the static level-1 animation and turns on the flag that
            // OnRoundReady needs to run the cycle.
            if (MiniGameEngine.CurrentRoundIndex == 2) //inside level2
            {
                MiniGameEngine.ProceedMessage(new RoundMessage { Result = MessageResult.Level1Static }, false);
                _santaAnimationWasActivated = true;
			}
		}
		
		private KeyValuePair<int, IRoundMessage> GetCicleBoxMessage(int index)
		{
			var cicleMessage = new RoundMessage
			{
				Result = MessageResult.Level1Reveal,
			};
			cicleMessage.SetValue("BoxIndex", index);
			return new KeyValuePair<int, MinigameEngine.Infrastructure.Messaging.IRoundMessage>(index, cicleMessage);
		}
		
        protected override void OnUserSelection(object sender, SelectionEventArgs e)
        {
			if (GameState != BonusState.Closed && MiniGameEngine.CurrentRoundIndex == 2)
			{
				// _canSelect drops further clicks until ConvertResponceToMessage resets it. The
				// base call receives the running pick count instead of the original event's value.
				if (MiniGameEngine.CurrentRoundIndex == 2 && _canSelect)
				{
					_canSelect = false;
                    _currentTotalPicks++;
                    var selectionMessage = new RoundMessage
					{
						Result = MessageResult.ShowSelection,
						SelectionArgs = GetSelectionArgs(e.Index),
					};
					selectionMessage.SetValue("CURIND", e.Index);
					MiniGameEngine.ProceedMessage(selectionMessage, true);
					base.OnUserSelection(sender, new SelectionEventArgs(e.Index, this._currentTotalPicks));
				}
			}
			else
			{
				base.OnUserSelection(sender, e);
			}
		}
		
		protected override void OnRoundReady(RoundReadyEventArgs e)
		{
			if (MiniGameEngine.CurrentRoundIndex == 2 && _santaAnimationWasActivated)
			{
				var now = DateTime.Now;
				// Trace from six boxes: boxes 0, 1 and 2 are sent on three calls at least 400 ms
				// apart, leaving three in _list. The next call sends IdleState and, with three
				// rendered, appends them back to give 3, 4, 5, 0, 1, 2.
				if (_list.Count > _showGifts)
				{
					if (_lastRenderTime.AddMilliseconds(_roudCycle.Milliseconds) < now)
					{
						var mess = _list.Dequeue();
						MiniGameEngine.ProceedMessage(mess.Value, false);
						if (_listQueue.All(i => i.Key != mess.Key))
							_listQueue.Enqueue(mess);
						++_renderedGifts;
						_lastRenderTime = now;
						return;
					}
				}

				MiniGameEngine.ProceedMessage(new RoundMessage { Result = MessageResult.IdleState }, false);
				if (_renderedGifts >= _showGifts)
				{
					MoveMessagesInMainQueue();
					_renderedGifts = 0;
				}
			}
		}

		private void MoveMessagesInMainQueue()
		{
			while (_listQueue.Count > 0) _list.Enqueue(_listQueue.Dequeue());
		}
	}
}
