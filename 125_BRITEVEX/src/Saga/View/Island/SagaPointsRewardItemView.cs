/*
 * Reward item on a saga island that hosts one SKU icon. The SKU code hands it an icon through
 * AddSku, which stretches the icon to fill SkuIconContainer; text is not supported. Its position
 * is set on the scene object, and Show posts the idle reward state to the ItemRewards state
 * machine.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using SF.Common.UI;
using BRITEVEX.Saga.View.Island;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.Island
{
    [SceneResource(@"Saga/Island/sceneItemRewards.object", ScreenConstructor.ENGINE, 1L)]
    public class SagaPointsRewardItemView : SagaViewBase, ISkuOwner
    {
        public ControlNode _rewardItem;

        public ControlNode _itemRewards;

        public ContainerNode _skuIconContainer;

        public SagaPointsRewardItemView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public bool IsSupportText => false;

        public ContainerNode View => this;

        /// <summary>
        /// Scales each axis on its own, so the icon fills the container exactly and its aspect
        /// ratio can change. For a 120x60 container and a 40x40 icon, ScaleX is 3 and ScaleY is
        /// 1.5.
        /// </summary>
        public void AddSku(ISkuIcon skuIcon)
        {
            _skuIconContainer.AddChild(skuIcon.Icon);
            // The 1f factor makes this float division, so fractions are kept. An icon of zero
            // width gives an infinite scale rather than an exception.
            var scaleX = 1f * _skuIconContainer.BoundingRect.Width / skuIcon.Icon.BoundingRect.Width;
            var scaleY = 1f * _skuIconContainer.BoundingRect.Height / skuIcon.Icon.BoundingRect.Height;
            skuIcon.Icon.TransformModel.ScaleX = scaleX;
            skuIcon.Icon.TransformModel.ScaleY = scaleY;
        }


        public void SetText([NotNull] string description)
        {
        }

        public void SetPositionX(int positionX)
        {
            _sceneObject.TransformModel.PositionX = positionX;
        }

        public void Show()
        {
            ItemRewards_IdleItemReward();
        }

        public void ItemRewards_Default()
        {
            _itemRewards.PostStateMachineEvent("default");
        }

        public void ItemRewards_IdleItemReward()
        {
            _itemRewards.PostStateMachineEvent("idleItemReward");
        }

        protected override void InitializeComponents()
        {
            _rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
            _itemRewards = _rewardItem.FindById<ControlNode>("ItemRewards");
            _skuIconContainer = _itemRewards.FindById<ContainerNode>("SkuIconContainer");
            base.InitializeComponents();
        }
    }
}
