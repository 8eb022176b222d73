/*
 * Rewards layout view with a one-row and a two-row arrangement inside a container driven by a
 * state machine. SetRowsCount chooses the arrangement and stores the count. AddItem then sends
 * each item to the single row or to the first or second plural row. SetRowsCount must be called
 * before AddItem, because AddItem routes items by the stored count.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    [SceneResource("MiniGame/Elevator/Popups/RewardItems/sceneRewardHolder.object")]
    public class ElevatorRewardHolder : UIControlV3, IElevatorRewardsLayoutView
    {
        private int _rowsCount;
        public ControlNode _layoutRows;
        public LinearLayoutGroupNode _itemsHolderSingleRow;
        public LinearLayoutGroupNode _itemsHolderPluralSecondRow;
        public LinearLayoutGroupNode _itemsHolderPluralFirstRow;

        public ElevatorRewardHolder(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// The view is its own node, so the component attaches this control directly.
        /// </summary>
        public AbstractNode Node => this;

        public void SetRowsCount(int number)
        {
            // Any count other than 1 selects the two-row state, including 0 and counts above 2.
            if (number == 1)
                LayoutRows_OneRow();
            else
                LayoutRows_TwoRows();

            _rowsCount = number;
        }

        public void AddItem<T>(int rowNumber, T item) where T : AbstractNode, ILayoutElementHolder
        {
            // Only a stored count of exactly 2 uses the plural rows; any other value, including
            // the initial 0 or a count of 3, puts every item into the single row.
            if (_rowsCount == 2)
            {
                // Row number 1 goes to the first plural row; any other number goes to the second.
                if (rowNumber == 1)
                    _itemsHolderPluralFirstRow.AddLayoutElementAsChild(item);
                else
                    _itemsHolderPluralSecondRow.AddLayoutElementAsChild(item);
            }
            else
            {
                _itemsHolderSingleRow.AddLayoutElementAsChild(item);
            }
        }

        public void LayoutRows_OneRow()
        {
            _layoutRows.PostStateMachineEvent("oneRow");
        }

        public void LayoutRows_TwoRows()
        {
            _layoutRows.PostStateMachineEvent("twoRows");
        }

        protected override void InitializeComponents()
        {
            // The row holders are found under _layoutRows, so it must be looked up first.
            _layoutRows = _sceneObject.FindById<ControlNode>("layoutRows");
            _itemsHolderSingleRow = _layoutRows.FindById<LinearLayoutGroupNode>("itemsHolderSingleRow");
            _itemsHolderPluralSecondRow = _layoutRows.FindById<LinearLayoutGroupNode>("itemsHolderPluralSecondRow");
            _itemsHolderPluralFirstRow = _layoutRows.FindById<LinearLayoutGroupNode>("itemsHolderPluralFirstRow");
            base.InitializeComponents();
        }
    }
}
