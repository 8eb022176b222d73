/*
 * Drives the expandable read-more panel of an image in-app item. Each model update resets the
 * panel to closed, fills in its text and optional link, and attaches the touch handlers only for
 * the focused item. Tapping the button toggles the panel with an eased 580 ms animation that moves
 * the content field and drags the button along, and auto-scroll is paused while the panel is open.
 * The link opens in the browser only while the panel is open. _isOpen, _currentModel and the open
 * and closed positions are shared by the update, focus and touch paths.
 */
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.Env;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext.Utils;
using Monosyne.Utils.Tweeners;

namespace BRITEVEX.NewsFeed.Presenter.Item
{
    public class NewsFeedReadMorePresenter : PresenterBase<INewsFeedReadMoreView>
    {
        /// <summary>
        /// Duration in milliseconds of both the opening and the closing animation.
        /// </summary>
        private const float OpenTimeMs = 580;

        private readonly Animator _readMoreContentAnimator;
        private readonly NewsFeedAutoScrollHandler _autoScrollHandler;
        private readonly NewsFeedEventStreamLogger _eventStreamLogger;
        private readonly IBrowser _browser;

        /// <summary>
        /// Target ReadMorePosition values, recomputed per model in SetReadMoreContent: open is
        /// minus the content height and closed is 0.
        /// </summary>
        private float _openPosition;
        private float _closedPosition;
        /// <summary>
        /// True while the panel is open or opening; taps flip it, and model updates or loss of
        /// focus clear it.
        /// </summary>
        private bool _isOpen;

        private NewsFeedImageInAppItemModel _currentModel;

        public NewsFeedReadMorePresenter(PresenterParameters parameters, NewsFeedAutoScrollHandler autoScrollHandler,
            NewsFeedEventStreamLogger eventStreamLogger, IBrowser browser) : base(parameters)
        {
            _autoScrollHandler = autoScrollHandler;
            _eventStreamLogger = eventStreamLogger;
            _browser = browser;
            _readMoreContentAnimator = new Animator(View.ReadMoreButton.FramePulse);

            View.ModelUpdated += ViewOnModelUpdatedDecorate;
        }

        /// <summary>
        /// UpdateModel dereferences the model at once, so this cast must yield an image in-app
        /// item.
        /// </summary>
        private void ViewOnModelUpdatedDecorate(NewsFeedItemModelBase model)
        {
            UpdateModel(model as NewsFeedImageInAppItemModel);
        }

        private void UpdateModel(NewsFeedImageInAppItemModel model)
        {
            _currentModel = model;

            // Handlers are detached first and reattached only by UpdateFocus for a focused item,
            // so repeated updates never stack them and hidden or unfocused items ignore taps.
            View.ReadMoreButton.TouchEvent -= BtnReadMoreOnClicked;
            View.LinkButton.TouchEvent -= OnLinkClicked;

            // A message without Data is treated as having empty text, link title and link.
            string readMoreText = model.MessageModel.Data != null ? model.MessageModel.Data.ReadMoreText : string.Empty;
            string linkTitle = model.MessageModel.Data != null ? model.MessageModel.Data.LinkTitle : string.Empty;
            string link = model.MessageModel.Data != null ? model.MessageModel.Data.Link : string.Empty;
            // With no read-more text the whole view is hidden and no touch handlers remain
            // attached.
            if (string.IsNullOrEmpty(readMoreText))
            {
                View.Hide();
                return;
            }

            // Every model update starts from the closed layout, so a reused view never shows the
            // previous item's open panel. An open panel on a focused model is closed here; an
            // unfocused one is animated closed by UpdateFocus.
            if (_isOpen && _currentModel.InFocus)
            {
                _isOpen = false;
                SendResumeAutoScrollEvent();
            }
            SetClosedReadMore();

            View.Show();
            // Content is laid out before UpdateFocus, so the _closedPosition that StartHide
            // animates to belongs to the new content.
            SetReadMoreContent(_currentModel, readMoreText, linkTitle, link);
            UpdateFocus();
        }

        /// <summary>
        /// Puts the button at its closed Y when the panel is closed. It then either enables taps
        /// for the focused item or, for an unfocused item still open, animates the panel shut and
        /// marks it closed.
        /// </summary>
        private void UpdateFocus()
        {
            if (!_isOpen)
            {
                View.ReadMoreButton.TransformModel.PositionY = View.ReadMoreButtonClosedPosition();
            }

            if (_currentModel.InFocus)
            {
                View.LinkButton.TouchEvent += OnLinkClicked;
                View.ReadMoreButton.TouchEvent += BtnReadMoreOnClicked;
                return;
            }

            if (_isOpen)
            {
                StartHide();
                _isOpen = false;
            }
        }

        /// <summary>
        /// Only a release on the button itself counts. Opening logs read-more and pauses
        /// auto-scroll before it animates. Closing logs show-less and resumes auto-scroll after the
        /// animation starts.
        /// </summary>
        private  void BtnReadMoreOnClicked(WidgetNode widgetNode, AbstractTouchEvent abstractTouchEvent)
        {
            if (!(abstractTouchEvent is UpEvent) || (widgetNode != View.ReadMoreButton))
                return;

            _isOpen = !_isOpen;
            if (_isOpen)
            {
                _eventStreamLogger.LogReadMoreAction(_currentModel.MessageModel);
                SendPauseAutoScrollEvent();
                StartShow();
            }
            else
            {
                _eventStreamLogger.LogShowLessAction(_currentModel.MessageModel);
                StartHide();
                SendResumeAutoScrollEvent();
            }

            // The release is captured on the button in both branches.
            abstractTouchEvent.Capture(View.ReadMoreButton);
        }

        /// <summary>
        /// Reveals the content, then animates ReadMorePosition from its current value to
        /// _openPosition over OpenTimeMs.
        /// </summary>
        private void StartShow()
        {
            View.ShowReadMoreContent();
            // The start value is kept for the easing callback, so it places the button using the
            // same start and end as the field.
            float startFieldPosition = View.ReadMorePosition;
            _readMoreContentAnimator.LinearInterpolation(
                OpenTimeMs,
                View.ReadMorePosition,
                _openPosition,
                UpdatePosition,
                r => FieldAndInfoBtnTween(r, startFieldPosition, _openPosition));
        }

        private void UpdatePosition(float position)
        {
            View.ReadMorePosition = position;
        }

        private void UpdateButtonPosition(float position)
        {
            View.ReadMoreButton.TransformModel.PositionY = position;
        }

        /// <summary>
        /// Mirrors StartShow toward _closedPosition; the content is closed on the view before the
        /// animation starts.
        /// </summary>
        private void StartHide()
        {
            View.CloseReadMoreContent();
            float startFieldPosition = View.ReadMorePosition;

            _readMoreContentAnimator.LinearInterpolation(
                OpenTimeMs,
                View.ReadMorePosition,
                _closedPosition,
                UpdatePosition,
                r => FieldAndInfoBtnTween(r, startFieldPosition, _closedPosition));
        }

        /// <summary>
        /// Eases the progress t with Quad.EaseInOnUnitInterval and computes the field point a + (b
        /// - a) * eased. It moves the button there, capped at the button's closed Y, and returns
        /// the eased value. For a = 0, b = -200 and an eased value of 0.25, the field point is -50.
        /// With a closed Y of 40 the button goes to -50, while any field point greater than 40
        /// leaves it at 40.
        /// </summary>
        private float FieldAndInfoBtnTween(float t, float a, float b)
        {
            float result = Quad.EaseInOnUnitInterval(t);
            float fieldPosition = a + (b - a) * result;
            float maxButtonPosition = View.ReadMoreButtonClosedPosition();
            UpdateButtonPosition(fieldPosition < maxButtonPosition ? fieldPosition : maxButtonPosition);

            return result;
        }

        private void SetReadMoreContent(NewsFeedImageInAppItemModel model, string readMoreText, string linkTitle, string link)
        {
            // The link counts as usable only when both its title and its URL are non-empty.
            bool isLinkValid = !string.IsNullOrEmpty(linkTitle) && !string.IsNullOrEmpty(link);

            // The model's previous ReadMoreSize is passed to the view, and the size the view
            // returns replaces it.
            model.ReadMoreSize = View.SetReadMoreContent(readMoreText, linkTitle, isLinkValid, model.ReadMoreSize);

            _openPosition = -View.ReadMoreContentHeight();
            _closedPosition = 0;
        }

        /// <summary>
        /// Detaches every handler this presenter attached and disposes the animator.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.ModelUpdated -= ViewOnModelUpdatedDecorate;
            View.ReadMoreButton.TouchEvent -= BtnReadMoreOnClicked;
            View.LinkButton.TouchEvent -= OnLinkClicked;
            _readMoreContentAnimator.Dispose();

            base.OnViewDispose();
        }

        /// <summary>
        /// Pause and resume reach the auto-scroll handler only for the focused item and are tagged
        /// with this presenter's name.
        /// </summary>
        private void SendPauseAutoScrollEvent()
        {
            if (_currentModel.InFocus)
            {
                _autoScrollHandler.PauseAutoScroll(nameof(NewsFeedReadMorePresenter));
            }
        }

        private void SendResumeAutoScrollEvent()
        {
            if (_currentModel.InFocus)
            {
                _autoScrollHandler.ResumeAutoScroll(nameof(NewsFeedReadMorePresenter));
            }
        }

        /// <summary>
        /// Snaps the button to its closed Y and hides the content without animation.
        /// </summary>
        private void SetClosedReadMore()
        {
            View.ReadMoreButton.TransformModel.PositionY = View.ReadMoreButtonClosedPosition();
            View.HideReadMoreContent();
        }

        /// <summary>
        /// Opens Data.Link only while the panel is open; a release on the link button is captured
        /// even when nothing is opened.
        /// </summary>
        private void OnLinkClicked(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            if (!(touchEvent is UpEvent) || (node != View.LinkButton))
                return;

            if (_isOpen && (_currentModel != null))
            {
                _browser.BrowseUri(_currentModel.MessageModel.Data.Link);
            }

            touchEvent.Capture(View.LinkButton);
        }
    }
}
