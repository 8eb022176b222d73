/*
 * Runs a pick bonus in which each pick lands either on one of four wizards or on a spider, and
 * turns each server response into the round messages the scene plays. Per-wizard pick counts and
 * button lists are kept in _wizzardSteps and _shineButtons, and _textScale grows with each spider.
 * Live picks and restored picks both update that state through UpdateWizzardCollection. A wizard
 * at two picks is highlighted with the buttons that hit it, and the wizard that reaches three
 * picks is the one GetFinishMessage reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using MinigameEngine.Core.Engine;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game298
{
    public class MiniGame298 : MiniGameBase
    {
        /// <summary>
        /// ShineConstant is the pick count at which a wizard shows the "shine" state; WinStep, one
        /// pick more, is the count GetFinishMessage searches for.
        /// </summary>
        private const int ShineConstant = 2;
        private const int WinStep = ShineConstant + 1;
        /// <summary>
        /// Pick results use -1 for a spider; FixSelectedValue leaves it unchanged, so it stays
        /// negative and takes the spider branches.
        /// </summary>
        private const int SpiderId = -1;
        private const float FinalScale = 1.25f;

        private const string WizzardIndexKey = "WizzardIndex";
        private const string WizzardStepKey = "WizzardStep";
        private const string WizzardShineKey = "ShineWizzard";
        private const string WizzardStatesKey = "WizzardState";
        private const string ButtonShineKey = "ShineBtns";
        private const string TextScaleKey = "TextScale";
        private const string InstructionStateKey = "InstructionState";
        private const string SoundStateKey = "SoundState";

        private const string WinTemplate = "win_{0}";
        private const string SpiderWinTemplate = "win_{0}_dim";
        private const string StepTemplate = "step_{0}";
        private const string ShineState = "shine";
        private const string FinalWinState = "win";
        private const string AmuletSelectedState = "amulet";
        private const string HarpState = "harp";
        private const string StartState = "start";
        private const string DefaultState = "default";
        private const string IncreaseTextActionKey = "IncreaseTextAction";
        private const string WizzardTextKey = "x2_{0}";
        private const string TotalWinTextKey = "totalwin_text";

        /// <summary>
        /// Both collections are indexed 0–3 by wizard and start empty, so InitializeStartMessage
        /// must fill them before any pick or restore reads them.
        /// </summary>
        private readonly List<int> _wizzardSteps = new List<int>();
        private readonly Dictionary<int, List<int>> _shineButtons = new Dictionary<int, List<int>>();
        /// <summary>
        /// Starts at 1 and is multiplied by 1.1 per spider pick; the final wizard text animates
        /// from this scale.
        /// </summary>
        private float _textScale = 1f;

        protected override void InitializeStartMessage(IRoundMessage initMessage, CommonResponse bonusMessage)
        {
            // Expects one call per instance: a second call would add keys 0–3 to _shineButtons
            // again, and Dictionary.Add throws on an existing key.
            for (int i = 0; i < 4; i++)
            {
                _wizzardSteps.Add(0);
                _shineButtons.Add(i, new List<int>());
            }

            base.InitializeStartMessage(initMessage, bonusMessage);
            initMessage.AllValues = bonusMessage.values.Cast<object>();
            initMessage.SetValue(InstructionStateKey, StartState);
            SetTextScale(initMessage, _textScale);
            initMessage.Picks = 13;
        }

        protected override INextRoundMessage CreateRestoreMessages(CommonResponse bonusMessage)
        {
            RoundMessage initMessage = new RoundMessage();
            RoundMessage restoreMessage = new RoundMessage
                                          {
                                              Result = MessageResult.Restore
                                          };

            InitializeStartMessage(initMessage, bonusMessage);

            // No saved choices means a fresh game, so only the start message is returned, with a
            // restore count of 0.
            var userSelection = bonusMessage.GetAdditionalValues<int>("RESTORE_CHOISES");
            if (userSelection == null)
            {
                return new NextRoundMessage(0, initMessage);
            }

            initMessage.SetValue(InstructionStateKey, DefaultState);
            var selections = bonusMessage.GetAdditionalValues<int>("RESTORE_ICONS");
            var states = new List<string>();

            // Expects RESTORE_ICONS to hold at least as many entries as RESTORE_CHOISES. Each
            // pick's state uses the count over the whole list, so for icons [2, 2, -1] both wizard
            // picks get "shine" and the spider gets "win".
            for (int i = 0; i < userSelection.Length; i++)
            {
                int selection = selections[i];
                int stepCount = selections.Count(x => x == selection);
                states.Add(stepCount == ShineConstant && selection != SpiderId ? ShineState : FinalWinState);
                UpdateWizzardCollection(FixSelectedValue(selections[i]), userSelection[i]);
            }

            restoreMessage.SelectionArgs = new SelectionEventArgs(userSelection, SpiderId);
            restoreMessage.SetValue(WizzardIndexKey, selections.Select(FixSelectedValue).ToList());

            // After restoring, a wizard with 2 picks maps to "shine" and any other count n maps to
            // "step_n", for example 1 to "step_1".
            var stateNames = _wizzardSteps.Select(x => x == ShineConstant ? ShineState : string.Format(StepTemplate, x)).ToList();
            restoreMessage.SetValue(WizzardStatesKey, stateNames);
            restoreMessage.SetValue(SoundStateKey, selections.Any(p => p != SpiderId) ? HarpState : DefaultState);
            restoreMessage.States = states;

            RestoreMessages.Add(restoreMessage);
            return new NextRoundMessage(1, initMessage);
        }

        protected override IEnumerable<IMessageCore> ConvertResponceToMessage(CommonResponse response, int localSelection)
        {
            // The response's levelAmount holds the picked icon value, where a positive value is
            // 1-based and -1 is a spider.
            int wizzardIndex = FixSelectedValue((int)response.levelAmount);

            foreach (var message in GetCustomRoundMessage(wizzardIndex, response.userSelection, response.values))
            {
                yield return message;
            }

            // Because this is an iterator, GameState is read only after the custom messages have
            // been consumed, so it reflects the state the base class set for this response.
            if (GameState == BonusState.Closed)
            {
                yield return GetLastMessage(response.icons);
            }
        }

        protected override IRoundMessage GetFinishMessage(CommonResponse response)
        {
            var baseMessage = base.GetFinishMessage(response);
            // IndexOf gives the first wizard with three picks, or -1 when none has reached it.
            var activatedWizzard = _wizzardSteps.IndexOf(WinStep);

            baseMessage.SetValue(WizzardIndexKey, activatedWizzard);
            return baseMessage;
        }

        /// <summary>
        /// Being an iterator, the UpdateWizzardCollection call runs only when the first message is
        /// requested, so enumerating the result twice would count the pick twice.
        /// </summary>
        private IEnumerable<IRoundMessage> GetCustomRoundMessage(int wizzardIndex, int selectionIndex, IEnumerable<long> values)
        {
            RoundMessage customMessage = new RoundMessage
                                         {
                                             SelectionArgs = GetSelectionArgs(selectionIndex)
                                         };
            UpdateWizzardCollection(wizzardIndex, selectionIndex);

            if (wizzardIndex >= 0)
            {
                customMessage.SetValue(WizzardIndexKey, wizzardIndex);
                customMessage.SetValue(WizzardStepKey, _wizzardSteps[wizzardIndex]);
                customMessage.SetValue(SoundStateKey, GameState != BonusState.Closed ? AmuletSelectedState : FinalWinState);
                // The text action is built now, so the scene lookup in GetTextScaleAction happens
                // while the message is created, not when it plays.
                customMessage.DynamicActions.Add(IncreaseTextActionKey, GetTextScaleAction(wizzardIndex));
            }
            else
            {
                customMessage.Result = MessageResult.TotalWinMessage;
                customMessage.AllValues = values.Cast<object>();
                // The spider has already multiplied _textScale, so this message carries the new,
                // larger scale.
                SetTextScale(customMessage, _textScale);
            }
            yield return customMessage;

            // Every wizard now at two picks is gathered, not only the one just picked, so one
            // highlight message can cover several wizards.
            var shineIndexes = new List<int>();
            for (int i = 0; i < _wizzardSteps.Count; i++)
            {
                if (_wizzardSteps[i] == ShineConstant)
                {
                    shineIndexes.Add(i);
                }
            }

            if (shineIndexes.Any())
            {
                RoundMessage shineMessage = new RoundMessage(MessageResult.ShowButtonHighlights);
                var shineButtonIds = new List<int>();

                foreach (var shineIndex in shineIndexes)
                {
                    shineButtonIds.AddRange(_shineButtons[shineIndex]);
                }

                shineMessage.SetValue(WizzardShineKey, shineIndexes);
                shineMessage.SetValue(ButtonShineKey, shineButtonIds);

                yield return shineMessage;
            }
        }

        private AbstractIntervalAction GetTextScaleAction(int wizzardIndex)
        {
            // Before the bonus closes, a zero-length empty action stands in, so only the final
            // pick enlarges the text.
            if (GameState != BonusState.Closed)
            {
                return new EmptyIntervalAction(0);
            }

            var textSceneObject = MiniGameEngine.CurrentRound.Scene.FindById(string.Format(WizzardTextKey, wizzardIndex)).FindById<BitmapTextNode>(TotalWinTextKey);
            // After two spiders _textScale is 1.21, so the text grows from 1.21 to 1.5125 with a
            // duration of 500.
            float finalScale = FinalScale * _textScale;
            return new InterpolateIntervalAction<Vector2D>().WithParameters(
                500f,
                new Vector2D(_textScale, _textScale),
                new Vector2D(finalScale, finalScale),
                (v1, v2, amount) => textSceneObject.TransformModel.Scale = Vector2D.LinearInterpolation(v1, v2, amount));
        }

        private void UpdateWizzardCollection(int wizzardIndex, int selectionIndex)
        {
            if (wizzardIndex >= 0)
            {
                _shineButtons[wizzardIndex].Add(selectionIndex);
                _wizzardSteps[wizzardIndex]++;
            }
            else
            {
                // Spider picks grow the shared text scale: 1, then 1.1, then 1.21.
                _textScale *= 1.1f;
            }
        }

        private IRoundMessage GetLastMessage(IEnumerable<long> values)
        {
            return new RoundMessage(MessageResult.DisplayMessages)
                   {
                       States = values.Select(x => string.Format(x == SpiderId ? SpiderWinTemplate : WinTemplate, FixSelectedValue((int)x).ToString("D", new System.Globalization.CultureInfo("en-US"))))
                   };
        }

        private void SetTextScale(IRoundMessage message, float scale)
        {
            message.SetValue(TextScaleKey, new Vector2D(scale, scale));
        }

        private static int FixSelectedValue(int value)
        {
            // Converts a 1-based icon value to a wizard index (3 gives 2) and passes 0 and
            // negatives through, so 0 and 1 both give index 0.
            return value > 0 ? value - 1 : value;
        }
    }
}
