// Stand-in for the framework's popup (SF.Common.UI.PopupV3<T>): a UI control shown on a view context that ends with a
// result. DoClose completes Result (once), cancels CloseToken and raises Closed; OnShow raises Opened. The back button (BackButton,
// as the engine delivers it) goes to OnBackButton, which closes with the default result unless the popup overrides it. A
// touch on it (Touch) is raised as TouchEvent.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI
{
    public abstract class PopupV3<T> : UIControlV3, IContentViewWithResult<T, AbstractNode>, SF.Common.Navigation.ICancellable
    {
        private readonly TaskCompletionSource<T> _result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly CancellationTokenSource _close = new CancellationTokenSource();

        protected PopupV3(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>A popup the screen constructor fills in itself: no scene is given to it.</summary>
        protected PopupV3()
        {
        }

        /// <summary>Raised once the popup closes, with its result.</summary>
        public event Action<global::Core.OperationResult<T>> Closed;

        /// <summary>Raised when the popup is on screen.</summary>
        public event Action Opened;

        public AbstractNode View => this;

        /// <summary>The popup's content: its scene's root node.</summary>
        public ContainerNode Content => _sceneObject;

        public Task<T> Result => _result.Task;

        public bool IsClosed => _result.Task.IsCompleted;

        /// <summary>The view context the popup is shown on (set when it is shown; none before).</summary>
        public IViewContext ViewContext { get; set; }

        /// <summary>Cancelled when the popup closes.</summary>
        public CancellationToken CloseToken => _close.Token;

        /// <summary>The area of the popup that takes touches (empty: none).</summary>
        public Monosyne.Rectangle TouchableArea;
        public bool AcceptTouch { get; set; }

        /// <summary>Raised with each touch on the popup's area (the popup's paging swipes), as the engine delivers it
        /// (Touch); the popup is no widget, so no widget is given.</summary>
        public event Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> TouchEvent;

        /// <summary>A touch reaches the popup.</summary>
        public void Touch(Monosyne.Events.AbstractTouchEvent touchEvent) => TouchEvent?.Invoke(null, touchEvent);

        public virtual void OnShow()
        {
            DoOpen();
        }

        private bool _opened;

        /// <summary>Opens the popup (Opened is raised once, whether the popup opens itself here or when shown).</summary>
        public void DoOpen()
        {
            if (_opened)
                return;
            _opened = true;
            Opened?.Invoke();
        }

        public virtual void DoClose(T result)
        {
            if (!_result.TrySetResult(result))
                return;
            _close.Cancel();
            Closed?.Invoke(new global::Core.OperationResult<T>(result));
        }

        /// <summary>Navigation cancels the popup: it closes with the default result, as with the back button.</summary>
        /// <summary>Closes with no result given (the result type's default, as Cancel).</summary>
        public void DoClose() => DoClose(default(T));

        public virtual void Cancel() => DoClose(default(T));

        /// <summary>The device's back button, pressed while the popup is shown.</summary>
        public void BackButton() => OnBackButton();

        protected virtual void OnBackButton()
        {
            DoClose(default(T));
        }

        /// <summary>Whether the popup takes a scene behaviour of that type (landscape tracking and the like); all by default.</summary>
        public virtual bool IsBehaviorSupported<TSceneBehavior>() => true;

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            SubscribeToBackButton();
        }

        /// <summary>Where a popup hooks its own close buttons once its components are found (none by default).</summary>
        protected virtual void SubscribeToBackButton()
        {
        }

        /// <summary>A click on the button closes the popup with the default result.</summary>
        protected void HandleCloseButton(ButtonNode closeButton)
        {
            if (closeButton != null)
                closeButton.Clicked += () => DoClose(default(T));
        }

        /// <summary>A click on the button closes the popup with the given result.</summary>
        protected void HandleCloseButton(ButtonNode closeButton, T result)
        {
            if (closeButton != null)
                closeButton.Clicked += () => DoClose(result);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A popup disposed before it closed ends without a result.
                _close.Cancel();
                _result.TrySetCanceled();
            }
            base.Dispose(disposing);
        }
    }
}
