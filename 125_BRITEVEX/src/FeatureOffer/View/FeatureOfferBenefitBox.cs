/*
 * Drives a collapsible benefits box. It splits a card's benefits between an always-visible key
 * section and an expandable extra section, hands both to a minimalistic benefits panel view, and
 * switches state when the arrow button is tapped. Resizing the surrounding layout is left to the
 * two callbacks passed in; the box only tracks which state it is in.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.API.View.Benefits;
using PaymentPageTemplate.View.Benefits;
using SF.Common.Model;
using IPaymentPageTemplateBenefitsView = PaymentPageTemplate.API.View.Benefits.IPaymentPageTemplateBenefitsView;

namespace BRITEVEX.FeatureOffer.View
{
    public class FeatureOfferBenefitBox : IPaymentPageTemplateBenefitsView, IDisposable
    {
        private const string ExtraBenefitsContainerId = "extraBenefitsContainer";
        private const string KeyBenefitsContainerId = "keyBenefitsContainer";
        private const string BtnExpandArrowId = "btn_expandArrow"; 
        /// <summary>
        /// Key benefits beyond this count move to the front of the extra list, ahead of the
        /// loot-box benefits.
        /// </summary>
        private const int MaxVisibleKeyBenefits = 2;
        
        private readonly Action _expandAction;
        private readonly Action  _shrinkAction;
        
        private readonly IPaymentPageTemplateBenefitsPanelView _benefitsPanelView;
        private readonly RasterizerNode _keyBenefitsContainer;
        private readonly ButtonNode _expandButton;
        private readonly RasterizerNode _extraBenefitsContainer;

        private bool _isExpanded;

        public ContainerNode KeyBenefitsContainer => _keyBenefitsContainer;

        public FeatureOfferBenefitBox(
            ControlNode benefitBoxView,
            PaymentPageTemplateCardModel cardModel,
            Action expandAction,
            Action shrinkAction,
            IPaymentPageTemplateBenefitsPanelViewFactory benefitsPanelFactory
            )
        {
            _expandAction = expandAction;
            _shrinkAction = shrinkAction;
            
            _keyBenefitsContainer = benefitBoxView.FindById<RasterizerNode>(KeyBenefitsContainerId);
            _expandButton = benefitBoxView.FindById<ButtonNode>(BtnExpandArrowId);
            _extraBenefitsContainer = benefitBoxView.FindById<RasterizerNode>(ExtraBenefitsContainerId);
            // The panel renders into the extra container and gets this box as its host view.
            _benefitsPanelView = benefitsPanelFactory.Get(_extraBenefitsContainer, this, PaymentPageFaceliftKind.Minimalistic);

            _expandButton.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(OnBenefitsAreaClicked);
            // Once the box is expanded, events raised through EventOccured on the arrow button are
            // marked ignored; the tap toggle is wired separately through TouchEvent.
            _expandButton.EventOccured += (w, e) => IgnoreIfBenefitsExpanded(e);

            var benefits = cardModel.GetBenefitsByItemType(PaymentPageTemplateBenefitType.KeyBenefit);
            var lootBoxBenefits = cardModel.GetBenefitsByItemType(PaymentPageTemplateBenefitType.LootBox);
            
            var keyBenefits = benefits
                .Take(MaxVisibleKeyBenefits)
                .ToArray();

            // Example: four key benefits and one loot box give two key benefits, and an extra list
            // of the third key benefit, the fourth, then the loot box.
            var extraBenefits =
                benefits
                    .Skip(MaxVisibleKeyBenefits)
                    .Concat(lootBoxBenefits)
                    .ToArray();
            
            _benefitsPanelView.SetBenefits(
                keyBenefits,
                extraBenefits,
                Array.Empty<PaymentPageTemplateBenefitModel>(),
                PaymentPageTemplateBenefitViewType.ProductBenefits);
        }
        
        private void OnBenefitsAreaClicked()
        {
            // The callback is chosen from the state before the flip, so the first tap calls the
            // expand action.
            if (_isExpanded)
                _shrinkAction();
            else
                _expandAction();
            
            _isExpanded = !_isExpanded;
            
            // Input reaches the extra benefits only while the box is expanded.
            _extraBenefitsContainer.BlockEvents = !_isExpanded;
        }

        private void IgnoreIfBenefitsExpanded(Event e)
        {
            if (_isExpanded)
                e.Ignore();
        }

        public Size GetShowButtonSize => _expandButton.BoundingRect.Size();

        public void SetBuyButtonBenefitType(SkuId benefitSkuId)
        {
        }
        
        public void Dispose()
        {
            _benefitsPanelView?.Dispose();
        }

        /// <summary>
        /// The panel view factory is not part of this signature, so it has to be supplied by
        /// whatever creates the delegate.
        /// </summary>
        public delegate FeatureOfferBenefitBox Factory(ControlNode benefitBoxView, PaymentPageTemplateCardModel cardModel, Action expandAction, Action shrinkAction);
    }
}
