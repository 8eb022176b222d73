/*
 * Lobby scroll item that shows one machine playlist as a cover with a name and a description. The
 * cover holds either a single game icon or a cover image, and when expanded it shows up to eight
 * numbered icon holders inside one of four layout containers. SetData binds a view model, resets
 * the nodes and then fills icons, colours and texts. A click on the cover either launches the only
 * game or toggles Expanded, posts intro or outro state-machine events and animates the item width
 * through OnSizeChanged. The machine count picks one of four animation variants through
 * _animationMapping, which selects the container, the state events and the duration lookups.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Games.API.View;
using BRITEVEX.MachinePlaylists.API.Model;

namespace BRITEVEX.MachinePlaylists.View
{
    [SceneResource("Lobby/sceneArenaPlaylist@.object", ScreenConstructor.BasicElement)]
    public class MachinePlaylistView : ScrollItemResizableNode, IDataView<MachinePlaylistViewModel>
    {
        /// <summary>
        /// Root scene node, disposed in Dispose; its Game.FramePulse times the resize animation.
        /// </summary>
        private readonly AbstractNode _node;
        /// <summary>
        /// The three delegate lists are indexed by animation variant 0–3 and post the intro, outro
        /// and static events respectively.
        /// </summary>
        private List<Action> _introAnimations;
        private List<Action> _outroAnimations;
        private List<Action> _staticAnimations;
        /// <summary>
        /// Holder i receives playlist icon i in SetPlaylistIcons.
        /// </summary>
        private List<ContainerNode> _iconsHolders;
        /// <summary>
        /// One layout container per variant; the chosen container's width is the expanded item
        /// width.
        /// </summary>
        private List<ContainerNode> _containers;
        /// <summary>
        /// Badge at index i labels icon i, so index 0 is _number_1.
        /// </summary>
        private List<ContainerNode> _numbers;
        /// <summary>
        /// Null before SetData and after Dispose; ItemSize and Reset check for null before using
        /// it.
        /// </summary>
        private MachinePlaylistViewModel _viewModel;
        /// <summary>
        /// Width before the last toggle, used as the start width of the collapse resize.
        /// </summary>
        private int _previousWidth;

        /// <summary>
        /// Public node fields are resolved by id in InitializeComponents.
        /// </summary>
        public ControlNode _banner;
        public ControlNode _animPlaylist;
        public ControlNode _playlistCover;
        public ContainerNode _number_1;
        public ContainerNode _number_2;
        public ContainerNode _number_3;
        public ContainerNode _number_4;
        public ContainerNode _number_5;
        public ContainerNode _number_6;
        public ContainerNode _number_7;
        public ContainerNode _number_8;
        public ContainerNode _holder_icon_0;
        public ContainerNode _holder_icon_1;
        public ContainerNode _holder_icon_2;
        public ContainerNode _holder_icon_4;
        public ContainerNode _holder_icon_5;
        public ContainerNode _holder_icon_6;
        public ContainerNode _holder_icon_3;
        public ContainerNode _holder_icon_7;
        public ContainerNode _playlistContainer_3;
        public ContainerNode _playlistContainer_2;
        public ContainerNode _playlistContainer_1;
        public ContainerNode _playlistContainer_0;
        public ButtonNode _cover_background;
        public ContainerNode _cover_content;
        public ColorCorrectionNode _playlist_name_color;
        public ColorCorrectionNode _playlist_description_color;
        public ColorCorrectionNode _btn_arrow_bg_color;
        public ColorCorrectionNode _btn_arrow_color;
        public ContainerNode _holder_image;
        public ContainerNode _holder_icon;
        public MultilineBitmapTextNode _playlist_name;

        public MultilineBitmapTextNode _playlist_description;

        public ContainerNode _playlist_name_colortexts;

        public ContainerNode _playlist_description_colortexts;

        public MultilineBitmapTextNode _playlist_name_1;

        public MultilineBitmapTextNode _playlist_name_0;

        public MultilineBitmapTextNode _playlist_description_1;

        public MultilineBitmapTextNode _playlist_description_0;

        /// <summary>
        /// Maps machine count to animation variant: 2→0, 3–4→1, 5–6→2, 7–8→3. Counts outside 2–8
        /// have no key, so the one-machine paths in OnClick and the duration getters return before
        /// any lookup.
        /// </summary>
        private readonly Dictionary<int, int> _animationMapping = new Dictionary<int, int> { { 2, 0 }, { 3, 1 }, { 4, 1 }, { 5, 2 }, { 6, 2 }, { 7, 3 }, { 8, 3 } };


        /// <summary>
        /// InitViewItems reads the node fields, so they must already be resolved when the
        /// constructor body runs; the Clicked subscription made here is removed in Dispose.
        /// </summary>
        public MachinePlaylistView(AbstractNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _node = node;
            InitViewItems();
            _cover_background.Clicked += OnClick;
        }

        /// <summary>
        /// List order alone fixes each element's index, independent of the order in which the
        /// fields are declared or resolved.
        /// </summary>
        private void InitViewItems()
        {
            _introAnimations = new List<Action>
            {
                AnimPlaylist_Intro0,
                AnimPlaylist_Intro1,
                AnimPlaylist_Intro2,
                AnimPlaylist_Intro3
            };

            _outroAnimations = new List<Action>
            {
                AnimPlaylist_Outro0,
                AnimPlaylist_Outro1,
                AnimPlaylist_Outro2,
                AnimPlaylist_Outro3
            };

            _staticAnimations = new List<Action>
            {
                AnimPlaylist_Static0,
                AnimPlaylist_Static1,
                AnimPlaylist_Static2,
                AnimPlaylist_Static3
            };

            _containers = new List<ContainerNode>
            {
                _playlistContainer_0,
                _playlistContainer_1,
                _playlistContainer_2,
                _playlistContainer_3
            };

            _numbers = new List<ContainerNode>
            {
                _number_1,
                _number_2,
                _number_3,
                _number_4,
                _number_5,
                _number_6,
                _number_7,
                _number_8
            };

            _iconsHolders = new List<ContainerNode>
            {
                _holder_icon_0,
                _holder_icon_1,
                _holder_icon_2,
                _holder_icon_3,
                _holder_icon_4,
                _holder_icon_5,
                _holder_icon_6,
                _holder_icon_7,
            };
        }

        /// <summary>
        /// With no view model the scene bounds are used. When expanded, the width comes from the
        /// variant's container; for example, 5 machines map to variant 2, so _playlistContainer_2's
        /// width is used. Height is always the scene height.
        /// </summary>
        public override Size ItemSize =>
            _viewModel == null
                ? new Size(_sceneObject.BoundingRect.Width, _sceneObject.BoundingRect.Height)
                : new Size(
                    _viewModel.Expanded
                        ? _containers[_animationMapping[_viewModel.MachinesCount]].BoundingRect.Width
                        : _sceneObject.BoundingRect.Width,
                    _sceneObject.BoundingRect.Height);

        /// <summary>
        /// _viewModel is assigned first so that ItemSize reflects its Expanded state when Width is
        /// computed. IntroDuration is a third of the intro state's length, while OutroDuration is
        /// the full outro length.
        /// </summary>
        public void SetData(MachinePlaylistViewModel viewModel, int tag)
        {
            _viewModel = viewModel;
            _viewModel.Width = ItemSize.Width;
            _viewModel.View = this;
            _viewModel.IntroDuration = (int)(GetIntroAnimationDuration(viewModel.MachinesCount) / 3f);
            _viewModel.OutroDuration = (int)GetOutroAnimationDuration(viewModel.MachinesCount);

            // Reset runs with the new model in place, so it detaches the new model's icons, cover
            // content and background from whatever parents they currently have before they are
            // added here.
            Reset();

            // An item that is already expanded jumps straight to the static pose of its variant
            // without animating.
            if (_viewModel.Expanded)
            {
                _staticAnimations[_animationMapping[_viewModel.MachinesCount]]();
                HandleIconsNumbers();
            }

            // With one machine only the first icon is shown, in the cover holder, and the arrow
            // and image are hidden; otherwise the cover image is shown and each machine's icon
            // fills its own holder.
            if (_viewModel.MachinesCount == 1)
            {
                var playlistIconView = _viewModel.PlaylistIcons[0].ViewContainer;
                _holder_icon.AddChild(playlistIconView);
                _btn_arrow_bg_color.Visible = false;
                _btn_arrow_color.Visible = false;
                _holder_image.Visible = false;
            }
            else
            {
                _holder_image.AddChild(_viewModel.CoverContent);
                _holder_icon.Visible = false;
                SetPlaylistIcons();
            }

            // The model's text colour becomes the colour offset of both texts and both arrow
            // layers.
            SetTextAndArrowButtonColor(new ColorF(_viewModel.PlaylistTextColor.ToColor()));
            SetPlaylistText(_playlist_description, _viewModel.PlaylistDescription);
            SetPlaylistText(_playlist_name, _viewModel.PlaylistName);

            _cover_background.AddChild(_viewModel.CoverBackground);
        }

        /// <summary>
        /// Unsubscribes the click before disposing the root node, then drops the model reference.
        /// </summary>
        public override void Dispose()
        {
            _cover_background.Clicked -= OnClick;
            _node.DisposeIfNotNull();
            _viewModel = null;
            base.Dispose();
        }

        /// <summary>
        /// Removes children in Dispose mode and empties every list. After this, any expanded
        /// ItemSize or animation lookup would index an empty list, so Clear ends the view's use.
        /// </summary>
        public void Clear()
        {
            Reset(ComponentRemoveMode.Dispose);

            _introAnimations.Clear();
            _outroAnimations.Clear();
            _staticAnimations.Clear();
            _iconsHolders.Clear();
            _containers.Clear();
            _numbers.Clear();
        }

        /// <summary>
        /// Hide is the default removal mode, so reused nodes are detached without being destroyed.
        /// All visibility flags and number badges are restored and the default state is posted,
        /// leaving SetData to hide whatever does not apply.
        /// </summary>
        private void Reset(ComponentRemoveMode removeMode = ComponentRemoveMode.Hide)
        {
            foreach (var iconHolder in _iconsHolders)
                iconHolder.RemoveAllChildren(removeMode);

            if (_viewModel != null)
            {
                foreach (var machinePlaylistIconModel in _viewModel.PlaylistIcons)
                    RemoveAllChildrenOnParentNode(machinePlaylistIconModel.ViewContainer, removeMode);

                RemoveAllChildrenOnParentNode(_viewModel.CoverContent, removeMode);
                RemoveAllChildrenOnParentNode(_viewModel.CoverBackground, removeMode);
            }

            _holder_icon.RemoveAllChildren(removeMode);
            _holder_image.RemoveAllChildren(removeMode);
            _cover_background.RemoveAllChildren(removeMode);

            _btn_arrow_bg_color.Visible = true;
            _btn_arrow_color.Visible = true;
            _holder_image.Visible = true;
            _holder_icon.Visible = true;

            foreach (var number in _numbers)
                number.Hidden = false;

            AnimPlaylist_Default();
        }

        /// <summary>
        /// Clears the node's parent, detaching the node along with any siblings; a node without a
        /// parent is left alone.
        /// </summary>
        private static void RemoveAllChildrenOnParentNode(AbstractNode node, ComponentRemoveMode removeMode)
        {
            node.Parent?.RemoveAllChildren(removeMode);
        }

        /// <summary>
        /// Needs PlaylistIcons to hold at least MachinesCount entries, and MachinesCount to be at
        /// most the eight holders.
        /// </summary>
        private void SetPlaylistIcons()
        {
            for (var i = 0; i < _viewModel.MachinesCount; i++)
            {
                var iconPrefab = _viewModel.PlaylistIcons[i];
                var view = iconPrefab.ViewContainer;
                _iconsHolders[i].AddChild(view);
            }
        }

        /// <summary>
        /// Null or empty text leaves the node's previous text unchanged.
        /// </summary>
        private static void SetPlaylistText(AbstractTextRendererNode textNode, string textContent)
        {
            if (!textContent.IsNullOrEmpty())
            {
                textNode.TextRenderer.Text = textContent;
            }
        }

        private void SetTextAndArrowButtonColor(ColorF textColor)
        {
            _btn_arrow_color.ColorCorrectionModel.ColorOffset = textColor;
            _btn_arrow_bg_color.ColorCorrectionModel.ColorOffset = textColor;
            _playlist_name_color.ColorCorrectionModel.ColorOffset = textColor;
            _playlist_description_color.ColorCorrectionModel.ColorOffset = textColor;
        }

        /// <summary>
        /// A single-machine playlist launches its only slot machine and never toggles. Otherwise
        /// the old width is saved, Expanded is flipped and the new width is computed before the
        /// expand or collapse callbacks run.
        /// </summary>
        private void OnClick()
        {
            if (_viewModel.MachinesCount == 1)
            {
                var slotMachineEventId = _viewModel.SlotMachines[0];
                _viewModel.OnGameIconClick(slotMachineEventId);
                return;
            }

            _previousWidth = _viewModel.Width;
            _viewModel.Expanded = !_viewModel.Expanded;
            _viewModel.Width = ItemSize.Width;

            if (_viewModel.Expanded)
            {
                _viewModel.OnPlaylistExpand();
            }
            else
            {
                _viewModel.OnPlaylistCollapse();
            }

            // PlayAnimation is not awaited, so the number badges update at once while the resize
            // continues frame by frame.
            PlayAnimation();
            HandleIconsNumbers();
        }

        /// <summary>
        /// Expanding grows from the current scene width to the container width with a cubic
        /// ease-out. Collapsing shrinks from the saved expanded width back to the scene width with
        /// a sine ease-out.
        /// </summary>
        private async Task PlayAnimation()
        {
            if (_viewModel.Expanded)
            {
                _introAnimations[_animationMapping[_viewModel.MachinesCount]]();
                await StartSmoothResize(_sceneObject.BoundingRect.Width, ItemSize.Width, t => Tweeners.Cubic.EaseOut(t, 0f, 1f));
            }
            else
            {
                _outroAnimations[_animationMapping[_viewModel.MachinesCount]]();
                await StartSmoothResize(_previousWidth, _sceneObject.BoundingRect.Width, t => Tweeners.Sine.EaseOut(t, 0f, 1f));
            }
        }

        /// <summary>
        /// Both directions use the outro duration. The width is interpolated each frame and
        /// reported through OnSizeChanged together with the current height, and the method waits
        /// that same duration before disposing the animator.
        /// </summary>
        private async Task StartSmoothResize(float from, float to, Func<float, float> timeFunc = null)
        {
            using (var animator = new Animator(_node.Game.FramePulse))
            {
                var duration = GetOutroAnimationDuration(_viewModel.MachinesCount);

                animator.Interpolation(
                    duration,
                    from,
                    to,
                    w => OnSizeChanged(this, new Size((int)w, ItemSize.Height)),
                    MathHelper.LinearInterpolation,
                    timeFunc);

                await GameTimer.Wait((int)duration, _node.Game.FramePulse);
            }
        }

        /// <summary>
        /// Badge i is hidden when numbers are off or when i ≥ MachinesCount; with 3 machines,
        /// badges 1–3 are shown and 4–8 are hidden.
        /// </summary>
        private void HandleIconsNumbers()
        {
            for (var i = 0; i < _numbers.Count; i++)
            {
                _numbers[i].Hidden = !_viewModel.DisplayNumbers || i > _viewModel.MachinesCount - 1;
            }
        }

        /// <summary>
        /// Reads the enter-action length of the variant's outro state; for example, 4 machines give
        /// variant 1, so the state read is "outro_1". One machine has no animation and returns 0.
        /// </summary>
        private float GetOutroAnimationDuration(int iconsCount)
        {
            if (iconsCount == 1)
                return 0;

            return _animPlaylist.StateMachine.FindStateById($"outro_{_animationMapping[iconsCount]}").EnterAction.DurationInMilliseconds;
        }

        /// <summary>
        /// Same lookup as the outro version, but for the "intro_N" state; one machine returns 0.
        /// </summary>
        private float GetIntroAnimationDuration(int iconsCount)
        {
            if (iconsCount == 1)
                return 0;

            return _animPlaylist.StateMachine.FindStateById($"intro_{_animationMapping[iconsCount]}").EnterAction.DurationInMilliseconds;
        }

        #region States

        ///<summary>Delegate method to post ‘default’ event to the state machine</summary>
        public void AnimPlaylist_Default()
        { _animPlaylist.PostStateMachineEvent("default"); }

        ///<summary>Delegate method to post ‘intro_3’ event to the state machine</summary>
        public void AnimPlaylist_Intro3()
        { _animPlaylist.PostStateMachineEvent("intro_3"); }

        ///<summary>Delegate method to post ‘outro_3’ event to the state machine</summary>
        public void AnimPlaylist_Outro3()
        { _animPlaylist.PostStateMachineEvent("outro_3"); }

        ///<summary>Delegate method to post ‘static_3’ event to the state machine</summary>
        public void AnimPlaylist_Static3()
        { _animPlaylist.PostStateMachineEvent("static_3"); }

        ///<summary>Delegate method to post ‘intro_2’ event to the state machine</summary>
        public void AnimPlaylist_Intro2()
        { _animPlaylist.PostStateMachineEvent("intro_2"); }

        ///<summary>Delegate method to post ‘outro_2’ event to the state machine</summary>
        public void AnimPlaylist_Outro2()
        { _animPlaylist.PostStateMachineEvent("outro_2"); }

        ///<summary>Delegate method to post ‘static_2’ event to the state machine</summary>
        public void AnimPlaylist_Static2()
        { _animPlaylist.PostStateMachineEvent("static_2"); }

        ///<summary>Delegate method to post ‘intro_1’ event to the state machine</summary>
        public void AnimPlaylist_Intro1()
        { _animPlaylist.PostStateMachineEvent("intro_1"); }

        ///<summary>Delegate method to post ‘outro_1’ event to the state machine</summary>
        public void AnimPlaylist_Outro1()
        { _animPlaylist.PostStateMachineEvent("outro_1"); }

        ///<summary>Delegate method to post ‘static_1’ event to the state machine</summary>
        public void AnimPlaylist_Static1()
        { _animPlaylist.PostStateMachineEvent("static_1"); }

        ///<summary>Delegate method to post ‘intro_0’ event to the state machine</summary>
        public void AnimPlaylist_Intro0()
        { _animPlaylist.PostStateMachineEvent("intro_0"); }

        ///<summary>Delegate method to post ‘outro_0’ event to the state machine</summary>
        public void AnimPlaylist_Outro0()
        { _animPlaylist.PostStateMachineEvent("outro_0"); }

        ///<summary>Delegate method to post ‘static_0’ event to the state machine</summary>
        public void AnimPlaylist_Static0()
        { _animPlaylist.PostStateMachineEvent("static_0"); }

        ///<summary>Delegate method to post ‘default’ event to the state machine</summary>
        public void PlaylistCover_Default()
        { _playlistCover.PostStateMachineEvent("default"); }

        ///<summary>Delegate method to post ‘reduce’ event to the state machine</summary>
        public void PlaylistCover_Reduce()
        { _playlistCover.PostStateMachineEvent("reduce"); }

        ///<summary>Delegate method to post ‘restore’ event to the state machine</summary>
        public void PlaylistCover_Restore()
        { _playlistCover.PostStateMachineEvent("restore"); }

        ///<summary>Delegate method to post ‘open’ event to the state machine</summary>
        public void PlaylistCover_Open()
        { _playlistCover.PostStateMachineEvent("open"); }

        ///<summary>Delegate method to post ‘up’ event to the state machine</summary>
        public void Cover_background_Up()
        { _cover_background.PostStateMachineEvent("up"); }

        #endregion

        /// <summary>
        /// Nodes are found along the scene hierarchy Banner → animPlaylist / playlistCover →
        /// children, and each lookup needs its parent resolved first. The two "texts" ids are
        /// searched under different colour nodes, so they resolve to separate containers.
        /// </summary>
        protected override void InitializeComponents()
        {
            _banner = _sceneObject.FindById<ControlNode>("Banner");
            _animPlaylist = _banner.FindById<ControlNode>("animPlaylist");
            _playlistCover = _banner.FindById<ControlNode>("playlistCover");
            _number_1 = _animPlaylist.FindById<ContainerNode>("number_1");
            _number_2 = _animPlaylist.FindById<ContainerNode>("number_2");
            _number_3 = _animPlaylist.FindById<ContainerNode>("number_3");
            _number_4 = _animPlaylist.FindById<ContainerNode>("number_4");
            _number_5 = _animPlaylist.FindById<ContainerNode>("number_5");
            _number_6 = _animPlaylist.FindById<ContainerNode>("number_6");
            _number_7 = _animPlaylist.FindById<ContainerNode>("number_7");
            _number_8 = _animPlaylist.FindById<ContainerNode>("number_8");
            _holder_icon_0 = _animPlaylist.FindById<ContainerNode>("holder_icon_0");
            _holder_icon_1 = _animPlaylist.FindById<ContainerNode>("holder_icon_1");
            _holder_icon_2 = _animPlaylist.FindById<ContainerNode>("holder_icon_2");
            _holder_icon_4 = _animPlaylist.FindById<ContainerNode>("holder_icon_4");
            _holder_icon_5 = _animPlaylist.FindById<ContainerNode>("holder_icon_5");
            _holder_icon_6 = _animPlaylist.FindById<ContainerNode>("holder_icon_6");
            _holder_icon_3 = _animPlaylist.FindById<ContainerNode>("holder_icon_3");
            _holder_icon_7 = _animPlaylist.FindById<ContainerNode>("holder_icon_7");
            _playlistContainer_3 = _animPlaylist.FindById<ContainerNode>("playlistContainer_3");
            _playlistContainer_2 = _animPlaylist.FindById<ContainerNode>("playlistContainer_2");
            _playlistContainer_1 = _animPlaylist.FindById<ContainerNode>("playlistContainer_1");
            _playlistContainer_0 = _animPlaylist.FindById<ContainerNode>("playlistContainer_0");
            _cover_background = _playlistCover.FindById<ButtonNode>("cover_background");
            _cover_content = _playlistCover.FindById<ContainerNode>("cover_content");
            _playlist_name_color = _playlistCover.FindById<ColorCorrectionNode>("playlist_name_color");
            _playlist_description_color = _playlistCover.FindById<ColorCorrectionNode>("playlist_description_color");
            _btn_arrow_bg_color = _playlistCover.FindById<ColorCorrectionNode>("btn_arrow_bg_color");
            _btn_arrow_color = _playlistCover.FindById<ColorCorrectionNode>("btn_arrow_color");
            _holder_image = _cover_content.FindById<ContainerNode>("holder_image");
            _holder_icon = _cover_content.FindById<ContainerNode>("holder_icon");
            _playlist_name = _playlist_name_color.FindById<MultilineBitmapTextNode>("playlist_name");
            _playlist_description = _playlist_description_color.FindById<MultilineBitmapTextNode>("playlist_description");
            _playlist_name_colortexts = _playlist_name_color.FindById<ContainerNode>("texts");
            _playlist_description_colortexts = _playlist_description_color.FindById<ContainerNode>("texts");
            _playlist_name_1 = _playlist_name_colortexts.FindById<MultilineBitmapTextNode>("playlist_name_1");
            _playlist_name_0 = _playlist_name_colortexts.FindById<MultilineBitmapTextNode>("playlist_name_0");
            _playlist_description_1 = _playlist_description_colortexts.FindById<MultilineBitmapTextNode>("playlist_description_1");
            _playlist_description_0 = _playlist_description_colortexts.FindById<MultilineBitmapTextNode>("playlist_description_0");
            base.InitializeComponents();
        }

        /// <summary>
        /// These properties expose the rendered text of the numbered name and description nodes.
        /// </summary>
        public string PlaylistName1Text { get { return _playlist_name_1.GetVisualText(); } }
        public string PlaylistName0Text { get { return _playlist_name_0.GetVisualText(); } }
        public string PlaylistDescription1Text { get { return _playlist_description_1.GetVisualText(); } }
        public string PlaylistDescription0Text { get { return _playlist_description_0.GetVisualText(); } }
    }
}
