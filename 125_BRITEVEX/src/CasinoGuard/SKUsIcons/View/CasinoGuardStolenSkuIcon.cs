/*
 * Generic scene-backed view for stolen rewards that have no dedicated view. Customizers switch its
 * state and write amount text, and duration customizers format the template read from the hours
 * text node. As an ISkuOwner it can also host an icon from elsewhere: AddSku moves the view to the
 * external state and scales that icon to fit. The stolen factory uses this type for its own views
 * and as the type requested from ISkuIconFactory.
 */
using System;
using SF.Common.UI;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.CasinoGuard.SKUsIcons.View
{
    [SceneResource("CasinoGuard/SKUsIcons/sceneSKUsIcons.object")]
    public class CasinoGuardStolenSkuIcon : UIControlV3, ICasinoGuardSkuIcon, ISkuOwner
    {
        private const string StateTemplate = "SKU_{0}";

        /// <summary>
        /// Taken from the hours node at construction, so later text writes don't change the
        /// template that customizers read.
        /// </summary>
        private readonly string _skuTextTemplate;

        public ControlNode _sKUsIcons;

        public ControlNode _texts;

        public BitmapTextNode _txtSKUsAmount;

        public ContainerNode _externalIcon;

        public BitmapTextNode _txtSKUsAmount_Hours;

        public CasinoGuardStolenSkuIcon(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Needs _txtSKUsAmount_Hours to have been assigned by InitializeComponents during base
            // construction.
            _skuTextTemplate = _txtSKUsAmount_Hours.TextRenderer.Text;
        }

        public string SkuTextTemplate
        {
            get
            {
                return _skuTextTemplate;
            }
        }

        public AbstractNode Node
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// For example, suffix 64 becomes SKU_64. An absent state returns false without sending any
        /// event.
        /// </summary>
        public bool TrySetState(string stateSuffix)
        {
            var stateName = string.Format(StateTemplate, stateSuffix);
            if (_sKUsIcons.StateMachine.FindStateById(stateName) != null)
            {
                _sKUsIcons.StateMachine.SendEvent(new ParamEvent<string>(stateName));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Duration text also lands in this amount node, even though its template came from the
        /// hours node.
        /// </summary>
        public void SetText(string text)
        {            
            _txtSKUsAmount.TextRenderer.Text = text;
        }

        public bool IsSupportText
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Posts the SKU_external event before attaching the given icon under externalIcon.
        /// </summary>
        public void AddSku(SkuHandler.API.View.ISkuIcon skuIcon)
        {
            SKUsIcons_SKUExternal();

            _externalIcon.AddChild(skuIcon.Icon);

            // Each factor divides this view's bounds by the icon's. The smaller factor is applied
            // to both axes, so the icon fits and keeps its proportions. For a 100x50 view and a
            // 200x200 icon the factors are 0.5 and 0.25, so both scales become 0.25.
            float skuWidth = (float)BoundingRect.Width/skuIcon.Icon.BoundingRect.Width;
            float skuHeight = (float) BoundingRect.Height/skuIcon.Icon.BoundingRect.Height;
            skuIcon.Icon.TransformModel.ScaleX = Math.Min(skuWidth, skuHeight);
            skuIcon.Icon.TransformModel.ScaleY = Math.Min(skuWidth, skuHeight);
        }

        /// <summary>
        /// Always true, because this view has no rareness display.
        /// </summary>
        public bool TrySetRareness(int rareness)
        {
            return true;
        }

        public void SKUsIcons_Empty()
        {
            _sKUsIcons.PostStateMachineEvent("empty");
        }

        public void SKUsIcons_SKU64()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_64");
        }

        public void SKUsIcons_SKU37()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_37");
        }

        public void SKUsIcons_SKU35()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_35");
        }

        public void SKUsIcons_SKU26()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_26");
        }

        public void SKUsIcons_SKU91()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_91");
        }

        public void SKUsIcons_SKU76()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_76");
        }

        public void SKUsIcons_SKU27()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_27");
        }

        public void SKUsIcons_SKUExternal()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_external");
        }

        /// <summary>
        /// Order matters: _externalIcon is searched under _sKUsIcons and _txtSKUsAmount_Hours under
        /// _texts, so their parents must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sKUsIcons = _sceneObject.FindById<ControlNode>("SKUsIcons");
            _texts = _sceneObject.FindById<ControlNode>("texts");
            _txtSKUsAmount = _sceneObject.FindById<BitmapTextNode>("txtSKUsAmount");
            _externalIcon = _sKUsIcons.FindById<ContainerNode>("externalIcon");
            _txtSKUsAmount_Hours = _texts.FindById<BitmapTextNode>("txtSKUsAmount_Hours");

            base.InitializeComponents();
        }

        /// <summary>
        /// Returns the hours node's visible text through the library's text helper.
        /// </summary>
        public string TxtSKUsAmountHoursText
        {
            get
            {
                return Monosyne.Ext.Utils.TextHelpers.GetVisualText(_txtSKUsAmount_Hours);
            }
        }
    }
}
