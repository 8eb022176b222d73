/*
 * Drives a context menu panel with a copy action. ShowPanel shows the view and adds a touch hook,
 * and any cancellation of that hook runs OnCancel, which hides the panel and raises OnRemove.
 * Pressing copy raises OnCopyClicked and then cancels the hook, so a copy also ends with the panel
 * hidden and OnRemove raised.
 */
using System;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.Wall.Main.Presenter.ContextMenu
{
    public class WallContextMenuPresenter : PresenterBase<IWallContextMenuView>
    {
        public event Action OnCopyClicked = () => { };
        public event Action OnRemove = () => { };

        private readonly TouchHook _touchHook;
        
        public WallContextMenuPresenter(PresenterParameters parameters,  TouchHook.Factory touchHookFactory) 
            : base(parameters)
        {
            View.CopyButtonClicked += OnCopyButtonClicked;
            
            _touchHook = touchHookFactory($"{nameof(WallContextMenuPresenter)}");
            _touchHook.Canceled += OnCancel;
            // The view's own element is registered as ignored by the hook.
            _touchHook.AddIgnoredObjects(View.TouchHookIgnoredElement);
        }
        
        public void ShowPanel()
        {
            View.ShowPanel();
            _touchHook.Add();
        }
        
        public void RemoveTouchHook()
        {
            _touchHook.Remove();
        }
        
        private void OnCancel()
        {
            View.HidePanel();
            OnRemove.Invoke();
        }

        private void OnCopyButtonClicked()
        {
            OnCopyClicked();
            // Copy listeners are notified before the cancellation hides the panel and raises
            // OnRemove.
            _touchHook.Cancel();
        }

        protected override void OnViewDispose()
        {
            View.CopyButtonClicked -= OnCopyButtonClicked;
            _touchHook.Canceled -= OnCancel;
            // Unsubscribes before disposing, so the disposed hook no longer refers back to this
            // presenter.
            _touchHook.Dispose();

            base.OnViewDispose();
        }
    }
}
