/*
 * Runs a pick round over ten signs. OnInitialize finds the sign, text, multiplier, win and sound
 * nodes. Init builds the selection and initial texts from them, so it must run after OnInitialize.
 * WaitForResult sends each pick to the processor, reveals the returned multiplier on the matching
 * text, plays the series from GetActions and adds the multiplier to the running total. It keeps
 * going while the response asks for another pick, then reveals the remaining icons and dims the
 * unpicked signs. ProcessRestore rebuilds picked signs and the multiplier from a restore response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame.Rounds
{
    public class SignsRound : SceneBase
    {
        protected const string DimMultiplierPrefix = "X";

        private readonly double _initWin;
        /// <summary>
        /// Holds picked sign indexes, both live and restored, so the final reveal can leave those
        /// texts undimmed.
        /// </summary>
        protected readonly List<int> _selected;

        protected ButtonNode[] _signs;
        protected ControlNode[] _texts;
        protected ControlNode _multiplier;
        public AbstractNode _totalWin;
        public ControlNode _bgSound;
        protected ControlNode _itemSound;
        protected ControlNode _pickSign;
        protected Selection _selection;
        protected int _multiplierValue;

        protected override string ScenePath
        {
            get { return "bonus/round0/scene.object"; }
        }

        protected bool _showPickSingAgain = true;

        public SignsRound(double initWin)
        {
            _initWin = initWin;
            _selected = new List<int>();
        }

        protected override void OnInitialize()
        {
            var scene = Scene;
            // The sign and text arrays must line up by index, because a selected sign's index is
            // used to pick its text.
            _signs = PatternNodeSelector.Select<ButtonNode>(Scene, "sign_{0}", 10).ToArray();
            _texts = PatternNodeSelector.Select<ControlNode>(Scene, "text_{0}", 10).ToArray();
            _multiplier = scene.FindById<ControlNode>("mult_text");
            _totalWin = scene.FindById("total_win");
            _bgSound = scene.FindById<ControlNode>("bg_sound");
            _itemSound = scene.FindById<ControlNode>("item_sound");
            _pickSign = scene.FindById<ControlNode>("pick_a_sign");
        }

        protected override void Init()
        {
            _selection = new Selection(_signs);
            // The total starts at 1 and each pick's multiplier is added: picks of X2 then X3 show
            // 3x, then 6x.
            _multiplierValue = 1;
            _multiplier.ChangeText(GetMultiplierInitialText());
            _totalWin.ChangeText(_initWin.ToCommaSeparatedStringWithFractional());
        }

        protected virtual string GetMultiplierInitialText()
        {
            return string.Format("{0}x", _multiplierValue);
        }

        public virtual async Task WaitForResult(Processor processor)
        {
            PickDto pickResult = null;
            var converter = new PickConverter();

            do {
                var result = await _selection.SelectionResult();
                _selected.Add(result.SelectedIndex);

                pickResult = await processor.Process(result, converter);
                var text = _texts[result.SelectedIndex];

                // Once no further pick is allowed, the selection stops listening before the reveal
                // animation plays.
                if (!pickResult.PickAgain) {
                    _selection.Unsubscribe();
                }

                text.ChangeText(string.Format("X{0}", pickResult.Multiplier));

                var mult = pickResult.Multiplier;
                // The reveal series is awaited, so the next selection only starts after the
                // previous animation ends.
                await Scene.StartSeriesAsync(GetActions(text, pickResult, result, mult));
            } while (pickResult != null && pickResult.PickAgain);

            _texts.ChangeText(pickResult.Icons, "X");

            // Texts of unpicked positions are dimmed, using "pick_dimmed" for negative icon values
            // and "dimmed" for all others.
            for (int i = 0; i < pickResult.Icons.Length; i++) {
                if (!_selected.Contains(i)) {
                    _texts[i].ToState(pickResult.Icons[i] < 0 ? "pick_dimmed" : "dimmed", "default");
                }
            }

            _selection.Unselected.Select(i => i).ToArray().ToState("dimmed", "up");
            // Keeps the final board on screen for 3000 ms before the task completes.
            await Scene.WaitAsync(3000);
        }

        protected virtual AbstractIntervalAction[] GetActions(ControlNode text, PickDto lastPick, SelectionResult result, int mult)
        {
            // The series runs in order: item reveal, hide the multiplier, show "pick_a_sign" only
            // if another pick follows, wait 458 ms, then add mult. The addition sits inside a Code
            // action, so the total changes only when the series reaches that step.
            return new[]
                       {
                           GetItemAction(text, lastPick, result),
                           Act.ChangeState(_multiplier, "hide"),
                           Act.ChangeState(_pickSign, lastPick.PickAgain ? "default" : "hide"),
                           Act.Wait(458),
                           Act.Code(() => _multiplier.ChangeText("{0}x", _multiplierValue += mult))
                       };
        }

        protected AbstractIntervalAction GetItemAction(ControlNode text, PickDto lastPick, SelectionResult result)
        {
            // The sound is set to "default" and then to "win" so it restarts on each pick, and the
            // wait matches the length of the sign's "win" state.
            return new SeriesAction(Act.ChangeState(text, lastPick.PickAgain ? "pick_win" : "win"), Act.Code(() => {
                _itemSound.ToState("default");
                ((ControlNode)result.SelectedObject).ToState("win");
                _itemSound.ToState("win");
            }), Act.Wait(((ControlNode)result.SelectedObject).FindStateDuration("win")));
        }

        public void ToggleBgSound(bool isEnabled)
        {
            // "play" starts the background sound and "default" stops it.
            _bgSound.ToState(isEnabled ? "play" : "default");
        }

        public virtual void ProcessRestore(RestoreDto response)
        {
            // On restore, the multiplier is set from the response instead of summed.
            _multiplier.ChangeText("{0}x", _multiplierValue = response.Multiplier);

            // SelectedIndexes must have at least as many entries as Icons, and each index must be
            // within the ten signs.
            for (int i = 0; i < response.Icons.Length; i++) {
                var index = response.SelectedIndexes[i];
                var node = _signs[index];
                var textControl = _texts[index];

                // Restored signs are disabled and recorded in _selected, so they are treated as
                // already picked.
                node.Disabled = true;
                _selected.Add(index);
                node.ToState("win");
                textControl.ChangeText("X{0}", response.Icons[i]);
                textControl.ToState("pick_win");
            }
        }
    }
}
