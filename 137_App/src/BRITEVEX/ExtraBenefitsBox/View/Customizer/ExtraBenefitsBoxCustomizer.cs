/*
 * SetView hooks the box's maximize, minimize and dispose events, WithFade adds the optional fade,
 * TryToAddToHierarchy attaches the box and SetBenefits builds its content. The view and fade
 * fields are shared by the event handlers, which skip the fade when there is none. Disposing the
 * view runs ReleaseView, which drops the subscriptions, forgets the more-info rows and disposes
 * the fade, so a later SetView starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Arena;
using BRITEVEX.ExtraBenefitsBox.View.Elements;
using BRITEVEX.ExtraBenefitsBox.View.Model;
using BRITEVEX.ExtraBenefitsBox.View.Utils;
using BRITEVEX.Payments.API.Model;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.View.Benefits;
using SF.Common.View;

namespace BRITEVEX.ExtraBenefitsBox.View.Customizer
{
    /// <summary>
    /// Fills an extra benefits box for a payment page: the key benefits (up to the box's three places) in the box's
    /// small indication, the others in its scroll list (a separator between two, the loot box's more-info row last),
    /// counted on its "more" button, which is shown only when the list has rows. While the box is maximized the screen
    /// behind it is faded; a touch on the fade minimizes the box. A tap on the more-info row raises LootboxClicked.
    /// </summary>
    public class ExtraBenefitsBoxCustomizer
    {
        /// <summary>
        /// Caps the key benefits; with five of them, the first three in array order get places and
        /// the other two fall into the list.
        /// </summary>
        private const int KeyBenefitPlaces = 3;

        private readonly UIFactory _uiFactory;
        private readonly Navigator _navigator;
        private readonly List<ExtraBenefitsBoxMoreInfoItemView> _moreInfoItems = new List<ExtraBenefitsBoxMoreInfoItemView>();

        private IExtraBenefitsContainer _view;
        private FadeFramingWithTouchProcessor _fade;

        public ExtraBenefitsBoxCustomizer(UIFactory uiFactory, Navigator navigator)
        {
            _uiFactory = uiFactory;
            _navigator = navigator;
        }

        public event Action<ExtraBenefitsMoreInfoItemModel> LootboxClicked = model => { };

        public PaymentPageType PaymentPageType { get; private set; }

        public void SetPaymentPageType(PaymentPageType pageType)
        {
            PaymentPageType = pageType;
        }

        /// <summary>
        /// ReleaseView also disposes any fade, so WithFade has to be called after SetView or the
        /// fade is lost; a second SetView leaves no handlers on the old view.
        /// </summary>
        public void SetView(IExtraBenefitsContainer view)
        {
            ReleaseView();
            _view = view;
            _view.MaximizeStartEvent += OnMaximizeStart;
            _view.MaximizeEndEvent += OnMaximizeEnd;
            _view.MinimizeStartEvent += OnMinimizeStart;
            _view.DisposeEvent += ReleaseView;
        }

        public void WithFade(FadeFramingWithTouchProcessor.Factory fadingFactory)
        {
            ReleaseFade();
            _fade = fadingFactory(FadeFramingParameters.ExtraBenefitsDefault, _navigator);
            _fade.FadeTouched += OnFadeTouched;
        }

        /// <summary>Adds the box to the container unless the container is gone; false then.</summary>
        public bool TryToAddToHierarchy(ContainerNode container)
        {
            // A null _view (before SetView or after the view's disposal) also gives false, with
            // nothing added.
            if (_view == null || container == null || container.IsDisposed)
                return false;
            container.AddChild(_view.RootNode);
            return true;
        }

        /// <summary>
        /// Needs SetView first, since _view is used without a check.
        /// </summary>
        public void SetBenefits(PaymentPageTemplateBenefitModel[] benefits, ExtraBenefitsMoreInfoItemModel moreInfoItem)
        {
            var keyBenefits = benefits.Where(b => b.ItemType == PaymentPageTemplateBenefitType.KeyBenefit).Take(KeyBenefitPlaces).ToArray();
            // Except yields each distinct element once, so a benefit repeated in the array (by its
            // Equals) is listed once.
            var listed = benefits.Except(keyBenefits).ToArray();

            _view.SetKeyBenefitsState(keyBenefits.Length);
            var places = _view.GetKeyBenefitsContainers(keyBenefits.Length);
            for (var i = 0; i < keyBenefits.Length; i++)
            {
                var benefitView = _uiFactory.CreateAndInitialize<PaymentPageTemplateBenefitsHolderView>();
                benefitView.SetBenefits(new[] { keyBenefits[i] }, PaymentPageTemplateBenefitViewType.ExtraBenefitBox);
                places[i].AddChild(benefitView);
            }

            var rows = new List<AbstractNode>();
            foreach (var benefit in listed)
            {
                // A separator comes before every row but the first, so rows.Count is the next
                // item's index: three listed benefits get 0, 2 and 4, with separators at 1 and 3.
                if (rows.Count > 0)
                    rows.Add(_uiFactory.CreateAndInitialize<ExtraBenefitsBoxSeparator>());
                var item = _uiFactory.CreateAndInitialize<ExtraBenefitsBoxBenefitItem>();
                item.SetData(benefit, rows.Count);
                rows.Add(item);
            }

            if (moreInfoItem != null)
            {
                var moreInfo = _uiFactory.CreateAndInitialize<ExtraBenefitsBoxMoreInfoItemView>();
                moreInfo.SetData(moreInfoItem, rows.Count);
                moreInfo.Clicked += OnMoreInfoClicked;
                _moreInfoItems.Add(moreInfo);
                rows.Add(moreInfo);
            }

            var table = new TableNode(_view.RootNode.Game);
            foreach (var row in rows)
                table.AddChild(row);
            _view.SetTableNode(table);

            // The first count includes separators and the more-info row, the second only the
            // listed benefits: three listed plus a more-info row give 6 and 3.
            _view.SetBenefitsAmount(rows.Count);
            _view.SetAdditionalBenefitsAmount(listed.Length);
            // The more button also shows when the more-info row is the only row.
            _view.ChangeMoreButtonVisibility(rows.Count > 0);
            _view.ShowAnimation();
        }

        private void OnMoreInfoClicked(ExtraBenefitsMoreInfoItemModel model) => LootboxClicked(model);

        private void OnMaximizeStart() => _fade?.ShowWithFade(_view.RootNode);

        private void OnMaximizeEnd()
        {
            if (_fade == null)
                return;
            _fade.SetIgnoredObjects(_view.IgnoredOnTouchObjects);
            _fade.SubscribeOnTouch();
        }

        private void OnMinimizeStart()
        {
            if (_fade == null)
                return;
            // Touches are dropped before the fade hides, so none is handled while it fades out.
            _fade.UnsubscribeFromTouch();
            _fade.HideWithFade();
        }

        /// <summary>The fade closed itself (and hides): the box is minimized with it.</summary>
        private void OnFadeTouched() => _view?.Hide();

        private void ReleaseFade()
        {
            if (_fade == null)
                return;
            // Handler and touch are released before Dispose; nulling the field makes the handlers
            // skip the fade afterwards.
            _fade.FadeTouched -= OnFadeTouched;
            _fade.UnsubscribeFromTouch();
            _fade.Dispose();
            _fade = null;
        }

        private void ReleaseView()
        {
            // Rows from every SetBenefits call are unsubscribed, as each call adds to the list.
            foreach (var moreInfo in _moreInfoItems)
                moreInfo.Clicked -= OnMoreInfoClicked;
            _moreInfoItems.Clear();
            if (_view != null)
            {
                _view.MaximizeStartEvent -= OnMaximizeStart;
                _view.MaximizeEndEvent -= OnMaximizeEnd;
                _view.MinimizeStartEvent -= OnMinimizeStart;
                _view.DisposeEvent -= ReleaseView;
                _view = null;
            }
            ReleaseFade();
        }
    }
}
