/*
 * One reward slot in the step tooltip. The SKU code supplies the icon through AddSku, and the
 * presenter supplies the reward through UpdateIcon, in either order. UpdateState applies the
 * reward to the icon only once both have arrived, and again each time either one changes. Width,
 * taken from the holder node, is what the presenter uses to lay the slots side by side.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using SF.Common.UI;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Saga.View.Island.Tooltip;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    [SceneResource(@"Saga/Island/sceneTooltipReward.object", ScreenConstructor.ENGINE, 1L)]
    public class SagaStepRewardView : UIControlV3, ISagaStepRewardView, ISkuOwner
    {
        private BRITEVEX.SkuHandler.API.View.ISkuIcon _icon;
        private BRITEVEX.SkuHandler.API.Model.SkuModel _reward;
        public ControlNode _tooltipRewardHolder;

        public SagaStepRewardView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {

        }

        public int Width => _tooltipRewardHolder.BoundingRect.Width;

        public bool IsSupportText => false;

        public void AddSku(ISkuIcon skuIcon)
        {
            _icon = skuIcon;
            _tooltipRewardHolder.AddChild(skuIcon.Icon);
            UpdateState();
        }

        public void SetText([NotNull] string description)
        {
        }

        public void Hide()
        {
            Hidden = true;
        }

        public void Show()
        {
            Hidden = false;
        }

        public void UpdateIcon(SkuModel reward)
        {
            _reward = reward;
            UpdateState();
        }

        /// <summary>
        /// The position is relative to the rewards container the presenter added this control to;
        /// slot i is placed at i times Width.
        /// </summary>
        public void SetPositionX(float positionX)
        {
            TransformModel.PositionX = positionX;
        }

        private void UpdateState()
        {
            if (_icon != null && _reward != null)
            {
                _icon.SetModel(_reward);
            }
        }

        protected override void InitializeComponents()
        {
            _tooltipRewardHolder = _sceneObject.FindById<ControlNode>("tooltipRewardHolder");
            base.InitializeComponents();
        }
    }
}
