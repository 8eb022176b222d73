/*
 * A scene-backed banner control that shows a challenge's title, a web-loaded background, progress
 * bars and a points text. It switches visuals by posting events to the progress container's state
 * machine. InitializeComponents binds the public node fields from the scene by id, and the
 * constructor already relies on _bgHolder being bound. Disposal raises Disposing so that listeners
 * hear of it before the base control tears itself down.
 */
using System;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Presenters.Presenter;

using Monosyne.Core;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.View
{
    [SceneResource("Clans/ChallengeBanner/sceneChallengeBanner.object",
        ScreenConstructor.Both)]
    public class ClanChallengeBannerView: UIControlV3, IClanChallengeBannerView
    {
        #region IPresenterView

        public AbstractNode Content => this;

        public event Action Disposing = () => {};

        #endregion

        private readonly WebImageCachedNode _bannerBackgroundImage;

        #region UI fields
        public ControlNode _bgHolder;
        public ControlNode _progressContainer;
        public MultilineBitmapTextNode _titleTxt;
        public ProgressBarNode _progressBarActive;
        public BitmapTextNode _pointsTxt;
        public BitmapTextNode _pointsTxtExpired;
        public BitmapTextNode _pointsTxtCompleted;
        public ProgressBarNode _progressBarFailed;
        #endregion

        /// <summary>
        /// _bgHolder must already be bound when this body runs, because the cached web image node
        /// is created from its Game and added as its child.
        /// </summary>
        public ClanChallengeBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _bannerBackgroundImage = new WebImageCachedNode(_bgHolder.Game, webImageLoader);
            _bgHolder.AddChild(_bannerBackgroundImage);
        }

        public void SetTitleText(string text)
        {
            _titleTxt.TextBlockRenderer.Text = text;
        }

        public void SetBackgroundImageUrl(string url)
        {
            // A null or empty address returns at once, so the background keeps whatever it showed
            // before instead of loading nothing.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            _bannerBackgroundImage.LoadAsync(url,"ClanChallengeBannerView");
        }

        /// <summary>
        /// Both bars always get the same value, and which one shows is left to the progress
        /// container's state.
        /// </summary>
        public void UpdateProgressBar(float progress)
        {
            _progressBarActive.Numeric.Value = progress;
            _progressBarFailed.Numeric.Value = progress;
        }

        /// <summary>
        /// Only _pointsTxt changes here, while the expired and completed texts keep their scene
        /// values.
        /// </summary>
        public void UpdateProgressText(string text)
        {
            TextHelpers.ChangeText(_pointsTxt, text);
        }

        /// <summary>
        /// Unlike the expired and completed states, this posts its event without restarting the
        /// state machine first.
        /// </summary>
        public void SetActiveState()
        {
            ProgressContainer_Progressing();
        }

        public void SetExpiredState()
        {
            // The state machine is restarted before the event, so the expired state is reached
            // from the start however the container was set before.
            _progressContainer.RestartStateMachine();
            ProgressContainer_Expired();
        }

        public void SetCompletedState()
        {
            _progressContainer.RestartStateMachine();
            ProgressContainer_Completed();
        }

        /// <summary>
        /// Disposing is raised only for managed disposal and before base.Dispose, so subscribers
        /// still see a live view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
            }
            base.Dispose(disposing);
        }

        #region Animation Events

        public void ProgressContainer_Progressing()
        {
            _progressContainer.PostStateMachineEvent("progressing");
        }

        public void ProgressContainer_Expired()
        {
            _progressContainer.PostStateMachineEvent("expired");
        }

        public void ProgressContainer_Completed()
        {
            _progressContainer.PostStateMachineEvent("completed");
        }

        #endregion

        /// <summary>
        /// The progress nodes are searched inside _progressContainer, so that container has to be
        /// found first. The base initialization runs only after every field is bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgHolder = _sceneObject.FindById<ControlNode>("BgHolder");
            _progressContainer = _sceneObject.FindById<ControlNode>("progressContainer");
            _titleTxt = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt");
            _progressBarActive = _progressContainer.FindById<ProgressBarNode>("progressBarActive");
            _pointsTxt = _progressContainer.FindById<BitmapTextNode>("pointsTxt");
            _pointsTxtExpired = _progressContainer.FindById<BitmapTextNode>("pointsTxtExpired");
            _pointsTxtCompleted = _progressContainer.FindById<BitmapTextNode>("pointsTxtCompleted");
            _progressBarFailed = _progressContainer.FindById<ProgressBarNode>("progressBarFailed");

            base.InitializeComponents();
        }
    }
}
