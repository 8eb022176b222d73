/*
 * Scroll item that hosts a video node and its play, pause and mute buttons. A touch-up on any
 * button raises the matching click event and captures the touch. The view is then updated through
 * SetVideoPlaying and SetMutedSoundIcon, and each of these shows and enables exactly one button of
 * its pair. SetData only hides both mute buttons and raises ModelUpdated. AddVideo moves a video
 * node in from whatever container held it. Dispose removes the four touch handlers before raising
 * Disposing and disposing the base.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;
using Monosyne.Scene.V3.UpdatableNodes;
using Monosyne.Scene.V3.Widgets;
using SF.Async;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.VideoUtil;
using System;

namespace BRITEVEX.NewsFeed.View
{
    /// <summary>
    /// Button and container ids looked up in InitializeComponents must exist in this scene
    /// resource.
    /// </summary>
    [SceneResource("NewsFeed/sceneVideoItems.object")]
    public class NewsFeedMessageVideoContentItem 
        : ScrollItemNode,
          IDataView<NewsFeedVideoInAppItemModel>,
          INewsFeedVideoContentView
    {
        public WidgetNode _videoItems;
        public ControlNode _placeVideo;
        public ButtonNode _btnMuteOff;
        public ButtonNode _btnMuteOn;
        public ButtonNode _btnPause;
        public ButtonNode _btnPlay;

        /// <summary>
        /// Empty default handlers let every event be raised without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<NewsFeedItemModelBase> ModelUpdated = _ => { };

        public event Action PlayClicked = () => { };
        public event Action PauseClicked = () => { };
        public event Action MuteClicked = () => { };
        public event Action UnMuteClicked = () => { };

        public NewsFeedMessageVideoContentItem
            (ContainerNode rootNode, 
            IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {      
            // The buttons must already be found when the constructor body runs. Dispose removes
            // these same four handlers.
            _btnPlay.TouchEvent += BtnPlayOnTouchEvent;
            _btnPause.TouchEvent += BtnPauseOnTouchEvent;
            _btnMuteOn.TouchEvent += BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent += BtnMuteOffOnTouchEvent;
        }

        /// <summary>
        /// Only an UpEvent counts as a click, so other touch events on the button raise nothing.
        /// The touch is captured for the widget after PlayClicked runs.
        /// </summary>
        private void BtnPlayOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                PlayClicked();
                touchEvent.Capture(widget);
            }
        }

        private void BtnPauseOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                PauseClicked();
                touchEvent.Capture(widget);
            }
        }

        /// <summary>
        /// btnMuteOn raises MuteClicked and btnMuteOff raises UnMuteClicked. SetMutedSoundIcon
        /// shows btnMuteOn while sound is on, so pressing the visible button always asks for the
        /// opposite state.
        /// </summary>
        private void BtnMuteOnOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                MuteClicked();
                touchEvent.Capture(widget);
            }
        }

        private void BtnMuteOffOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                UnMuteClicked();
                touchEvent.Capture(widget);
            }
        }

        /// <summary>
        /// Hides both mute buttons until SetMutedSoundIcon picks one. The play and pause buttons
        /// are left as they were.
        /// </summary>
        public void SetData(NewsFeedVideoInAppItemModel model, int tag)
        {
            BtnMuteOn_Hide();
            BtnMuteOff_Hide();
            ModelUpdated(model);
        }

        /// <summary>
        /// Detaches the node from a ContainerNode parent with JustRemove first, so one video node
        /// can be moved from item to item. A node with no parent, or a parent of another type, is
        /// added without that step.
        /// </summary>
        public void AddVideo(AbstractNode videoNode)
        {
            var videoContainer = videoNode.Parent as ContainerNode;

            if (videoContainer != null)
            {
                videoContainer.RemoveChild(
                    videoNode,
                    ComponentRemoveMode.JustRemove);
            }

            _placeVideo.AddChild(videoNode);
        }

        /// <summary>
        /// Detaches every child of placeVideo with the same JustRemove mode that AddVideo uses.
        /// </summary>
        public void RemoveVideo()
        {
            _placeVideo.RemoveAllChildren(ComponentRemoveMode.JustRemove);
        }

        /// <summary>
        /// Bounds of the node that AddVideo fills, so a video node can be sized to match it.
        /// </summary>
        public Rectangle VideoContainerBounds
        {
            get { return _placeVideo.BoundingRect; }
        }

        /// <summary>
        /// If muted is true, btnMuteOff is shown and enabled while btnMuteOn is hidden and
        /// disabled. If false, it is the reverse, so only one mute button is visible and clickable
        /// at a time.
        /// </summary>
        public void SetMutedSoundIcon(bool muted)
        {
            if (muted)
            {
                BtnMuteOff_Up();
                BtnMuteOn_Hide();
            }
            else
            {
                BtnMuteOff_Hide();
                BtnMuteOn_Up();
            }
            _btnMuteOn.Disabled = muted;
            _btnMuteOff.Disabled = !muted;
        }

        /// <summary>
        /// If playing is true, pause is shown and enabled while play is hidden and disabled. If
        /// false, it is the reverse.
        /// </summary>
        public void SetVideoPlaying(bool playing)
        {
            if (playing)
            {
                BtnPause_Up();
                BtnPlay_Hide();
            }
            else
            {
                BtnPause_Hide();
                BtnPlay_Up();
            }
            _btnPlay.Disabled = playing;
            _btnPause.Disabled = !playing;
        }

        /// <summary>
        /// Handlers come off before Disposing and base.Dispose, so the buttons stop calling into
        /// this item first. This is the reverse of the title item's order, which disposes the base
        /// before raising Disposing.
        /// </summary>
        public override void Dispose()
        {
            _btnPlay.TouchEvent -= BtnPlayOnTouchEvent;
            _btnPause.TouchEvent -= BtnPauseOnTouchEvent;
            _btnMuteOn.TouchEvent -= BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent -= BtnMuteOffOnTouchEvent;
            Disposing();
            base.Dispose();
        }

        #region Generated Node Accessory

        // Node: widget
        // Path: VideoItems
        // Type: WidgetNode

        // Node: widget
        // Path: VideoItems/placeVideo
        // Type: ControlNode

        // Node: widget
        // Path: VideoItems/btnMuteOff
        // Type: ButtonNode

        public void BtnMuteOff_NoSoundHover()
        {
            // Hover, up and hide names must match the states defined for each button in the scene
            // file.
            _btnMuteOff.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMuteOff_YesSoundHover()
        {
            _btnMuteOff.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnMuteOff_Up()
        {
            _btnMuteOff.PostStateMachineEvent("up");
        }

        public void BtnMuteOff_Hide()
        {
            _btnMuteOff.PostStateMachineEvent("hide");
        }

        // Node: widget
        // Path: VideoItems/btnMuteOn
        // Type: ButtonNode

        public void BtnMuteOn_NoSoundHover()
        {
            _btnMuteOn.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMuteOn_YesSoundHover()
        {
            _btnMuteOn.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnMuteOn_Up()
        {
            _btnMuteOn.PostStateMachineEvent("up");
        }

        public void BtnMuteOn_Hide()
        {
            _btnMuteOn.PostStateMachineEvent("hide");
        }

        // Node: widget
        // Path: VideoItems/btnPause
        // Type: ButtonNode

        public void BtnPause_NoSoundHover()
        {
            _btnPause.PostStateMachineEvent("noSoundHover");
        }

        public void BtnPause_YesSoundHover()
        {
            _btnPause.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnPause_Up()
        {
            _btnPause.PostStateMachineEvent("up");
        }

        public void BtnPause_Hide()
        {
            _btnPause.PostStateMachineEvent("hide");
        }

        // Node: widget
        // Path: VideoItems/btnPlay
        // Type: ButtonNode

        public void BtnPlay_NoSoundHover()
        {
            _btnPlay.PostStateMachineEvent("noSoundHover");
        }

        public void BtnPlay_YesSoundHover()
        {
            _btnPlay.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnPlay_Up()
        {
            _btnPlay.PostStateMachineEvent("up");
        }

        public void BtnPlay_Hide()
        {
            _btnPlay.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            // Every button is looked up under VideoItems, so VideoItems must be found first.
            _videoItems = _sceneObject.FindById<WidgetNode>("VideoItems");
            _placeVideo = _videoItems.FindById<ControlNode>("placeVideo");
            _btnMuteOff = _videoItems.FindById<ButtonNode>("btnMuteOff");
            _btnMuteOn = _videoItems.FindById<ButtonNode>("btnMuteOn");
            _btnPause = _videoItems.FindById<ButtonNode>("btnPause");
            _btnPlay = _videoItems.FindById<ButtonNode>("btnPlay");

            base.InitializeComponents();
        }

        #endregion
    }
}
