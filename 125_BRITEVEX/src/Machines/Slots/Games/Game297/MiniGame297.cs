/*
 * Runs a two-round pick bonus on a board of 16 buttons. In round 1 the player makes one choice,
 * and the icon value under that choice sets the number of picks. The first message reports that
 * choice; the second moves the client to round 2 with the board layout. In round 2 each response
 * spends a pick and yields a start message, then a win or big-win message, and a finish message
 * once GameState is Closed. _pressedButtons and _picks are shared by the message builders,
 * OnUserSelection and the restore path, which CreateRestoreMessages starts by setting _isRestore
 * before building the start message.
 */
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Core;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using System;

namespace BRITEVEX.Machines.Slots.Games.Game297
{
	class MiniGame297: MiniGameBase
	{
		/// <summary>
		/// Indices of buttons already pressed on the board; OnUserSelection fills it in round 2, or
		/// a restore fills it from the saved icons, and every board layout message is derived from
		/// it.
		/// </summary>
		List<long> _pressedButtons = new List<long>();
        private bool _isRestore;
        /// <summary>
        /// Picks remaining on the board: set from the round 1 icon, lowered once per round 2
        /// response and replaced on a big win; OnUserSelection blocks presses while it is zero or
        /// less.
        /// </summary>
        private int _picks;
        protected override void InitializeStartMessage(IRoundMessage initMessage, CommonResponse bonusMessage)
        {
            // Only CreateRestoreMessages sets _isRestore, so a fresh start takes the else branch
            // with one pick, the single round 1 choice.
            if (_isRestore)
            {
                initMessage.Picks = 16;
                // Example: bonusMaxLevel 5 and bonusLevel 2 leave 3 picks.
                _picks = bonusMessage.bonusMaxLevel - bonusMessage.bonusLevel;
                if (bonusMessage.icons != null)
                    _pressedButtons = bonusMessage.icons.ToList();
                // Collects every index from 0 to 15 not yet pressed; pressed {3, 7} gives 14
                // indices.
                var unpressed = new List<int>();
                for (int i = 0; i < 16; i++)
                {
                    if (!_pressedButtons.Contains(i))
                    {
                        unpressed.Add(i);
                    }
                }
                initMessage.SetValue("UNPRESSED", unpressed);
                // Gives one state per unpressed button: "up" once anything has been pressed,
                // "blink" on an untouched board.
                initMessage.SetValue("INITSTATES", unpressed.Select(i => _pressedButtons.Count > 0 ? "up" : "blink"));
                initMessage.SetValue("PICKSLEFT", _picks);
                initMessage.SetValue("PRESSED", _pressedButtons);
                initMessage.SetValue("STATES", _pressedButtons.Select(i => i > 0 ? "win_score" : "win_picks"));
                // When saved values exist, STATES is set again with one entry per value: positive
                // values show as score wins, zero or negative values as pick wins.
                if (bonusMessage.values != null)
                {
                    initMessage.AllValues = bonusMessage.values.OfType<object>();
                    initMessage.SetValue("STATES", bonusMessage.values.Select(v => v > 0 ? "win_score" : "win_picks"));
                }
                else
                {
                    initMessage.SetValue("STATES", new object());
                }   
                initMessage.TotalWin = (int)bonusMessage.amount;
            }
            else
            {
                _picks = 1;
                initMessage.Picks = _picks;
            }
            base.InitializeStartMessage(initMessage, bonusMessage);
        }
        /// <summary>
        /// Sets the restore flag first so InitializeStartMessage rebuilds the saved board, then
        /// sends the client directly to round 2.
        /// </summary>
        protected override INextRoundMessage CreateRestoreMessages(CommonResponse bonusMessage)
        {
            _isRestore = true;
            RoundMessage roundMessage = new RoundMessage();
            InitializeStartMessage(roundMessage, bonusMessage);
            return new NextRoundMessage(2, roundMessage);
        }
        protected override IEnumerable<IMessageCore> ConvertResponceToMessage(CommonResponse response, int localSelection)

		{

			if (MiniGameEngine.CurrentRoundIndex == 1)

			{
                // The icon under the user's selection is the pick count; for example, icons [3, 5,
                // 8] with userSelection 1 give 5 picks.
                _picks = (int)response.icons[response.userSelection];
                yield return new RoundMessage
                {
                    Result = MessageResult.Select,
                    SelectionArgs = GetSelectionArgs(localSelection),
                    AllValues = response.icons.OfType<object>(),
                    Picks = _picks,
                };

                //  Work around for 2d games protocol
                var restoreResponceMessage = new RoundMessage(MessageResult.WinFinish)
                {
                    Picks = 16
                };
                // Builds the board the same way as the restore path; on a fresh game nothing has
                // been pressed yet, so all 16 buttons are listed and blink.
                var unpressed = new List<int>();
                for (int i = 0; i < 16; i++)
                {
                    if (!_pressedButtons.Contains(i))
                    {
                        unpressed.Add(i);
                    }
                }
                restoreResponceMessage.SetValue("UNPRESSED", unpressed);
                restoreResponceMessage.SetValue("INITSTATES", unpressed.Select(i => _pressedButtons.Count > 0 ? "up" : "blink"));
                restoreResponceMessage.SetValue("PICKSLEFT", _picks);
                restoreResponceMessage.SetValue("PRESSED", _pressedButtons);
                restoreResponceMessage.SetValue("STATES", _pressedButtons.Select(i => i > 0 ? "win_score" : "win_picks"));
                restoreResponceMessage.TotalWin = (long)response.amount;
                yield return new NextRoundMessage(2, restoreResponceMessage);
            }

            else if (MiniGameEngine.CurrentRoundIndex == 2)
			{
				// Each round 2 response spends one pick, and the start message reports the count
				// already lowered.
				_picks--;
				
				yield return CreateStartMessage();

				if (response.levelAmount > 0)	// temporaly soluton since server can return levelAmount == 0
				{
					yield return CreateWinMessage(response, localSelection);
				}
				else
				{
					// A levelAmount of zero or less is handled as a pick win; CreateBigWinMessage
					// then resets _picks from the response levels, replacing the decrement above.
					yield return CreateBigWinMessage(response, localSelection);
				}

				// Once the bonus is closed, the finish message reveals all icons.
				if (GameState == BonusState.Closed)
				{
					yield return CreateFinishMessage(response);
				}
			}
		}

		IRoundMessage CreateStartMessage()
		{
			var message = new RoundMessage
			{
				Result = MessageResult.Start
			};
			message.SetValue("PICKSLEFT", _picks);
			
			return message;
		}

		IRoundMessage CreateWinMessage(CommonResponse response, int localSelection)
		{
			var message = new RoundMessage
			{
				Result = MessageResult.Win,
				SelectionArgs = GetSelectionArgs(localSelection),
				TotalWin = (long)response.amount
			};
			message.SetValue("WINPOINTS", response.levelAmount);

			return message;
		}

		IRoundMessage CreateBigWinMessage(CommonResponse response, int localSelection)
		{
			// Replaces the count instead of adding to it; bonusMaxLevel 10 and bonusLevel 6 give 4
			// picks.
			_picks = response.bonusMaxLevel - response.bonusLevel;
			
			var message = new RoundMessage
			{
				Result = MessageResult.BigWin,
				SelectionArgs = GetSelectionArgs(localSelection)
			};
			message.SetValue("PICKSLEFT", _picks);

			return message;
		}

		IRoundMessage CreateFinishMessage(CommonResponse response)
		{
            var message = new RoundMessage
            {
                Result = MessageResult.Finish,
            };
            message.AllValues = response.icons.OfType<object>();

            // Positive icons are dimmed as scores, and zero or negative icons as picks.
            message.SetValue("STATES", response.icons.Select(i => i > 0 ? "dim_score" : "dim_picks"));

			return message;
		}

		protected override void OnUserSelection(object sender, SelectionEventArgs e)
		{
			if (MiniGameEngine.CurrentRoundIndex == 2)
			{
				// Repeated presses of the same button, and presses with no picks left, return
				// before base.OnUserSelection; round 1 selections always go straight through.
				if (!_pressedButtons.Contains(e.Index) && _picks > 0)
				{
					_pressedButtons.Add(e.Index);
				}
				else
				{
					return;
				}
			}

			base.OnUserSelection(sender, e);
		}
	}
}
