/*
 * Tracks one page item's state and mirrors it onto a scene node by posting a named state-machine
 * event. InitArt finds the node by art id and posts the current state. Until then, or while the
 * node is not initialized, SetState only stores the state, and only a later InitArt or SetState
 * posts it.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace BRITEVEX.PetBook.Models
{
    public class PageItemModel
    {
        public readonly string ItemArtId;
        public readonly string ItemServerId;
        public PageItemState State { get; private set; }

        private ControlNode _view;

        /// <summary>
        /// A state with no entry here makes the lookup in UpdateView throw.
        /// </summary>
        private readonly Dictionary<PageItemState, string> _stateToViewStateMap =
            new Dictionary<PageItemState, string>()
            {
                {PageItemState.Disabled, "hide"},
                {PageItemState.Enabled, "default"},
                {PageItemState.EnabledAndNew, "new"},
                {PageItemState.EnabledAndDuplicate, "duplicate"},
                {PageItemState.NewAnim, "new_anim"},
                {PageItemState.DuplicateAnim, "duplicate_anim"}
            };

        public PageItemModel(string itemArtId, string itemServerId)
        {
            ItemArtId = itemArtId;
            ItemServerId = itemServerId;
            // Items start disabled, which maps to the hide view state.
            State = PageItemState.Disabled;
        }

        public void InitArt(ControlNode popupControlNode)
        {
            _view = popupControlNode.BfSearch<ControlNode>(ItemArtId);
            UpdateView();
        }

        public void SetState(PageItemState state)
        {
            State = state;
            UpdateView();
        }

        public ControlNode GetView()
        {
            return _view;
        }

        private void UpdateView()
        {
            if (_view != null && _view.IsInitialized)
            {
                var stateName = _stateToViewStateMap[State];
                _view.PostStateMachineEvent(stateName);
            }
        }
    }
}
