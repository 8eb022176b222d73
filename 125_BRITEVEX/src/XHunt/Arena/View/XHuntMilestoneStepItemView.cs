/*
 * A scroll-list item drawing one small dot step of the trail. SetData stores the step data, shows
 * or hides the first-step marker, sets and centers the dot sprite, and then raises Created.
 * Dispose raises Destroyed before the base dispose. ItemSize and Node give the scroll list the
 * dot's size and the layout element to place.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Arena.View.Data;
using Monosyne;
using System;

namespace BRITEVEX.XHunt.Arena.View
{
    [SceneResource("XHunt/Arena/Items/sceneItemScrolDotSmall.object", ScreenConstructor.SeparateCameraOrthogonalTransformedToRTInBack, SceneVersion.V3)]
    public class XHuntMilestoneStepItemView : ScrollItemNode, IDataView<TrailDotStepViewData>, IXHuntMilestoneStepView
    {
        /// <summary>
        /// Public delegate fields with empty defaults. XHuntMilestonesBindingFactory adds its step
        /// callback to Created with +=.
        /// </summary>
        public Action<XHuntMilestoneStepItemView> Created = _ => { };
        public Action<XHuntMilestoneStepItemView> Destroyed = _ => { };

        public TrailMilestoneStepViewData ViewData { get; private set; } = null!;

        private readonly SpriteFrameSheetReferenceNode _iconNode;

        public XHuntMilestoneStepItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // _scroltDotSmall must already be set here by InitializeComponents; the icon node
            // takes its Game from it.
            _iconNode = new SpriteFrameSheetReferenceNode(_scroltDotSmall.Game);
            _scroltDotSmall.AddChild(_iconNode);
        }

        public BoundsLayoutElementNode _scroltDotSmallItem = null!;

        public ControlNode _scroltDotSmall = null!;

        public ControlNode _stepFirst = null!;

        public BitmapTextNode _dotSmallTxt = null!;

        /// <summary>
        /// The item's size for the scroll list is the dot control's bounding size, not the whole
        /// layout element's.
        /// </summary>
        public override Size ItemSize => _scroltDotSmall.BoundingRect.Size();

        /// <summary>
        /// The tag argument is not used. Created fires on every SetData call, so it marks each time
        /// data is bound, not just construction.
        /// </summary>
        public void SetData(TrailDotStepViewData data, int tag)
        {
            ViewData = data;
            if(data.ShowFirstStep)
            {
                StepFirst_Show();
            }
            else
            {
                StepFirst_Hide();
            }
            SetDotIcon(data.BgIcon);
            Created?.Invoke(this);
        }

        private void SetDotIcon(SpriteFrameSheet? sprite)
        {
            _iconNode.SetSpriteFrameSheet(sprite);
            // Width and height are truncated to integers before halving. For example, a 31.7x20
            // sprite gives (31, 20) * 0.5 = (15.5, 10).
            var center = new Vector2D((int)_iconNode.BoundingRect.Width, (int)_iconNode.BoundingRect.Height);
            _iconNode.TransformModel.Position = center * 0.5f;
        }

        public AbstractNode Node => _scroltDotSmallItem;

        public void StepFirst_Hide()
        {
            _stepFirst.PostStateMachineEvent("hide");
        }

        public void StepFirst_Show()
        {
            _stepFirst.PostStateMachineEvent("show");
        }

        protected override void InitializeComponents()
        {
            _scroltDotSmallItem = _sceneObject.FindById<BoundsLayoutElementNode>("ScroltDotSmallItem");

            _scroltDotSmall = _scroltDotSmallItem.FindById<ControlNode>("ScroltDotSmall");

            _stepFirst = _scroltDotSmallItem.FindById<ControlNode>("stepFirst");

            _dotSmallTxt = _stepFirst.FindById<BitmapTextNode>("dotSmallTxt");


            base.InitializeComponents();
        }


        /// <summary>
        /// Destroyed is raised while the view is still intact, before the base dispose runs.
        /// </summary>
        public override void Dispose()
        {
            Destroyed?.Invoke(this);
            base.Dispose();
        }
    }
}
