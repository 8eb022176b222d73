/*
 * Controls the regular stamp scene by posting named state-machine events to its "stampStar" node,
 * with one event per public call. The five scale animations sit in an ordered array, so
 * ScaleStampAtPosition can pick one by index and clamp out-of-range positions to the ends. The
 * node reference is assigned in InitializeComponents, and every posting method relies on that
 * assignment.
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
    [SceneResource("StampCards/Popups/StampReward/sceneStamp.object", ScreenConstructor.UIScreen, SceneVersion.V3)]
    public class StampRewardStampItemView : UIControlV3, IStampRewardStampItemView
    {
        /// <summary>
        /// Index order matters: entry 0 is the second-stamp animation and entry 4 is the sixth, so
        /// a caller's position maps straight onto this order.
        /// </summary>
        private readonly Action[] _stampScaleActions;

        public ControlNode _stampStar;

        public StampRewardStampItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Method groups capture this instance; invoking an entry reads _stampStar at call
            // time, so the array is usable once InitializeComponents has run.
            _stampScaleActions = new Action[] 
            { 
                StampStar_ScaleSecondStamp, 
                StampStar_ScaleThirdSecond, 
                StampStar_ScaleFourthStamp,
                StampStar_ScaleFifthStamp, 
                StampStar_ScaleSixthStamp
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
            StampStar_ShowStamp();
        }

        public void ShowEmptyStamp()
        {
            StampStar_EmptyStamp();
        }

        public void PutStamp()
        {
            StampStar_PutStamp();
        }

        public void HideStamp()
        {
            StampStar_HideStamp();
        }

        public void ScaleStampAtPosition(int position)
        {
            // Out-of-range positions are clamped instead of throwing: for example, 2 plays
            // ScaleFourthStamp, 12 plays ScaleSixthStamp and -1 plays ScaleSecondStamp.
            var index = MathHelper.Clamp(position, 0, _stampScaleActions.Length - 1);

            _stampScaleActions[index]();
        }

        public void StampStar_HideStamp()
        {
            _stampStar.PostStateMachineEvent("hideStamp");
        }

        public void StampStar_EmptyStamp()
        {
            _stampStar.PostStateMachineEvent("emptyStamp");
        }

        public void StampStar_ShowStamp()
        {
            _stampStar.PostStateMachineEvent("showStamp");
        }

        public void StampStar_StaticStamp()
        {
            _stampStar.PostStateMachineEvent("staticStamp");
        }

        public void StampStar_ScaleSecondStamp()
        {
            _stampStar.PostStateMachineEvent("scaleSecondStamp");
        }

        public void StampStar_ScaleThirdSecond()
        {
            _stampStar.PostStateMachineEvent("scaleThirdSecond");
        }

        public void StampStar_ScaleFourthStamp()
        {
            _stampStar.PostStateMachineEvent("scaleFourthStamp");
        }

        public void StampStar_ScaleFifthStamp()
        {
            _stampStar.PostStateMachineEvent("scaleFifthStamp");
        }

        public void StampStar_ScaleSixthStamp()
        {
            _stampStar.PostStateMachineEvent("scaleSixthStamp");
        }

        public void StampStar_PutStamp()
        {
            _stampStar.PostStateMachineEvent("putStamp");
        }

        protected override void InitializeComponents()
        {
            // Until this runs _stampStar is null, and any StampStar_ call would fail on it.
            _stampStar = _sceneObject.FindById<ControlNode>("stampStar");
            base.InitializeComponents();
        }

        /// <summary>
        /// The interface property is routed to the inherited DrawOrder, so setting it through
        /// IStampRewardItem reorders the actual scene.
        /// </summary>
        int IStampRewardItem.DrawOrder
        {
            get { return DrawOrder; }
            set { DrawOrder = value; }
        }
    }
}
