// The progress map popup every themed map builds on: its selectable items (buttons by group, each with its item type),
// the player's choice of one (with a confirmation step when the map asks for one), and its result. A click on an item
// selects it; with ConfirmationNeeded the map shows its confirmation and Confirm / DisConfirm take or drop the choice;
// without, the choice closes the popup at once; a map action (SelectAction) may wait for the same confirmation. The rules holder a map passes to ShowRules goes to InfoButtonClicked.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.ProgressMap.Model;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.ProgressMap.UI
{
    public abstract class MapSelectionPopupBase : PopupV3<MapSelectionPopupResult>
    {
        private int _selectedGroupId = -1;
        private string _selectedType;
        private Action _confirmedAction;

        protected MapSelectionPopupBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>Raised with the holder the map's rules are shown in.</summary>
        public event Action<ContainerNode> InfoButtonClicked;

        /// <summary>The map's item buttons by group, each with the item type it selects.</summary>
        protected Dictionary<int, KeyValuePair<ButtonNode, string>[]> SelectableItems { get; set; } =
            new Dictionary<int, KeyValuePair<ButtonNode, string>[]>();

        /// <summary>The item button chosen, if any.</summary>
        protected ButtonNode Selected { get; set; }

        /// <summary>Whether a choice waits for the player's confirmation.</summary>
        protected bool ConfirmationNeeded { get; set; }

        /// <summary>Fills the popup with the map and the machine's chips state.</summary>
        public abstract MapSelectionPopupBase WithData(MapModel model, ChipsDtoModel chipsModel);

        protected abstract Dictionary<int, KeyValuePair<ButtonNode, string>[]> BuildSelectableItems();

        /// <summary>Each item button selects its group's item of its type.</summary>
        protected void SubscribeItemButtons()
        {
            foreach (var group in SelectableItems)
                foreach (var item in group.Value)
                {
                    var groupId = group.Key;
                    var button = item.Key;
                    var type = item.Value;
                    if (button != null)
                        button.Clicked += () => SelectItem(button, groupId, type);
                }
        }

        protected void ShowRules(ContainerNode holder)
        {
            InfoButtonClicked?.Invoke(holder);
        }

        /// <summary>The popup's scene.</summary>
        protected ContainerNode Root => SceneObject;

        /// <summary>The first node of the type below the popup.</summary>
        protected T GetFirstChild<T>() where T : class => NodeChildExtensions.GetFirstChild<T>(this);

        /// <summary>Every item button is disabled.</summary>
        protected void DisableMapItems()
        {
            foreach (var button in SelectableItems.Values.SelectMany(g => g).Select(i => i.Key))
                if (button != null)
                    button.Disabled = true;
        }

        /// <summary>Shows the confirmation; the action runs once the player confirms.</summary>
        protected void DoActionWithConfirmation(Action action)
        {
            _confirmedAction = action;
            ShowConfirmation();
        }

        /// <summary>Ends the popup with the map action of the type.</summary>
        protected void SelectAction(string actionType)
        {
            OnClosePopup(new MapSelectionPopupResult(MapSelectionType.Action, -1, null, actionType));
        }

        /// <summary>The player takes the choice (or the action) shown for confirmation.</summary>
        protected virtual void Confirm()
        {
            if (_confirmedAction != null)
            {
                var action = _confirmedAction;
                _confirmedAction = null;
                HideConfirmation();
                action();
                return;
            }
            if (Selected == null)
                return;
            HideConfirmation();
            OnClosePopup(new MapSelectionPopupResult(MapSelectionType.Progress, _selectedGroupId, _selectedType));
        }

        /// <summary>The player drops the choice shown for confirmation.</summary>
        protected virtual void DisConfirm()
        {
            _confirmedAction = null;
            Selected = null;
            _selectedGroupId = -1;
            _selectedType = null;
            HideDisConfirmation();
        }

        /// <summary>Every item but the chosen one is greyed out.</summary>
        protected void DiscardHighlight()
        {
            foreach (var button in SelectableItems.Values.SelectMany(g => g).Select(i => i.Key))
                if (button != null && button != Selected)
                    button.Disabled = true;
        }

        protected virtual void OnItemClicked(int groupId, string type)
        {
        }

        protected virtual void ShowConfirmation()
        {
        }

        protected virtual void HideConfirmation()
        {
        }

        protected virtual void HideDisConfirmation()
        {
        }

        /// <summary>Ends the popup with the result.</summary>
        protected virtual void OnClosePopup(MapSelectionPopupResult result)
        {
            DoClose(result);
        }

        private void SelectItem(ButtonNode button, int groupId, string type)
        {
            if (IsClosed)
                return;
            Selected = button;
            _selectedGroupId = groupId;
            _selectedType = type;
            OnItemClicked(groupId, type);
            if (ConfirmationNeeded)
                ShowConfirmation();
            else
                OnClosePopup(new MapSelectionPopupResult(MapSelectionType.Progress, groupId, type));
        }
    }
}
