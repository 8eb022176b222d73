/*
 * Toggles the emoji panel open and closed and fills its scroll list. The constructor builds a
 * TableNode sized to the view's list area and adds it to that area. Init then attaches the view to
 * the holder, subscribes to the open button and sets the list data, so clicks are only handled
 * after Init. Each click flips panelOpened; opening shows the panel and, for the FloorUI owner,
 * installs a touch hook whose cancellation toggles again and so closes it. Dispose cancels the
 * hook, detaches the view only if Init got past its null check, and disposes the view.
 */
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.UI.ModelView;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.SocialLift.Emoji.Contract;
using BRITEVEX.SocialLift.Emoji.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.SocialLift.Emoji.Presenter
{
    public class SocialLiftEmojiPresenter : PresenterBase<ISocialLiftEmojiPanelView>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SocialLiftEmojiPresenter));

        private readonly TouchHook.Factory _touchHookFactory;
        private readonly TableNode _emojiScroll;

        private bool panelOpened;
        private TouchHook _touchHook;
        private ContainerNode emojiPanelParent;
        private SocialLiftEmojiPanelOwner _emojiPanelOwner;


        public SocialLiftEmojiPresenter(PresenterParameters parameters,
            SocialLiftEmojiViewModel emojiViewModel,
            SocialLiftEmojiScrollBuilder socialLiftEmojiScrollBuilder,
            TouchHook.Factory touchHookFactory) : base(parameters)
        {
            _touchHookFactory = touchHookFactory;

            _emojiPanelOwner = emojiViewModel.EmojiPanelOwner;

            Size emojiListSize = default;
            // The list area's bounding rectangle is reduced to a Size so the scroll gets exactly
            // that area.
            Rectangle.ToSize(ref View.EmojiViewList.BoundingRect, ref emojiListSize);
            _emojiScroll = socialLiftEmojiScrollBuilder.BuildScroll(emojiListSize);
            View.EmojiViewList.AddChild(_emojiScroll);

            emojiPanelParent = emojiViewModel.EmojiPanelHolder;
        }

        /// <summary>
        /// Used both for the open button and for the touch hook's Canceled event; while open,
        /// either one closes the panel.
        /// </summary>
        private void OnOpenPanelClicked()
        {
            if (panelOpened)
            {
                PanelClose();
                return;
            }

            panelOpened = true;

            View.ShowPanel();

            CreateTouchHook();
        }

        public  void PanelClose()
        {
            panelOpened = false;

            View.HidePanel();

            ClearTouchHook();
        }

        /// <summary>
        /// Only the FloorUI owner gets a hook. For other owners _touchHook stays null and the panel
        /// closes only through the button. Touches on EmojiIgnoreObject are ignored, and touches
        /// inside Container are added to the hook's cumulative set.
        /// </summary>
        private void CreateTouchHook()
        {
            if (_emojiPanelOwner == SocialLiftEmojiPanelOwner.FloorUI)
            {
                _touchHook = _touchHookFactory(nameof(SocialLiftEmojiPresenter), null);
                _touchHook.AddIgnoredObjects(View.EmojiIgnoreObject);
                _touchHook.AddCumulative(View.Container);
                _touchHook.Canceled += OnOpenPanelClicked;
            }
        }

        private void ClearTouchHook()
        {
            // Unsubscribes before Cancel so that, if cancelling raises Canceled, it does not run
            // OnOpenPanelClicked and toggle the panel again.
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnOpenPanelClicked;
                _touchHook.Cancel();
            }
        }

        /// <summary>
        /// Set only once Init has attached the view to emojiPanelParent; Dispose uses it to decide
        /// whether to detach the view.
        /// </summary>
        private bool Inited;

        /// <summary>
        /// viewModels must not be null; ToList copies the array into a new list, and Length is
        /// passed as the list model's count.
        /// </summary>
        public void Init(SocialLiftEmojiScrollItemViewModel[] viewModels)
        {
            if (emojiPanelParent == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"{nameof(emojiPanelParent)} is null");
                return;
            }

            Inited = true;

            emojiPanelParent.AddChild(View.Container);

            View.OpenPanelClicked += OnOpenPanelClicked;

            _emojiScroll.DataModel = new WrappedListModel<SocialLiftEmojiScrollItemViewModel>(viewModels.ToList(), viewModels.Length);
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();

            View.OpenPanelClicked -= OnOpenPanelClicked;
        }

        /// <summary>
        /// Order matters: the hook is cancelled first, then the view is removed from the holder
        /// with DisposeAndDestroy when Init ran, and the view is disposed last.
        /// </summary>
        public void Dispose()
        {
            ClearTouchHook();

            if (Inited)
            {
                emojiPanelParent.RemoveChild(View.Container, ComponentRemoveMode.DisposeAndDestroy);
            }

            View.Dispose();
        }
    }
}
