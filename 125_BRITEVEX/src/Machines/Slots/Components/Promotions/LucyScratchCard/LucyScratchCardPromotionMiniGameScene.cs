/*
 * Runs the scratch-card popup scene: it looks up the scene's nodes, pairs each item button with
 * its win coin, dimmed coin and render-target copy, and exposes async animation sequences plus
 * input gating. Control enters through OnShow, which registers the scene with the minigame given
 * to WithMiniGame and then starts it. ShowRestore, ShowResult and ShowWin each return a task for
 * one animation sequence, and Clouse ends the popup with a result. Touchable enables or disables
 * the buttons. The popup's "show" state re-enables them when its enter action finishes, skipping
 * any cells recorded by ShowRestore.
 */
using Monosyne.Actions;
using Monosyne.Actions.FiniteTime;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Selections;
using SF.Common.UI;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard
{
    /// <summary>
    /// The scene layout is loaded from the resource path in the attribute, and the popup yields a
    /// LucyScratchCardPromotionMiniGameResult, which Clouse hands to DoClose.
    /// </summary>
    [SceneResource("MachinePromotions/LucyScratchCard/miniGame/scene.object")]
    public class LucyScratchCardPromotionMiniGameScene : PopupV3<LucyScratchCardPromotionMiniGameResult>, ILucyScratchCardPromotionMiniGameScene
    {
        /// <summary>
        /// Groups the nodes of one scratch cell so that a single cell index reaches all of them.
        /// Win is the button's "coin_win" child, shown on reveal. Dim is its "coin_dimmed" child,
        /// used by ShowDim. RTarget is the matching "ritem_N" node inside _itemsRT.
        /// </summary>
        private class ButtonItem
        {
            public ButtonNode Button;
            public ControlNode Win;
            public ControlNode Dim;
            /// <summary>
            /// Unlike the other three, RTarget is not taken from the button's own subtree but from
            /// _itemsRT by list position. It therefore matches the button only while the sorted
            /// button order agrees with the ritem numbering.
            /// </summary>
            public ControlNode RTarget;
        }

        /// <summary>
        /// Position i here is the cell index that ShowRestore and ShowResult accept. The order is
        /// the Id-sorted order of the item buttons, and the array holds no scratch-all entry.
        /// </summary>
        private readonly ButtonItem[] _items;
        /// <summary>
        /// Holds the scratch-all button at position 0, followed by the item buttons. A button's
        /// position is therefore its cell index plus one, an offset that Touchable depends on.
        /// </summary>
        private readonly List<ButtonNode> _allButtons;
        /// <summary>
        /// Starts empty, so until a ShowRestore runs, the "show" handler enables every button. Only
        /// ShowRestore replaces this list, and nothing in the class clears it afterwards.
        /// </summary>
        private List<int> _restoreIndexes = Enumerable.Empty<int>().ToList();

        /// <summary>
        /// Set by WithMiniGame. OnShow dereferences it without a check, so WithMiniGame must be
        /// called before the popup is shown.
        /// </summary>
        private LucyScratchCardPromotionMiniGame _minigame;

        /// <summary>
        /// The body reads _itemsRT and _scratch_all_button. Both are assigned in
        /// InitializeComponents, so they must already be set when this body runs after the base
        /// constructor.
        /// </summary>
        public LucyScratchCardPromotionMiniGameScene(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The filter keeps buttons whose Id contains "item_", which leaves out
            // scratch_all_button. The Ids are sorted as strings, which puts item_0 through item_8
            // in numeric order only because each has one digit. A two-digit Id such as item_10
            // would sort between item_1 and item_2 and shift every later pairing.
            _allButtons = rootNode.FindByType<ButtonNode>().Where(x => x.Id.Contains("item_")).OrderBy(x => x.Id).ToList();
            // The Select index is the position in the sorted list, so the button at position 3
            // gets "ritem_3". If a ritem Id is absent, RTarget holds whatever FindById returns.
            _items = _allButtons.Select((button, index) => new ButtonItem()
            {
                Button = button,
                Win = button.FindById<ControlNode>("coin_win"),
                Dim = button.FindById<ControlNode>("coin_dimmed"),
                RTarget = _itemsRT.FindById<ControlNode>($"ritem_{index}")
            }).ToArray();

            // The scratch-all button is inserted only after _items is built. This keeps _items
            // limited to the cells while _allButtons gains the plus-one offset.
            _allButtons.Insert(0, _scratch_all_button);
            // Selection receives the same list, with scratch-all first and then the cells in
            // sorted order.
            Selection = new Selection(_allButtons);
            // Subscribed once, in the constructor. The lambda reads _restoreIndexes each time
            // "show" finishes entering, so the cells skipped are those from the latest ShowRestore
            // at that moment, not at construction.
            _popup_states.StateMachine.FindStateById("show").EnterAction.Done += () => Touchable(true, _restoreIndexes);
            // Every button starts disabled and stays so until the "show" enter action completes.
            Touchable(false);
        }

        /// <summary>
        /// Assigned only in the constructor, from the scratch-all-first button list.
        /// </summary>
        public Selection Selection { get; private set; }

        /// <summary>
        /// indexesToExclude holds cell indices, so each list position i is checked as i - 1.
        /// Scratch-all at position 0 is tested as -1 and is therefore always set unless the list
        /// contains -1. An excluded button is not touched and keeps its previous Disabled value.
        /// For example, Touchable(true, [2, 5]) enables scratch-all and every cell except 2 and 5,
        /// which stay as they were. A null list sets every button.
        /// </summary>
        public void Touchable(bool isTouchable, List<int> indexesToExclude = null)
        {
            for (var i = 0; i < _allButtons.Count; i++)
                if (indexesToExclude == null || !indexesToExclude.Contains(i - 1))
                    _allButtons[i].Disabled = !isTouchable;
        }

        /// <summary>
        /// Returns the same instance so the call can be chained where the scene is created. It only
        /// stores the reference and starts nothing.
        /// </summary>
        public LucyScratchCardPromotionMiniGameScene WithMiniGame(LucyScratchCardPromotionMiniGame minigame)
        {
            _minigame = minigame;
            return this;
        }

        /// <summary>
        /// RegisterScene runs before Start, so the minigame already holds this scene when it
        /// starts.
        /// </summary>
        public override void OnShow()
        {
            _minigame.RegisterScene(this);
            _minigame.Start();
        }

        /// <summary>
        /// indexes are cell indices and results are coin numbers, paired by position. Zip stops at
        /// the shorter sequence, so surplus entries on either side are ignored. The pairs and their
        /// _items lookups are built lazily, only when the second Act.Code step runs. An index
        /// outside _items throws at that point, partway through the sequence.
        /// </summary>
        public Task ShowRestore(IEnumerable<int> indexes, IEnumerable<int> results)
        {
            // ToList reads the caller's indexes once, here. Storing them makes the "show" handler
            // and the final step below leave these cells untouched. results is not copied and is
            // enumerated later, inside the sequence.
            _restoreIndexes = indexes.ToList();
            var zip = _restoreIndexes.Zip(results, (i, v) => new { Result = v, Button = _items[i].Button, Win = _items[i].Win, RTarget = _items[i].RTarget });
            // The steps run in order. First all input is disabled. Then the restored cells are set
            // to "win". Then win_state is reset and replayed as "win_all", and the sequence waits
            // for it to finish. Then every render-target copy, not only the restored ones, returns
            // to "default". Last, input may be re-enabled.
            return _sceneObject.StartSequenceAsync(
                Act.Code(() => Touchable(false)),

                Act.Code(() =>
                {
                    // For example, indexes [1, 4] with results [3, 0] put cell 1's coin in
                    // "coin_3" and cell 4's coin in "coin_0". Both buttons and ritem_1 and ritem_4
                    // switch to "win".
                    foreach (var x in zip)
                    {
                        x.Win.ToState($"coin_{x.Result}");
                        x.Button.ToState("win");
                        x.RTarget.ToState("win");
                    }
                }),
                Act.ChangeState(_win_state, "default"),
                Act.ChangeStateAndWait(_win_state, "win_all"),
                Act.ChangeState(_items.Select(x => x.RTarget), "default"),
                Act.Code(() =>
                {
                    // The state is looked up by Id each time the step runs, not cached.
                    var has_lastStateWin = _popup_states.StateMachine.FindStateById("show");
                    // Buttons are re-enabled here only when "show" is not among the popup's active
                    // states. While "show" is active, this step leaves every button disabled.
                    if (!_popup_states.StateMachine.GetActiveStates().Contains(has_lastStateWin))
                        Touchable(true, _restoreIndexes);
                })
            );
        }

        /// <summary>
        /// The _items[index] lookups run while the argument list is built, so an index outside
        /// _items throws before any step starts. Only a big win puts the reveal sound in "play";
        /// any other reveal sets it to "off".
        /// </summary>
        public Task ShowResult(int index, int result, bool isBigWin)
        {
            return _sceneObject.StartSequenceAsync(
                Act.ChangeState(_items[index].Win, $"coin_{result}"),
                Act.ChangeState(_items[index].Button, "win"),
                Act.ChangeState(_items[index].RTarget, "win"),
                Act.ChangeState(_reveal_sound, isBigWin ? "play" : "off"),

                Act.ChangeState(_win_state, "default"),
                Act.ChangeStateAndWait(_win_state, "win"),
                Act.ChangeState(_items[index].RTarget, "default")
            );
        }

        /// <summary>
        /// results lists one value per cell, in _items order. winResult picks the state
        /// "item_{winResult}" on the big-win coin; for example, 3 gives "item_3", and the generated
        /// helpers cover item_0 to item_6. fromScratchAll chooses whether the remaining cells are
        /// revealed or dimmed. No state set here is reset when the task completes.
        /// </summary>
        public Task ShowWin(IEnumerable<long> results, long winResult, bool isBigWin, bool fromScratchAll)
        {
            return _sceneObject.StartSequenceAsync(
                fromScratchAll ? ShowScratchAll(results) : ShowDim(results),

                Act.ChangeState(_scratch_all_button, "dis"),
                Act.Wait(2000),

                Act.ChangeState(_lucy, isBigWin ? "win" : "default"),
                Act.ChangeState(_shimmer, "win"),
                Act.ChangeState(_stars, "win"),
                Act.ChangeState(_big_win, "win"),
                Act.ChangeState(_win_sound, isBigWin ? "big_win" : "win"),
                Act.ChangeState(_big_wincoin_win, $"item_{winResult}"),
                Act.Wait(6000)
            );
        }

        /// <summary>
        /// Pairs results with _items by position, so results[0] belongs to cell 0, and Zip stops at
        /// the shorter sequence. Unlike ShowRestore, this reveal starts win_state's "win_all"
        /// without waiting for it, so the following steps run while it plays.
        /// </summary>
        private AbstractIntervalAction ShowScratchAll(IEnumerable<long> results)
        {
            var zip = results.Zip(_items, (result, item) => new { Result = result, Button = item.Button, Win = item.Win, RTarget = item.RTarget });
            return new FuncIntervalAction(() =>
            {
                foreach (var x in zip)
                {
                    // The "up" state is looked up anew for each button when the action runs.
                    var has_lastStateWin = x.Button.StateMachine.FindStateById("up");
                    // Only cells still in "up" are revealed. A cell already moved to "win" by
                    // ShowResult keeps its coin. For example, with results [2, 5, 0] and cell 1
                    // already won, only cells 0 and 2 change, to "coin_2" and "coin_0".
                    if (x.Button.StateMachine.GetActiveStates().Contains(has_lastStateWin))
                    {
                        x.Win.ToState($"coin_{x.Result}");
                        x.Button.ToState("win");
                        x.RTarget.ToState("win");
                    }
                }
                // The reset to "default" before "win_all" replays the animation even if win_state
                // was left in "win" by an earlier reveal.
                _win_state.ToState("default");
                _win_state.ToState("win_all");
            }, true);
        }

        /// <summary>
        /// Applies to every cell that Zip pairs with a result, without checking the button's
        /// current state. A cell already revealed is dimmed as well. Each dimmed coin shows that
        /// cell's value as "coin_{result}".
        /// </summary>
        private AbstractIntervalAction ShowDim(IEnumerable<long> results)
        {
            var zip = results.Zip(_items, (result, item) => new { Result = result, Dim = item.Dim, Button = item.Button });
            return new FuncIntervalAction(() =>
            {
                foreach (var x in zip)
                {
                    x.Dim.ToState($"coin_{x.Result}");
                    // The button is given both "dimmed" and "up" in a single ToState call.
                    x.Button.ToState("dimmed", "up");
                }
            }, true);
        }

        /// <summary>
        /// Passes the result straight to DoClose, which ends the popup with that result.
        /// </summary>
        public void Clouse(LucyScratchCardPromotionMiniGameResult result)
        {
            DoClose(result);
        }

        #region generated
        /// <summary>
        /// Each method in this region posts one fixed event name to one node's state machine. The
        /// names mirror the states that the hand-written methods switch to with ToState and
        /// Act.ChangeState.
        /// </summary>
        public void Popup_states_Show()
        {
            _popup_states.PostStateMachineEvent("show");  
        }

        public void Popup_states_Static()
        {
            _popup_states.PostStateMachineEvent("static");  
        }

        public void Shimmer_Win()
        {
            _shimmer.PostStateMachineEvent("win");  
        }

        public void Shimmer_Default()
        {
            _shimmer.PostStateMachineEvent("default");  
        }

        public void Stars_Win()
        {
            _stars.PostStateMachineEvent("win");  
        }

        public void Stars_Default()
        {
            _stars.PostStateMachineEvent("default");  
        }

        public void Lucy_Default()
        {
            _lucy.PostStateMachineEvent("default");  
        }

        public void Lucy_Win()
        {
            _lucy.PostStateMachineEvent("win");  
        }

        /// <summary>
        /// "up" and "dis" are the two scratch-all states. ShowWin moves the button to "dis".
        /// </summary>
        public void Scratch_all_button_Up()
        {
            _scratch_all_button.PostStateMachineEvent("up");  
        }

        public void Scratch_all_button_Dis()
        {
            _scratch_all_button.PostStateMachineEvent("dis");  
        }

        /// <summary>
        /// "up", "win" and "dimmed" are the cell-button states. ShowScratchAll reveals only cells
        /// in "up", ShowResult sets "win" and ShowDim sets "dimmed".
        /// </summary>
        public void Item_0_Up()
        {
            _item_0.PostStateMachineEvent("up");  
        }

        public void Item_0_Win()
        {
            _item_0.PostStateMachineEvent("win");  
        }

        public void Item_0_Dimmed()
        {
            _item_0.PostStateMachineEvent("dimmed");  
        }

        /// <summary>
        /// coin_0 through coin_6 are the win-coin events. ShowResult and ShowRestore build the same
        /// names from the result value.
        /// </summary>
        public void Item_0coin_win_Coin0()
        {
            _item_0coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_0coin_win_Coin1()
        {
            _item_0coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_0coin_win_Coin2()
        {
            _item_0coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_0coin_win_Coin3()
        {
            _item_0coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_0coin_win_Coin4()
        {
            _item_0coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_0coin_win_Coin5()
        {
            _item_0coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_0coin_win_Coin6()
        {
            _item_0coin_win.PostStateMachineEvent("coin_6");  
        }

        /// <summary>
        /// The dimmed coin has the same coin_0 to coin_6 set, and ShowDim builds those names from
        /// each cell's result.
        /// </summary>
        public void Item_0coin_dimmed_Coin0()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_0coin_dimmed_Coin1()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_0coin_dimmed_Coin2()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_0coin_dimmed_Coin3()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_0coin_dimmed_Coin4()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_0coin_dimmed_Coin5()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_0coin_dimmed_Coin6()
        {
            _item_0coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_1_Up()
        {
            _item_1.PostStateMachineEvent("up");  
        }

        public void Item_1_Win()
        {
            _item_1.PostStateMachineEvent("win");  
        }

        public void Item_1_Dimmed()
        {
            _item_1.PostStateMachineEvent("dimmed");  
        }

        public void Item_1coin_win_Coin0()
        {
            _item_1coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_1coin_win_Coin1()
        {
            _item_1coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_1coin_win_Coin2()
        {
            _item_1coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_1coin_win_Coin3()
        {
            _item_1coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_1coin_win_Coin4()
        {
            _item_1coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_1coin_win_Coin5()
        {
            _item_1coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_1coin_win_Coin6()
        {
            _item_1coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_1coin_dimmed_Coin0()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_1coin_dimmed_Coin1()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_1coin_dimmed_Coin2()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_1coin_dimmed_Coin3()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_1coin_dimmed_Coin4()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_1coin_dimmed_Coin5()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_1coin_dimmed_Coin6()
        {
            _item_1coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_2_Up()
        {
            _item_2.PostStateMachineEvent("up");  
        }

        public void Item_2_Win()
        {
            _item_2.PostStateMachineEvent("win");  
        }

        public void Item_2_Dimmed()
        {
            _item_2.PostStateMachineEvent("dimmed");  
        }

        public void Item_2coin_win_Coin0()
        {
            _item_2coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_2coin_win_Coin1()
        {
            _item_2coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_2coin_win_Coin2()
        {
            _item_2coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_2coin_win_Coin3()
        {
            _item_2coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_2coin_win_Coin4()
        {
            _item_2coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_2coin_win_Coin5()
        {
            _item_2coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_2coin_win_Coin6()
        {
            _item_2coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_2coin_dimmed_Coin0()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_2coin_dimmed_Coin1()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_2coin_dimmed_Coin2()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_2coin_dimmed_Coin3()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_2coin_dimmed_Coin4()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_2coin_dimmed_Coin5()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_2coin_dimmed_Coin6()
        {
            _item_2coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_3_Up()
        {
            _item_3.PostStateMachineEvent("up");  
        }

        public void Item_3_Win()
        {
            _item_3.PostStateMachineEvent("win");  
        }

        public void Item_3_Dimmed()
        {
            _item_3.PostStateMachineEvent("dimmed");  
        }

        public void Item_3coin_win_Coin0()
        {
            _item_3coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_3coin_win_Coin1()
        {
            _item_3coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_3coin_win_Coin2()
        {
            _item_3coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_3coin_win_Coin3()
        {
            _item_3coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_3coin_win_Coin4()
        {
            _item_3coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_3coin_win_Coin5()
        {
            _item_3coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_3coin_win_Coin6()
        {
            _item_3coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_3coin_dimmed_Coin0()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_3coin_dimmed_Coin1()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_3coin_dimmed_Coin2()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_3coin_dimmed_Coin3()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_3coin_dimmed_Coin4()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_3coin_dimmed_Coin5()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_3coin_dimmed_Coin6()
        {
            _item_3coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_4_Up()
        {
            _item_4.PostStateMachineEvent("up");  
        }

        public void Item_4_Win()
        {
            _item_4.PostStateMachineEvent("win");  
        }

        public void Item_4_Dimmed()
        {
            _item_4.PostStateMachineEvent("dimmed");  
        }

        public void Item_4coin_win_Coin0()
        {
            _item_4coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_4coin_win_Coin1()
        {
            _item_4coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_4coin_win_Coin2()
        {
            _item_4coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_4coin_win_Coin3()
        {
            _item_4coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_4coin_win_Coin4()
        {
            _item_4coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_4coin_win_Coin5()
        {
            _item_4coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_4coin_win_Coin6()
        {
            _item_4coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_4coin_dimmed_Coin0()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_4coin_dimmed_Coin1()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_4coin_dimmed_Coin2()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_4coin_dimmed_Coin3()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_4coin_dimmed_Coin4()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_4coin_dimmed_Coin5()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_4coin_dimmed_Coin6()
        {
            _item_4coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_5_Up()
        {
            _item_5.PostStateMachineEvent("up");  
        }

        public void Item_5_Win()
        {
            _item_5.PostStateMachineEvent("win");  
        }

        public void Item_5_Dimmed()
        {
            _item_5.PostStateMachineEvent("dimmed");  
        }

        public void Item_5coin_win_Coin0()
        {
            _item_5coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_5coin_win_Coin1()
        {
            _item_5coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_5coin_win_Coin2()
        {
            _item_5coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_5coin_win_Coin3()
        {
            _item_5coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_5coin_win_Coin4()
        {
            _item_5coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_5coin_win_Coin5()
        {
            _item_5coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_5coin_win_Coin6()
        {
            _item_5coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_5coin_dimmed_Coin0()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_5coin_dimmed_Coin1()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_5coin_dimmed_Coin2()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_5coin_dimmed_Coin3()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_5coin_dimmed_Coin4()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_5coin_dimmed_Coin5()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_5coin_dimmed_Coin6()
        {
            _item_5coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_6_Up()
        {
            _item_6.PostStateMachineEvent("up");  
        }

        public void Item_6_Win()
        {
            _item_6.PostStateMachineEvent("win");  
        }

        public void Item_6_Dimmed()
        {
            _item_6.PostStateMachineEvent("dimmed");  
        }

        public void Item_6coin_win_Coin0()
        {
            _item_6coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_6coin_win_Coin1()
        {
            _item_6coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_6coin_win_Coin2()
        {
            _item_6coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_6coin_win_Coin3()
        {
            _item_6coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_6coin_win_Coin4()
        {
            _item_6coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_6coin_win_Coin5()
        {
            _item_6coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_6coin_win_Coin6()
        {
            _item_6coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_6coin_dimmed_Coin0()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_6coin_dimmed_Coin1()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_6coin_dimmed_Coin2()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_6coin_dimmed_Coin3()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_6coin_dimmed_Coin4()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_6coin_dimmed_Coin5()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_6coin_dimmed_Coin6()
        {
            _item_6coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_7_Up()
        {
            _item_7.PostStateMachineEvent("up");  
        }

        public void Item_7_Win()
        {
            _item_7.PostStateMachineEvent("win");  
        }

        public void Item_7_Dimmed()
        {
            _item_7.PostStateMachineEvent("dimmed");  
        }

        public void Item_7coin_win_Coin0()
        {
            _item_7coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_7coin_win_Coin1()
        {
            _item_7coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_7coin_win_Coin2()
        {
            _item_7coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_7coin_win_Coin3()
        {
            _item_7coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_7coin_win_Coin4()
        {
            _item_7coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_7coin_win_Coin5()
        {
            _item_7coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_7coin_win_Coin6()
        {
            _item_7coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_7coin_dimmed_Coin0()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_7coin_dimmed_Coin1()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_7coin_dimmed_Coin2()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_7coin_dimmed_Coin3()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_7coin_dimmed_Coin4()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_7coin_dimmed_Coin5()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_7coin_dimmed_Coin6()
        {
            _item_7coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        public void Item_8_Up()
        {
            _item_8.PostStateMachineEvent("up");  
        }

        public void Item_8_Win()
        {
            _item_8.PostStateMachineEvent("win");  
        }

        public void Item_8_Dimmed()
        {
            _item_8.PostStateMachineEvent("dimmed");  
        }

        public void Item_8coin_win_Coin0()
        {
            _item_8coin_win.PostStateMachineEvent("coin_0");  
        }

        public void Item_8coin_win_Coin1()
        {
            _item_8coin_win.PostStateMachineEvent("coin_1");  
        }

        public void Item_8coin_win_Coin2()
        {
            _item_8coin_win.PostStateMachineEvent("coin_2");  
        }

        public void Item_8coin_win_Coin3()
        {
            _item_8coin_win.PostStateMachineEvent("coin_3");  
        }

        public void Item_8coin_win_Coin4()
        {
            _item_8coin_win.PostStateMachineEvent("coin_4");  
        }

        public void Item_8coin_win_Coin5()
        {
            _item_8coin_win.PostStateMachineEvent("coin_5");  
        }

        public void Item_8coin_win_Coin6()
        {
            _item_8coin_win.PostStateMachineEvent("coin_6");  
        }

        public void Item_8coin_dimmed_Coin0()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_0");  
        }

        public void Item_8coin_dimmed_Coin1()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_1");  
        }

        public void Item_8coin_dimmed_Coin2()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_2");  
        }

        public void Item_8coin_dimmed_Coin3()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_3");  
        }

        public void Item_8coin_dimmed_Coin4()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_4");  
        }

        public void Item_8coin_dimmed_Coin5()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_5");  
        }

        public void Item_8coin_dimmed_Coin6()
        {
            _item_8coin_dimmed.PostStateMachineEvent("coin_6");  
        }

        /// <summary>
        /// The render-target copies toggle between "default" and "win". ShowResult and ShowRestore
        /// set "win" and then return them to "default".
        /// </summary>
        public void Ritem_0_Default()
        {
            _ritem_0.PostStateMachineEvent("default");  
        }

        public void Ritem_0_Win()
        {
            _ritem_0.PostStateMachineEvent("win");  
        }

        public void Ritem_1_Default()
        {
            _ritem_1.PostStateMachineEvent("default");  
        }

        public void Ritem_1_Win()
        {
            _ritem_1.PostStateMachineEvent("win");  
        }

        public void Ritem_2_Default()
        {
            _ritem_2.PostStateMachineEvent("default");  
        }

        public void Ritem_2_Win()
        {
            _ritem_2.PostStateMachineEvent("win");  
        }

        public void Ritem_3_Default()
        {
            _ritem_3.PostStateMachineEvent("default");  
        }

        public void Ritem_3_Win()
        {
            _ritem_3.PostStateMachineEvent("win");  
        }

        public void Ritem_4_Default()
        {
            _ritem_4.PostStateMachineEvent("default");  
        }

        public void Ritem_4_Win()
        {
            _ritem_4.PostStateMachineEvent("win");  
        }

        public void Ritem_5_Default()
        {
            _ritem_5.PostStateMachineEvent("default");  
        }

        public void Ritem_5_Win()
        {
            _ritem_5.PostStateMachineEvent("win");  
        }

        public void Ritem_6_Default()
        {
            _ritem_6.PostStateMachineEvent("default");  
        }

        public void Ritem_6_Win()
        {
            _ritem_6.PostStateMachineEvent("win");  
        }

        public void Ritem_7_Default()
        {
            _ritem_7.PostStateMachineEvent("default");  
        }

        public void Ritem_7_Win()
        {
            _ritem_7.PostStateMachineEvent("win");  
        }

        public void Ritem_8_Default()
        {
            _ritem_8.PostStateMachineEvent("default");  
        }

        public void Ritem_8_Win()
        {
            _ritem_8.PostStateMachineEvent("win");  
        }

        /// <summary>
        /// "default", "win" and "win_all" are the shared win-animation states. The hand-written
        /// code always passes through "default" before "win" or "win_all".
        /// </summary>
        public void Win_state_Default()
        {
            _win_state.PostStateMachineEvent("default");  
        }

        public void Win_state_Win()
        {
            _win_state.PostStateMachineEvent("win");  
        }

        public void Win_state_WinAll()
        {
            _win_state.PostStateMachineEvent("win_all");  
        }

        public void Big_win_Default()
        {
            _big_win.PostStateMachineEvent("default");  
        }

        public void Big_win_Win()
        {
            _big_win.PostStateMachineEvent("win");  
        }

        /// <summary>
        /// item_0 through item_6 are the big-win coin events, matching ShowWin's
        /// "item_{winResult}".
        /// </summary>
        public void Big_wincoin_win_Item0()
        {
            _big_wincoin_win.PostStateMachineEvent("item_0");  
        }

        public void Big_wincoin_win_Item1()
        {
            _big_wincoin_win.PostStateMachineEvent("item_1");  
        }

        public void Big_wincoin_win_Item2()
        {
            _big_wincoin_win.PostStateMachineEvent("item_2");  
        }

        public void Big_wincoin_win_Item3()
        {
            _big_wincoin_win.PostStateMachineEvent("item_3");  
        }

        public void Big_wincoin_win_Item4()
        {
            _big_wincoin_win.PostStateMachineEvent("item_4");  
        }

        public void Big_wincoin_win_Item5()
        {
            _big_wincoin_win.PostStateMachineEvent("item_5");  
        }

        public void Big_wincoin_win_Item6()
        {
            _big_wincoin_win.PostStateMachineEvent("item_6");  
        }

        /// <summary>
        /// "off", "win" and "big_win" are the win-sound states. ShowWin chooses "big_win" or "win"
        /// from isBigWin.
        /// </summary>
        public void Win_sound_Off()
        {
            _win_sound.PostStateMachineEvent("off");  
        }

        public void Win_sound_Win()
        {
            _win_sound.PostStateMachineEvent("win");  
        }

        public void Win_sound_BigWin()
        {
            _win_sound.PostStateMachineEvent("big_win");  
        }

        /// <summary>
        /// ShowResult sets "play" for a big-win reveal and "off" otherwise.
        /// </summary>
        public void Reveal_sound_Off()
        {
            _reveal_sound.PostStateMachineEvent("off");  
        }

        public void Reveal_sound_Play()
        {
            _reveal_sound.PostStateMachineEvent("play");  
        }
        #endregion

        /// <summary>
        /// Root of every other lookup in InitializeComponents. Its "show" state gates button input
        /// through the constructor's handler.
        /// </summary>
        public ControlNode _popup_states;

        public ControlNode _shimmer;

        public ControlNode _stars;

        public ControlNode _lucy;

        /// <summary>
        /// Placed at the front of _allButtons by the constructor, which gives the cells their
        /// plus-one offset.
        /// </summary>
        public ButtonNode _scratch_all_button;

        /// <summary>
        /// These item fields come from Id lookups in InitializeComponents. _items is built
        /// separately, from the constructor's type-and-Id scan.
        /// </summary>
        public ButtonNode _item_0;

        public ButtonNode _item_1;

        public ButtonNode _item_2;

        public ButtonNode _item_3;

        public ButtonNode _item_4;

        public ButtonNode _item_5;

        public ButtonNode _item_6;

        public ButtonNode _item_7;

        public ButtonNode _item_8;

        /// <summary>
        /// Parent of the ritem_N nodes. The constructor reads it to give each ButtonItem its
        /// RTarget.
        /// </summary>
        public ContainerNode _itemsRT;

        /// <summary>
        /// Contains win_state, the node that every reveal and ShowWin replay.
        /// </summary>
        public RenderTargetNode _winAnim;

        public ControlNode _big_win;

        public ControlNode _win_sound;

        public ControlNode _reveal_sound;

        public ControlNode _ritem_0;

        public ControlNode _ritem_1;

        public ControlNode _ritem_2;

        public ControlNode _ritem_3;

        public ControlNode _ritem_4;

        public ControlNode _ritem_5;

        public ControlNode _ritem_6;

        public ControlNode _ritem_7;

        public ControlNode _ritem_8;

        public ControlNode _win_state;

        public ControlNode _item_0coin_win;

        public ControlNode _item_1coin_win;

        public ControlNode _item_2coin_win;

        public ControlNode _item_3coin_win;

        public ControlNode _item_4coin_win;

        public ControlNode _item_5coin_win;

        public ControlNode _item_6coin_win;

        public ControlNode _item_7coin_win;

        public ControlNode _item_8coin_win;

        /// <summary>
        /// Looked up under _big_win rather than under a cell button. ShowWin sets it to
        /// "item_{winResult}".
        /// </summary>
        public ControlNode _big_wincoin_win;

        public ControlNode _item_0coin_dimmed;

        public ControlNode _item_1coin_dimmed;

        public ControlNode _item_2coin_dimmed;

        public ControlNode _item_3coin_dimmed;

        public ControlNode _item_4coin_dimmed;

        public ControlNode _item_5coin_dimmed;

        public ControlNode _item_6coin_dimmed;

        public ControlNode _item_7coin_dimmed;

        public ControlNode _item_8coin_dimmed;

        /// <summary>
        /// Lookups run parents first, so each FindById searches a node that is already assigned.
        /// The constructor body depends on _itemsRT and _scratch_all_button from here.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The only lookup made from _sceneObject. Every later node descends from
            // _popup_states.
            _popup_states = _sceneObject.FindById<ControlNode>("popup_states");
            _shimmer = _popup_states.FindById<ControlNode>("shimmer");
            _stars = _popup_states.FindById<ControlNode>("stars");
            _lucy = _popup_states.FindById<ControlNode>("lucy");
            _scratch_all_button = _popup_states.FindById<ButtonNode>("scratch_all_button");
            _item_0 = _popup_states.FindById<ButtonNode>("item_0");
            _item_1 = _popup_states.FindById<ButtonNode>("item_1");
            _item_2 = _popup_states.FindById<ButtonNode>("item_2");
            _item_3 = _popup_states.FindById<ButtonNode>("item_3");
            _item_4 = _popup_states.FindById<ButtonNode>("item_4");
            _item_5 = _popup_states.FindById<ButtonNode>("item_5");
            _item_6 = _popup_states.FindById<ButtonNode>("item_6");
            _item_7 = _popup_states.FindById<ButtonNode>("item_7");
            _item_8 = _popup_states.FindById<ButtonNode>("item_8");
            _itemsRT = _popup_states.FindById<ContainerNode>("itemsRT");
            _winAnim = _popup_states.FindById<RenderTargetNode>("winAnim");
            _big_win = _popup_states.FindById<ControlNode>("big_win");
            _win_sound = _popup_states.FindById<ControlNode>("win_sound");
            _reveal_sound = _popup_states.FindById<ControlNode>("reveal_sound");
            // The same ritem_N Ids that the constructor rebuilds per index, here kept as
            // individual fields.
            _ritem_0 = _itemsRT.FindById<ControlNode>("ritem_0");
            _ritem_1 = _itemsRT.FindById<ControlNode>("ritem_1");
            _ritem_2 = _itemsRT.FindById<ControlNode>("ritem_2");
            _ritem_3 = _itemsRT.FindById<ControlNode>("ritem_3");
            _ritem_4 = _itemsRT.FindById<ControlNode>("ritem_4");
            _ritem_5 = _itemsRT.FindById<ControlNode>("ritem_5");
            _ritem_6 = _itemsRT.FindById<ControlNode>("ritem_6");
            _ritem_7 = _itemsRT.FindById<ControlNode>("ritem_7");
            _ritem_8 = _itemsRT.FindById<ControlNode>("ritem_8");
            // win_state is found inside the render-target node _winAnim, not directly under
            // _popup_states.
            _win_state = _winAnim.FindById<ControlNode>("win_state");
            // Each coin is searched only within its own button, so every button can reuse the Ids
            // "coin_win" and "coin_dimmed".
            _item_0coin_win = _item_0.FindById<ControlNode>("coin_win");
            _item_1coin_win = _item_1.FindById<ControlNode>("coin_win");
            _item_2coin_win = _item_2.FindById<ControlNode>("coin_win");
            _item_3coin_win = _item_3.FindById<ControlNode>("coin_win");
            _item_4coin_win = _item_4.FindById<ControlNode>("coin_win");
            _item_5coin_win = _item_5.FindById<ControlNode>("coin_win");
            _item_6coin_win = _item_6.FindById<ControlNode>("coin_win");
            _item_7coin_win = _item_7.FindById<ControlNode>("coin_win");
            _item_8coin_win = _item_8.FindById<ControlNode>("coin_win");
            _big_wincoin_win = _big_win.FindById<ControlNode>("coin_win");
            _item_0coin_dimmed = _item_0.FindById<ControlNode>("coin_dimmed");
            _item_1coin_dimmed = _item_1.FindById<ControlNode>("coin_dimmed");
            _item_2coin_dimmed = _item_2.FindById<ControlNode>("coin_dimmed");
            _item_3coin_dimmed = _item_3.FindById<ControlNode>("coin_dimmed");
            _item_4coin_dimmed = _item_4.FindById<ControlNode>("coin_dimmed");
            _item_5coin_dimmed = _item_5.FindById<ControlNode>("coin_dimmed");
            _item_6coin_dimmed = _item_6.FindById<ControlNode>("coin_dimmed");
            _item_7coin_dimmed = _item_7.FindById<ControlNode>("coin_dimmed");
            _item_8coin_dimmed = _item_8.FindById<ControlNode>("coin_dimmed");
            // The base initialization runs only after every field above is assigned.
            base.InitializeComponents();
        }
    }
}
