/*
 * Drives a sharing popup bound to a five-of-a-kind scene that closes with Share or Cancel,
 * depending on which button is pressed. Callers set it up by chaining WithIcon and
 * WithCountInTitle, each of which returns the same instance. InitializeComponents looks up the
 * scene nodes, and the constructor body then sets the share label and hooks both buttons, so those
 * fields must already be assigned when the body runs. The added icon is detached when the popup
 * deinitializes, and the landscape-tracking behavior is refused.
 */
namespace BRITEVEX.Machines.UI.Popups.NInRow
{
    using ContentSystem.Scenes;
    using Monosyne;
    using IAutoClosable = BRITEVEX.DynamicFont.API.IAutoClosable;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Navigation;
    using SF.Common.UI;
    using SF.Common.UI.Behaviors;
    using SF.Common.Utils;
    using BRITEVEX.CommonViews.Contracts;
    using TextResources;

    [SceneResource("Popups/SlotPopups/sceneFiveOfaKindPopup@.object", ScreenConstructor.V2, SceneVersion.V1)]
    public class NInRowPopup : PopupV3<SharingPopupResult>, IAutoClosable
    {
        /// <summary>
        /// Holds the last icon added through WithIcon so that OnDeinitialize can remove it from the
        /// container.
        /// </summary>
        private AbstractNode _icon;

        public ButtonNode _closeBtn;
        public ControlNode _iconContainer;
        public ButtonNode _shareBtn;
        public BitmapTextNode _t1;
        public BitmapTextNode _titleTxt;
        public BitmapTextNode _btnName;

        public NInRowPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_Share;
            _closeBtn.Clicked += () => DoClose(SharingPopupResult.Cancel);
            _shareBtn.Clicked += () => DoClose(SharingPopupResult.Share);
        }

        /// <summary>
        /// A null icon leaves the popup unchanged. With autoScale on, the icon is scaled uniformly
        /// so its width matches the container's. For example, a 200-wide container and a 400-wide
        /// icon give a scale of 0.5 on both axes, which keeps the aspect ratio. The origin is then
        /// set to the icon's bounding-rect center and the position to the container's center, which
        /// centers the icon.
        /// </summary>
        public NInRowPopup WithIcon(AbstractNode iconNode, bool autoScale = true)
        {
            if (iconNode != null)
            {
                _icon = iconNode;

                _iconContainer.AddChild(_icon);
                //center icon

                if (autoScale)
                {
                    // The float cast makes this a floating-point division, so a ratio below one
                    // such as 0.5 is not truncated.
                    var scaleX = _iconContainer.BoundingRect.Width / (float)iconNode.BoundingRect.Width;
                    iconNode.TransformModel.Scale = new Monosyne.Vector2D(scaleX, scaleX);
                }
                var scaledWidth = iconNode.BoundingRect.Width;
                var scaledHeight = iconNode.BoundingRect.Height;
                iconNode.TransformModel.Origin = new Monosyne.Vector2D(scaledWidth / 2f, scaledHeight / 2f);
                iconNode.TransformModel.Position = new Monosyne.Vector2D(_iconContainer.BoundingRect.Width / 2f, _iconContainer.BoundingRect.Height / 2f);
            }
            return this;
        }

        public NInRowPopup WithCountInTitle(int count)
        {
            _titleTxt.TextLineRenderer.Text = string.Format(AppResources.Popups_sceneFiveOfaKindPopup_titleTxt0, ToNumberString(count));
            return this;
        }
        
        /// <summary>
        /// Maps 6 through 10 to their word resources. Every other value, including 5, 0, negatives
        /// and anything above 10, falls back to the five word, so a count of 12 titles the popup as
        /// five.
        /// </summary>
        string ToNumberString(int number)
        {
            switch(number)
            {
                case 6: return AppResources.Popups_title_Six;
                case 7: return AppResources.Popups_title_Seven;
                case 8: return AppResources.Popups_title_Eight;
                case 9: return AppResources.Popups_title_Nine;
                case 10: return AppResources.Popups_title_Ten;
                default: return AppResources.Popups_title_Five;

            }
        }

        protected override void OnDeinitialize()
        {
            _iconContainer.RemoveChild(_icon);
            base.OnDeinitialize();
        }

        /// <summary>
        /// Refuses TrackLandscapeBehavior and also any base type or interface of it, because
        /// IsAssignableFrom is true for those. Asking for object, for example, returns false, while
        /// subclasses of TrackLandscapeBehavior and unrelated behaviors are supported.
        /// </summary>
        public override bool IsBehaviorSupported<TSceneBehavior>()
        {
            return !typeof(TSceneBehavior).IsAssignableFrom(typeof(TrackLandscapeBehavior));
        }

        public void AutoClose()
        {
            Cancel();
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void ShareBtn_NoSoundHover()
        {
            _shareBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ShareBtn_YesSoundHover()
        {
            _shareBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ShareBtn_Up()
        {
            _shareBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _iconContainer = _sceneObject.FindById<ControlNode>("IconContainer");
            _shareBtn = _sceneObject.FindById<ButtonNode>("ShareBtn");
            _t1 = _sceneObject.FindById<BitmapTextNode>("t1");
            _titleTxt = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
            _btnName = _shareBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }
    }
}
