/*
 * Runs a nine-button pick bonus by turning server bonus responses into round messages for the
 * client. InitializeStartMessage rebuilds picks left, pressed buttons, item states and item level
 * from a response, and CreateRestoreMessages wraps that as round 1. In round 1, each selection is
 * recorded, then ConvertResponceToMessage yields a start message, a win or big-win message chosen
 * by levelAmount, and a finish message revealing unselected values once GameState is Closed.
 * _itemLvl, _picksLeft and _pressedButtons carry state between these calls, so
 * InitializeStartMessage must run before any selection is handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameNRE.Logic.Bonus;
using BRITEVEX.GameNRE.Model;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game289
{
    internal class MiniGame289 : MiniGameBase
    {
        /// <summary>
        /// Number of big wins so far; it is raised once per big win and picks the level_N part of
        /// the state names sent to the client.
        /// </summary>
        private int _itemLvl;
        /// <summary>
        /// Picks remaining; each pick lowers it by one and each big win raises it by one.
        /// </summary>
        private int _picksLeft;
        /// <summary>
        /// Button indices 0 to 8 already picked; used to ignore repeated presses and to build the
        /// unselected lists.
        /// </summary>
        private List<int> _pressedButtons;

        protected override void InitializeStartMessage(IRoundMessage initMessage, CommonResponse bonusMessage)
        {
            // For example, bonusMaxLevel 5 and bonusLevel 2 leave 3 picks.
            _picksLeft = bonusMessage.bonusMaxLevel - bonusMessage.bonusLevel;

            _pressedButtons = bonusMessage.userChoices != null ? bonusMessage.userChoices.ToList() : new List<int>();

            var itemsStates = new List<string>();
            if (bonusMessage.values != null)
            {
                foreach (var value in bonusMessage.values)
                {
                    // A positive value is an ordinary win shown at the current level, while zero
                    // or less is a big win that raises the level for later entries; starting from
                    // 0, values [10, 0, 5] give level_0_win_static, big_win_static,
                    // level_1_win_static and leave _itemLvl at 1.
                    if (value > 0)
                        itemsStates.Add(string.Format("level_{0}_win_static", _itemLvl));
                    else
                    {
                        itemsStates.Add("big_win_static");
                        _itemLvl++;
                    }
                }
            }

            initMessage.TotalWin = (int) bonusMessage.amount;
            initMessage.SetValue("PICKSLEFT", _picksLeft);
            initMessage.SetValue("SELECTED", _pressedButtons);
            var unselected = new List<string>();
            // Every button 0 to 8 not yet pressed, written with the invariant culture so the
            // strings do not depend on locale.
            for (var j = 0; j < 9; j++)
                if (!_pressedButtons.Contains(j))
                    unselected.Add(j.ToString(System.Globalization.CultureInfo.InvariantCulture));
            initMessage.SetValue("UNSELECTED", unselected);
            initMessage.SetValue("ITEMVALUES",
                bonusMessage.values != null ? bonusMessage.values.ToList() : new List<long>());
            initMessage.SetValue("ITEMSTATES", itemsStates);
            initMessage.SetValue("ITEMLVL", _itemLvl);

            // Picks is assigned after the base call, so 10 is the value that stands even if the
            // base sets Picks.
            base.InitializeStartMessage(initMessage, bonusMessage);
            initMessage.Picks = 10;
        }

        protected override INextRoundMessage CreateRestoreMessages(CommonResponse bonusMessage)
        {
            var initMessage = new RoundMessage();
            InitializeStartMessage(initMessage, bonusMessage);
            // The restored state is sent as round 1, the only round in which
            // ConvertResponceToMessage produces messages.
            return new NextRoundMessage(1, initMessage);
        }

        protected override IEnumerable<IMessageCore> ConvertResponceToMessage(CommonResponse bonusMessage,
            int localSelection)
        {
            int selection;
            selection = bonusMessage.userSelection;
            if (MiniGameEngine.CurrentRoundIndex != 1) yield break;

            // The pick is recorded before any message is built, so a finish message in this same
            // pass already leaves this button out of the revealed list.
            _pressedButtons.Add(selection);

            yield return CreateStartMessage(selection);
            //create message for Win or Big Win
            yield return bonusMessage.levelAmount > 0 ? CreateWinMessage(bonusMessage, selection) : CreateBigWinMessage(selection);
            // The finish message is added only when the bonus has closed after this pick.
            if (GameState == BonusState.Closed)
            {
                yield return CreateFinishMessage(bonusMessage);
            }
        }

        /// <summary>
        /// Reveals each button not picked, indexing values by button number, so values needs at
        /// least nine entries; a positive value gets the dimmed win state and any other value gets
        /// the dimmed big-win state, both named with the current level.
        /// </summary>
        private IMessageCore CreateFinishMessage(CommonResponse bonusMessage)
        {
            var roundResult = new RoundMessage(MessageResult.Finish);
            var winType = string.Format("level_{0}_win_dimmed", _itemLvl);
            var bigWinType = string.Format("level_{0}_big_win_dimmed", _itemLvl);

            var valuesSorted = bonusMessage.values.ToList();
            var unselected = new List<string>();
            var values = new List<long>();
            var states = new List<string>();

            //show all unselected prices
            for (var j = 0; j < 9; j++)
                if (!_pressedButtons.Contains(j))
                {
                    unselected.Add(j.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    values.Add(valuesSorted[j]);
                    states.Add(valuesSorted[j] > 0 ? winType : bigWinType);
                }

            roundResult.SetValue("UNSELECTED", unselected);
            roundResult.SetValue("ITEMVALUES", values);
            roundResult.SetValue("ITEMSTATES", states);

            return roundResult;
        }

        private IMessageCore CreateStartMessage(int selection)
        {
            var message = new RoundMessage(MessageResult.Start)
            {
                SelectionArgs = GetSelectionArgs(selection)
            };
            // Pre-decrement sends the count after this pick, for example 3 becomes 2.
            message.SetValue("PICKSLEFT", --_picksLeft);

            return message;
        }

        private IMessageCore CreateWinMessage(CommonResponse bonusMessage, int selection)
        {
            var message = new RoundMessage(MessageResult.Win)
            {
                SelectionArgs = GetSelectionArgs(selection),
                TotalWin = (long) bonusMessage.amount,
            };
            message.SetValue("ITEMLVL", _itemLvl);
            message.SetValue("POINTSWON", bonusMessage.levelAmount);

            return message;
        }

        private IMessageCore CreateBigWinMessage(int selection)
        {
            var message = new RoundMessage(MessageResult.BigWin)
            {
                SelectionArgs = GetSelectionArgs(selection)
            };
            // The level before and after this big win are both sent so the client can show the
            // change.
            message.SetValue("OLDITEMLVL", _itemLvl);
            _itemLvl++;
            message.SetValue("NEWITEMLVL", _itemLvl);
            // Gives back the pick just spent: if the start message sent 2, this sends 3.
            message.SetValue("PICKSLEFT", ++_picksLeft);
            return message;
        }

        protected override string GetFormula(CommonResponse response)
        {
            // Produces text such as "amount X totalbet = totalWin", with the bet and win shown
            // with their fractional part.
            return string.Format("{0} X {1} = {2}", response.amount.ToCommaSeparatedString(), response.totalbet.ToCommaSeparatedStringWithFractional(),
                response.totalWin.ToCommaSeparatedStringWithFractional());
        }

        protected override void OnUserSelection(object sender, SelectionEventArgs e)
        {
            // A second press on a button already picked in round 1 is dropped before it reaches
            // the queue or the server.
            if(MiniGameEngine.CurrentRoundIndex == 1 && _pressedButtons.Contains(e.Index))
                return;

            var localResult = Queue.Proceed(e);
            // A null result from the queue means this selection is not sent.
            if (localResult == null)
                return;
            LastSelection = localResult;
            SendSelectionRequest(e.ValueToServer, null);
        }
    }
}
