/*
 * Shows one goal item in a slot node and swaps items through the slot's state machine. SetModel
 * picks an action from the old and new models. Clearing sends "close", or "hide" if nothing was
 * shown. A first model is applied at once. A replacement only stores the model and sends "close".
 * The "SlotClosed" filter added in the constructor then calls ApplyModel, which flags the new-item
 * indicator, selects the item in the view and sends "open", so a swap runs close, then apply, then
 * open.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common;
using BRITEVEX.HiddenObject.Model;

namespace BRITEVEX.HiddenObject.UI
{
    public class HiddenObjectGoalItemSlot
    {
        private readonly HiddenObjectGameGoalItemView _itemView;
        private readonly ControlNode _slot;
        private readonly ControlNode _newIndication;

        private HiddenObjectRoundItemModel _model;

        public string ItemId => _model?.Id ?? string.Empty;

        public HiddenObjectGoalItemSlot(HiddenObjectGameGoalItemView itemView, ControlNode newIndication, ControlNode slot)
        {
            _itemView = itemView;
            _newIndication = newIndication;
            _slot = slot;

            // After a clear the model is already null when SlotClosed arrives, so ApplyModel does
            // nothing and the slot stays closed.
            _slot.EventFilters.Add(new EventFilterByEventName("SlotClosed", ApplyModel));
        }

        public void SetModel(HiddenObjectRoundItemModel itemModel)
        {
            if (itemModel == null)
            {
                if (_model != null)
                {
                    _model = null;
                    _slot.StateMachine.SendEvent(new ParamEvent<string>("close"));
                }
                else
                {
                    _slot.StateMachine.SendEvent(new ParamEvent<string>("hide"));
                }
            }
            else if (_model == null)
            {
                _model = itemModel;
                ApplyModel();
            }
            else
            {
                _model = itemModel;  //update model
                _slot.StateMachine.SendEvent(new ParamEvent<string>("close")); 
                //close previous item. onclosed event we will switch to the next item
            }
        }

        private void ApplyModel()
        {
            if (_model != null)
            {
                _newIndication.StateMachine.SendEvent(new ParamEvent<string>(_model.IsNew ? "show" : "hide"));
                _itemView.SelectItem(_model.Id);
                _slot.StateMachine.SendEvent(new ParamEvent<string>("open"));
            }
        }
    }
}
