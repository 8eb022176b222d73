/*
 * Handles focus changes between the win items of the Wolf3 map selection popup.
 * InitializeComponents adds clan-presenter setup after the base initialization. FocusItem moves
 * focus by preparing both items, posting "hide" to the old item's layout control and "show" to the
 * new one. It calls completed once, on the new click control's next state change, or at once if
 * the view is already focused. The layout handler refreshes element sizes and item states, while
 * the item handler refreshes sizes only.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.V3.MapMiniPopupItems;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.ProgressMap.ViewModel;

namespace BRITEVEX.Wolf3Map.UI
{
    [SceneResource("ProgressMapsModule/progressMap_3/scene@.object",
                   (ScreenConstructor)ScreenConstructors.Constructor2,
                   ContentSystem.Scenes.SceneVersion.V3)]
    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            InitializeClanPresenter();
        }

        private void WinLayoutControl_OnStateChanged(BaseState state)
        {
            UpdateItemElementSize();
            UpdateItemsStates();
        }

        private void WinItemControl_OnStateChanged(BaseState state)
        {
            UpdateItemElementSize();
        }

        /// <summary>
        /// _currentFocused is cast to WinItem, so it must hold a WinItem whenever a different view
        /// is asked to focus.
        /// </summary>
        void FocusItem(WinItem view, System.Action completed)
        {
            if (_currentFocused != view)
            {
                var winItem = ((WinItem)_currentFocused)._winProxy;
                // The layout control is found as a child named LayerLayoutElementControl under the
                // parent of the first element's layout node. The new item uses the same path.
                var layoutControl = winItem._firstElement._layoutElement.Parent.FindChild<ControlNode>("LayerLayoutElementControl");
                var itemControl = winItem._firstElement._clickControl;

                var winItem2 = view._winProxy;
                var layoutControl2 = winItem2._firstElement._layoutElement.Parent.FindChild<ControlNode>("LayerLayoutElementControl");
                var itemControl2 = winItem2._firstElement._clickControl;


                // This handler removes itself after the first state change of that control, so
                // completed runs once.
                void OnItemControl2StateChanged(BaseState a)
                {
                    itemControl2.OnStateChanged -= OnItemControl2StateChanged;
                    completed();
                }
                // The handler is attached before any event is posted, so the state change caused
                // by the "normal" post below is caught.
                itemControl2.OnStateChanged += OnItemControl2StateChanged;

                // Both items are prepared the same way before the transitions. Each proxy is
                // shown, each first element takes part in layout again, and each clickable node is
                // both hidden and made invisible.
                winItem.Visible = true;
                winItem2.Visible = true;
                winItem._firstElement._layoutElement.Ignore = false;
                winItem._firstElement._clickable.Hidden = true;
                winItem._firstElement._clickable.Visible = false;
                winItem2._firstElement._layoutElement.Ignore = false;
                winItem2._firstElement._clickable.Hidden = true;
                winItem2._firstElement._clickable.Visible = false;

                layoutControl.PostStateMachineEvent("hide");
                itemControl.PostStateMachineEvent("normal", double.Epsilon);

                layoutControl2.PostStateMachineEvent("show");
                itemControl2.PostStateMachineEvent("normal");

                // Focus is recorded before completed runs. A repeat call for the same view during
                // the transition takes the else branch and completes at once.
                _currentFocused = view;
            }
            else
            {
                // The view is already focused, so there is nothing to animate and the callback
                // runs synchronously.
                completed();
            }
        }
    }
}
