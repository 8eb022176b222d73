/*
 * Presents one row of the Game002 pick scene at a time and builds the animations for pick results.
 * ActivateRow finds the row node by its id pattern, wraps the row's buttons in a Selection,
 * enables them and shows the row. WaitForUserChoice then awaits that Selection, and DeactivateRow
 * hides the row. The result builders find items inside the row numbered by _activeRowIndex, so
 * ActivateRow or GetRestoreResultAnimationAction must set it before any animation is built. Item
 * values decide each animation: -1 is a big win, 0 is a loss, and any other value is a win that
 * shows that amount.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame.Rounds
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using AnimationActions.StateMachine;
    using ArtEngine.Core.Extensions;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using NewMinigameEngine.Core;
    using NewMinigameEngine.Helpers;
    using NewMinigameEngine.Selections;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;

    public class VikingzRoundView : IDisposable
    {
        /// <summary>
        /// The buttons of the row activated last. EnableActiveRow and DisableActiveRow walk this
        /// array, so they need an ActivateRow call first.
        /// </summary>
        private SelectionItem[] _activeItems;
        private Selection _selectionItems;
        private AbstractNode _parentScene;
        private readonly AbstractNode _totalWin;
        /// <summary>
        /// -1 means no row is active; DeactivateRow sets it back to -1.
        /// </summary>
        private int _activeRowIndex = -1;

        public VikingzRoundView(ContainerNode parentScene)
        {
            _parentScene = parentScene;
            // Found once and reused by every SetTotalWin call.
            _totalWin = _parentScene.FindById<AbstractNode>(Constants.RoundScene_TotalwinText_Id);
        }

        public void ActivateRow(int rowIndex)
        {
            _activeRowIndex = rowIndex;

            // Looks the row node up by its formatted id, for example row2 for rowIndex 2.
            var rowSceneObject = _parentScene.BfSearch<ControlNode>(string.Format(Constants.RoundScene_Rows_Id_Pattern, rowIndex));
            _selectionItems = CreateSelectionItems(rowSceneObject);
            EnableActiveRow();

            _parentScene.StartAction(new ChangeStateAction(Constants.RoundScene_Row_Show_State, () => rowSceneObject.StateMachine));
        }

        public void DeactivateRow(int rowIndex)
        {
            _activeRowIndex = -1;
            var rowSceneObject = _parentScene.BfSearch<ControlNode>(string.Format(Constants.RoundScene_Rows_Id_Pattern, rowIndex));
            _parentScene.StartAction(new ChangeStateAction(Constants.RoundScene_Row_Hide_State, () => rowSceneObject.StateMachine));
        }

        private void EnableActiveRow()
        {
            foreach (var activeItem in _activeItems)
            {
                activeItem.Item.Disabled = false;
            }
        }

        public void DisableActiveRow()
        {
            foreach (var activeItem in _activeItems)
            {
                activeItem.Item.Disabled = true;
            }
        }

        private Selection CreateSelectionItems(AbstractNode rowSceneObject)
        {
            // Takes 28 / 4 = 7 buttons from the row by the item{0} pattern and wraps each one as a
            // SelectionItem; the returned Selection is built from the same buttons.
            _activeItems = PatternNodeSelector
                .Select<AbstractButtonNode>(rowSceneObject, Constants.RoundScene_Row_Items_Id_Pattern, Constants.RoundScene_Items_Count / 4)
                .Select(b => new SelectionItem(b))
                .ToArray();

            return new Selection(_activeItems.Select(b => b.Item));
        }

        public AbstractIntervalAction GetPlayBgSoundAction()
        {
            var bgSoundObject = _parentScene.BfSearch<ControlNode>(Constants.RoundScene_BgSound_Id);
            return Act.ChangeState(bgSoundObject, Constants.RoundScene_BgSound_Play_State);
        }

        public AbstractIntervalAction GetStopBgSoundAction()
        {
            var bgSoundObject = _parentScene.BfSearch<ControlNode>(Constants.RoundScene_BgSound_Id);
            return Act.ChangeState(bgSoundObject, Constants.RoundScene_BgSound_Default_State);
        }

        public async Task<SelectionResult> WaitForUserChoice()
        {
            // Awaits the Selection built by the last ActivateRow call.
            return await _selectionItems.SelectionResult();
        }

        public void SetTotalWin(long textValue)
        {
            TextHelpers.ChangeText(_totalWin, textValue);
        }

        /// <summary>
        /// Used on restore, where no ActivateRow runs, so it sets the active row itself. Its two
        /// groups run in parallel, whereas GetResultAnimationAction plays the result group before
        /// the dim group in series.
        /// </summary>
        public AbstractIntervalAction GetRestoreResultAnimationAction(int rowIndex, int userSelection, long[] icons)
        {
            _activeRowIndex = rowIndex;

            return new ParallelInterval(GetResultAnimationActionList(userSelection, icons));
        }

        public AbstractIntervalAction GetResultAnimationAction(VikingzRoundDTO dto)
        {
            return new SeriesAction(GetResultAnimationActionList(dto.UserSelection, dto.Icons));
        }

        /// <summary>
        /// If the picked value is -1, every nonzero item gets its result animation and zeros are
        /// dimmed; otherwise only the picked item gets its result and all others are dimmed.
        /// Example: icons {5, -1, 0} with pick 1 animates items 0 and 1 as win and big win and dims
        /// item 2 as a loss. With pick 0, only item 0 animates, and items 1 and 2 get dim big and
        /// dim lose. userSelection must be a valid index into icons.
        /// </summary>
        public AbstractIntervalAction[] GetResultAnimationActionList(int userSelection, long[] icons)
        {
            var resultActions = new List<AbstractIntervalAction>();
            var dimActions = new List<AbstractIntervalAction>();

            if (icons[userSelection] == -1)
            {                
                for (var i = 0; i < icons.Length; i++)
                {
                    if (icons[i] != 0)
                    {
                        resultActions.Add(GetItemResultAnimationAction(i, icons[i]));
                    }
                    else
                    {
                        dimActions.Add(GetDimmedItemResultAnimationAction(i, icons[i]));
                    }
                }
            }
            else
            {
                for (var i = 0; i < icons.Length; i++)
                {
                    if (i == userSelection)
                    {
                        resultActions.Add(GetItemResultAnimationAction(i, icons[i]));
                    }
                    else
                    {
                        dimActions.Add(GetDimmedItemResultAnimationAction(i, icons[i]));
                    }
                }
            }            

            // The result group comes first and the dim group second; callers decide whether the
            // two run in series or in parallel.
            return new[]
            {
                new ParallelInterval(resultActions),
                new ParallelInterval(dimActions)
            };
        }

        private AbstractIntervalAction GetItemResultAnimationAction(int index, long itemResultValue)
        {
            // Items are looked up inside the active row, so the same item id resolves to a
            // different node for each row.
            var item = _parentScene
                .BfSearch(string.Format(Constants.RoundScene_Rows_Id_Pattern, _activeRowIndex))
                .BfSearch<ControlNode>(string.Format(Constants.RoundScene_Row_Items_Id_Pattern, index));
            var sound = _parentScene.BfSearch<ControlNode>(Constants.RoundScene_ItemsSound_Id);
            var itemResultType = DefineItemResultType(itemResultValue);

            AbstractIntervalAction itemAnimationAction = null;
            // Every result type sets the sound state first and turns the sound off after the
            // item's state change finishes.
            switch (itemResultType)
            {
                case VikingzItemResultType.Win:
                    // A win also writes its value into the item's result text while the win state
                    // plays.
                    itemAnimationAction = new SeriesAction(
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_Win_State),
                        new ParallelInterval(
                            Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_Win_State),
                            Act.Text(item.BfSearch(Constants.RoundScene_Row_Item_Result_Id), itemResultValue)
                            ),
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_Off_State)
                        );
                    break;
                case VikingzItemResultType.BigWin:
                    itemAnimationAction = new SeriesAction(
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_BigWin_State),
                        Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_WinBig_State),
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_Off_State)
                        );
                    break;
                case VikingzItemResultType.Lose:
                    itemAnimationAction = new SeriesAction(
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_Loose_State),
                        Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_Lose_State),
                        Act.ChangeState(sound, Constants.RoundScene_ItemsSound_Off_State)
                        );
                    break;
            }

            return itemAnimationAction;
        }

        private AbstractIntervalAction GetDimmedItemResultAnimationAction(int index, long itemResultValue)
        {
            var item = _parentScene
                .BfSearch(string.Format(Constants.RoundScene_Rows_Id_Pattern, _activeRowIndex))
                .BfSearch<ControlNode>(string.Format(Constants.RoundScene_Row_Items_Id_Pattern, index));
            var itemResultType = DefineItemResultType(itemResultValue);

            AbstractIntervalAction itemAnimationAction = null;
            switch (itemResultType)
            {
                case VikingzItemResultType.Win:
                    // A dimmed win still shows its amount; dimmed big wins and dimmed losses only
                    // change state.
                    itemAnimationAction = new ParallelInterval
                        (
                            Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_Dim_State),
                            Act.Text(item.BfSearch(Constants.RoundScene_Row_Item_Result_Id), itemResultValue)
                        );
                    break;
                case VikingzItemResultType.BigWin:
                    itemAnimationAction = Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_DimBig_State);
                    break;
                case VikingzItemResultType.Lose:
                    itemAnimationAction = Act.ChangeStateAndWait(item, Constants.RoundScene_Row_Item_DimLose_State);
                    break;
            }

            return itemAnimationAction;
        }

        /// <summary>
        /// Example: -1 gives BigWin, 0 gives Lose, and any other value, such as 250 or -5, gives
        /// Win.
        /// </summary>
        private VikingzItemResultType DefineItemResultType(long itemResultValue)
        {
            var itemResultType = VikingzItemResultType.Win;
            if (itemResultValue == -1)
            {
                itemResultType = VikingzItemResultType.BigWin;
            }
            else if (itemResultValue == 0)
            {
                itemResultType = VikingzItemResultType.Lose;
            }

            return itemResultType;
        }

        public void Dispose()
        {
            // Only the scene reference is dropped; the button arrays and the total-win node stay
            // referenced.
            _parentScene = null;
        }
    }
}
