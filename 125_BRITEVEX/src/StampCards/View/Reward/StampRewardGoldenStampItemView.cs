/*
 * Wraps the golden stamp scene: every public call posts one named state-machine event to the
 * "stampStarGolden" node, and the scene plays the matching animation. The scale animations are
 * kept in an ordered array so a caller can choose one by position, with out-of-range positions
 * clamped to the nearest end. The node is found in InitializeComponents, so the posting methods
 * need that to have run.
 */
using System;

using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Utils;
using Monosyne.Content;

namespace BRITEVEX.StampCards.View.Reward
{
    [SceneResource("StampCards/Popups/StampReward/sceneGoldenStamp.object", ScreenConstructor.UIScreen, SceneVersion.V3)]
    public class StampRewardGoldenStampItemView : UIControlV3, IStampRewardStampItemView
    {
        /// <summary>
        /// Ordered from the second to the sixth stamp animation; ScaleStampAtPosition indexes into
        /// it, so this order decides what each position plays.
        /// </summary>
        private readonly Action[] _stampScaleActions;

        public ControlNode _stampStarGolden;

        public StampRewardGoldenStampItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Built from method groups in the constructor; each entry only posts an event, so the
            // array can exist before the node is found as long as no entry is invoked until then.
            _stampScaleActions = new Action[] 
            { 
                StampStarGolden_ScaleSecondStamp, 
                StampStarGolden_ScaleThirdSecond, 
                StampStarGolden_ScaleFourthStamp,
                StampStarGolden_ScaleFifthStamp, 
                StampStarGolden_ScaleSixthStamp
            };
        }

        public AbstractNode Node => this;

        public float Width => BoundingRect.Width;

        public float PositionX
        {
            get => TransformModel.PositionX;
            set => TransformModel.PositionX = value;
        }

        public void ShowStamp()
        {
            StampStarGolden_ShowStamp();
        }

        public void ShowEmptyStamp()
        {
            StampStarGolden_EmptyStamp();
        }

        public void PutStamp()
        {
            StampStarGolden_PutStamp();
        }

        public void HideStamp()
        {
            StampStarGolden_HideStamp();
        }

        public void ScaleStampAtPosition(int position)
        {
            // Clamping keeps any int in range: position 0 plays ScaleSecondStamp, 4 plays
            // ScaleSixthStamp, and 9 or -3 fall to the last or first entry.
            var index = MathHelper.Clamp(position, 0, _stampScaleActions.Length - 1);

            _stampScaleActions[index]();
        }

        public void StampStarGolden_HideStamp()
        {
            _stampStarGolden.PostStateMachineEvent("hideStamp");
        }

        public void StampStarGolden_EmptyStamp()
        {
            _stampStarGolden.PostStateMachineEvent("emptyStamp");
        }

        public void StampStarGolden_ShowStamp()
        {
            _stampStarGolden.PostStateMachineEvent("showStamp");
        }

        public void StampStarGolden_StaticStamp()
        {
            _stampStarGolden.PostStateMachineEvent("staticStamp");
        }

        public void StampStarGolden_ScaleSecondStamp()
        {
            _stampStarGolden.PostStateMachineEvent("scaleSecondStamp");
        }

        public void StampStarGolden_ScaleThirdSecond()
        {
            _stampStarGolden.PostStateMachineEvent("scaleThirdSecond");
        }

        public void StampStarGolden_ScaleFourthStamp()
        {
            _stampStarGolden.PostStateMachineEvent("scaleFourthStamp");
        }

        public void StampStarGolden_ScaleFifthStamp()
        {
            _stampStarGolden.PostStateMachineEvent("scaleFifthStamp");
        }

        public void StampStarGolden_ScaleSixthStamp()
        {
            _stampStarGolden.PostStateMachineEvent("scaleSixthStamp");
        }

        public void StampStarGolden_PutStamp()
        {
            _stampStarGolden.PostStateMachineEvent("putStamp");
        }

        protected override void InitializeComponents()
        {
            // Every StampStarGolden_ method dereferences this field, so it is null until this
            // lookup has run.
            _stampStarGolden = _sceneObject.FindById<ControlNode>("stampStarGolden");
            base.InitializeComponents();
        }

        /// <summary>
        /// The explicit implementation forwards to the inherited DrawOrder, so code holding the
        /// interface changes the scene's real draw order.
        /// </summary>
        int IStampRewardItem.DrawOrder
        {
            get { return DrawOrder; }
            set { DrawOrder = value; }
        }
    }
}
