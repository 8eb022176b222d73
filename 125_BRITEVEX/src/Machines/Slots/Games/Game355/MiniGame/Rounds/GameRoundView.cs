/*
 * Builds the animations and touch state for a three-door pick round from nodes in the minigame
 * scene. The constructor caches the shared nodes. ActivateRound must run before any door method,
 * because it fills the door, item, effect and sound arrays for the animal or goddess variant. Each
 * Get method only builds a series or parallel action from node state changes, and the caller runs
 * it. Values from the DTOs go through a map to an element id, which becomes the suffix of state
 * names such as start_{id}, anim_{id}, end_{id} and sound_{id}.
 */
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Helpers;
using NewMinigameEngine.Selections;
using BRITEVEX.Machines.Slots.Games.Game355.Slot;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame.Rounds
{
    public class GameRoundView
    {
        /// <summary>
        /// This fixes how many doors, items and effects ActivateRound looks up, and how many doors
        /// the touchable loops visit. DTO indexes must stay below it.
        /// </summary>
        private const int DoorsCount = 3;

        private readonly ContainerNode _baseScene;

        private readonly ControlNode _uiTopPanel;
        private readonly ControlNode _effectWin;
        private readonly ControlNode _timer;
        private readonly ControlNode _timerWaitAfterRoundEnd;

        private NewMinigameEngine.Core.SelectionItem[] _doors;
        private ControlNode[] _effects;
        private ControlNode[] _items;

        /// <summary>
        /// The map turns a paytable value into the element id used in state names and popup
        /// lookups. A value with no key makes the indexer throw KeyNotFoundException.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<long, int> _map;

        private readonly ControlNode _bgSound;
        private ControlNode _sounds;

        public GameRoundView(ContainerNode baseScene)
        {
            _baseScene = baseScene;

            _bgSound = _baseScene.FindById<ControlNode>("sound_bg");
            _timer = _baseScene.FindById<ControlNode>("timer_door");
            _timerWaitAfterRoundEnd = _baseScene.FindById<ControlNode>("timer_wait");
            _uiTopPanel = _baseScene.FindById<ControlNode>("choice_ui");
            _effectWin = _baseScene.FindById<ControlNode>("effect_win");

            _map = LegendOfElementsConstants.MapIconPaytableToPopup;
        }

        public Selection Selection
        {
            get
            {
                // A new Selection is built on every read from the doors of the round that is
                // currently active.
                return new Selection(_doors.Select(d => d.Item));
            }
        }

        public void SetBackgroundMusic(bool isOn)
        {
            // "play" starts the background sound node, and "default" returns it to its resting
            // state.
            var state = isOn ? "play" : "default";

            _bgSound.ToState(state);
        }

        public AbstractIntervalAction GetTopPanelAnimation(string animationName, string staticName)
        {
            // Waits until the animation state finishes, then leaves the panel in its static state.
            return new SeriesAction(
                _uiTopPanel.ChangeStateAndWait(animationName),
                _uiTopPanel.ChangeState(staticName)
            );
        }

        /// <summary>
        /// All doors run at once. Each door lights, waits for its effect's glow to finish, resets
        /// the effect and ends in "up".
        /// </summary>
        public AbstractIntervalAction GetAnimationGlowDoors()
        {
            var actions = new AbstractIntervalAction[_doors.Length];
            for (var i = 0; i < actions.Length; i++)
            {
                actions[i] = new SeriesAction(
                    _doors[i].Item.ChangeState("light_static"),
                    _effects[i].ChangeStateAndWait("glow"),
                    _effects[i].ChangeState("default"),
                    _doors[i].Item.ChangeState("up")
                );
            }

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Only doors that were not picked are dimmed. For example, with three values and
        /// SelectedIndex 1, doors 0 and 2 play "dim_lose" together.
        /// </summary>
        public AbstractIntervalAction GetAnimationDimmDoors(GameDto dto)
        {
            var lst = new System.Collections.Generic.List<AbstractIntervalAction>();

            for (var i = 0; i < dto.Values.Length; i++)
            {
                if (i != dto.SelectedIndex)
                {
                    lst.Add(_doors[i].Item.ChangeStateAndWait("dim_lose"));
                }
            }

            return new ParallelInterval(lst);
        }

        public AbstractIntervalAction GetAnimationOpenSelectedDoor(GameDto dto, GameRound.Round round)
        {
            // The level amount is mapped once, and the resulting id chooses the popup render node,
            // the sound state and the item state suffixes.
            var elementPatternId = _map[dto.LevelAmount];
            var pitonPopupAction = FindRenderObjectByPattern(elementPatternId, round);

            var holder = _effects[dto.SelectedIndex].FindById<ContainerNode>("holder_effectWin");

            // The win effect is moved under the selected door's holder at once, when this method
            // is called, not when the returned action runs.
            _baseScene.RemoveChild(_effectWin);
            holder.AddChild(_effectWin);

            // After the door timer resets, two branches run in parallel. One plays the win effect
            // and then returns it to the base scene. The other waits for the timer, opens the
            // door, then animates the item alongside the popup before resetting the popup and
            // sounds.
            return new SeriesAction(
                _timer.ChangeState("default"),
                new ParallelInterval(
                    new SeriesAction(
                        _effectWin.ChangeState("default"),
                        _effects[dto.SelectedIndex].ChangeState("win"),
                        _sounds.ChangeState(string.Format("sound_{0}", elementPatternId)),
                        _effectWin.ChangeStateAndWait("play"),
                        _effects[dto.SelectedIndex].ChangeState("frame"),
                        _effectWin.ChangeState("default"),
                        Act.Code(() =>
                        {
                            // Moving the effect back to the base scene puts it where the next
                            // call's RemoveChild expects to find it.
                            holder.RemoveChild(_effectWin);
                            _baseScene.AddChild(_effectWin);
                        })),
                    new SeriesAction(
                        _items[dto.SelectedIndex].ChangeState(string.Format("start_{0}", elementPatternId)),
                        _timer.ChangeStateAndWait("play"),
                        _doors[dto.SelectedIndex].Item.ChangeStateAndWait("win"),
                        _doors[dto.SelectedIndex].Item.ChangeState("win_static"),

                        new ParallelInterval(
                            _items[dto.SelectedIndex].ChangeState(string.Format("anim_{0}", elementPatternId)),

                            new SeriesAction(
                                pitonPopupAction.ChangeStateAndWait("show"),
                                _items[dto.SelectedIndex].ChangeState(string.Format("end_{0}", elementPatternId)),
                                pitonPopupAction.ChangeState("default"),
                                _sounds.ChangeState("default")
                                )))
                ));
        }

        public AbstractIntervalAction GetAnimationOpenNotSelectedDoors(GameDto dto)
        {
            var lst = new System.Collections.Generic.List<AbstractIntervalAction>();

            for (var i = 0; i < dto.Values.Length; i++)
            {
                if (i != dto.SelectedIndex)
                {
                    // Each unpicked door shows the element for its own value, so the player sees
                    // what the other doors held.
                    var value = _map[dto.Values[i]];

                    lst.Add(
                        new SeriesAction(
                            _items[i].ChangeState(string.Format("start_{0}", value)),
                            _doors[i].Item.ChangeStateAndWait("dim_anim"),
                            _doors[i].Item.ChangeState("dim_static"),
                            _timerWaitAfterRoundEnd.ChangeState("default"),
                            _timerWaitAfterRoundEnd.ChangeStateAndWait("play")
                            ));
                }
            }

            return new ParallelInterval(lst);
        }

        /// <summary>
        /// Sets the final picked and unpicked states directly, without waiting on any animation, so
        /// a restored round looks the same as one that played out.
        /// </summary>
        public AbstractIntervalAction GetRestoreAnimation(LegendOfElementsRestoreDto dto)
        {
            var lst = new System.Collections.Generic.List<AbstractIntervalAction>();

            for (var i = 0; i < dto.Icons.Length; i++)
            {
                // The lookup runs before the branch, so any icon missing from the map throws, even
                // one on an unpicked door.
                var value = _map[dto.Icons[i]];

                if (dto.SelectedIndex == i)
                {
                    lst.Add(
                        new SeriesAction(
                            _effects[i].ChangeState("frame"),
                            _items[i].ChangeState(string.Format("end_{0}", value)),
                            _doors[i].Item.ChangeState("win_static")
                            ));
                }
                else
                {
                    lst.Add(
                        new SeriesAction(
                            _items[i].ChangeState(string.Format("start_{0}", value)),
                            _doors[i].Item.ChangeState("dim_static")
                            ));
                }
            }

            return new ParallelInterval(lst);
        }

        public void ActivateRound(GameRound.Round round)
        {
            // Any round other than Animal uses the goddess nodes.
            if (round == GameRound.Round.Animal)
            {
                _doors = FindButtons("doorAnimals_{0}", DoorsCount);
                _items = FindItems("itemAnimals_{0}", DoorsCount);
                _effects = FindItems("effectsAnimals_{0}", DoorsCount);
                _sounds = _baseScene.FindById<ControlNode>("sounds_animals");
            }
            else
            {
                _doors = FindButtons("doorGoddes_{0}", DoorsCount);
                _items = FindItems("itemGoddes_{0}", DoorsCount);
                _effects = FindItems("effectsGoddes_{0}", DoorsCount);
                _sounds = _baseScene.FindById<ControlNode>("sounds_goddes");
            }
        }

        public void MakeAllButtonsNotTouchable()
        {
            // This covers every button found under the base scene, not only the round's doors.
            var buttons = _baseScene.FindByType<AbstractButtonNode>();

            for (var i = 0; i < buttons.Count; i++)
            {
                ((WidgetNode)buttons[i]).Disabled = true;
            }
        }

        /// <summary>
        /// Only the doors of the active round are changed, so ActivateRound must have run.
        /// </summary>
        public void MakeAllItemsNotTouchable()
        {
            for (var i = 0; i < DoorsCount; i++)
            {
                SetItemTouchableByIndex(i, false);
            }
        }

        public void MakeAllItemsTouchable()
        {
            for (var i = 0; i < DoorsCount; i++)
            {
                SetItemTouchableByIndex(i, true);
            }
        }

        private void SetItemTouchableByIndex(int itemIndex, bool isTouchable)
        {
            _doors[itemIndex].Item.Disabled = !(isTouchable);
        }

        private ControlNode FindRenderObjectByPattern(int itemIndex, GameRound.Round round)
        {
            // The element id from the map arrives as itemIndex and picks the "animal_" or
            // "goddes_" node, whose "render" child is returned.
            var search = round == GameRound.Round.Animal ? 
                string.Format("animal_{0}", itemIndex) :
                string.Format("goddes_{0}", itemIndex);
            return _baseScene.FindById(search).FindById<ControlNode>("render");
        }

        private ControlNode[] FindItems(string pattern, int count)
        {
            // Fills the first count nodes of the pattern; how many Select finds depends on the
            // scene.
            return _baseScene.Select<ControlNode>(pattern, count).ToArray();
        }

        private NewMinigameEngine.Core.SelectionItem[] FindButtons(string pattern, int count)
        {
            // Each door button is wrapped in a SelectionItem so that Selection can expose its
            // Item.
            return _baseScene.Select<AbstractButtonNode>(pattern, count).Select(b => new NewMinigameEngine.Core.SelectionItem(b)).ToArray();
        }
    }
}
