/*
 * Lays out a row of stamp views followed by one coin view across a container. CreateElements
 * builds one view per slot, sets filled slots to full and the others to empty, and keeps the stamp
 * views in _stamps. FillWithStamps then spaces all nodes evenly and adds them to the container.
 * HighlightLastStamp works on the views kept by the latest fill, so before any fill it does
 * nothing.
 */
using System.Linq;

namespace BRITEVEX.StampCards.View.Presenter
{
    using Monosyne.Scene.V3;

    using SF.Common.View;
    using BRITEVEX.StampCards.Api;
    using BRITEVEX.StampCards.View.PaymentPageFacelift;
    using BRITEVEX.StampCards.View.Presenter.Interfaces;
    using BRITEVEX.Shared.Utils;

    public class StampCardDynamicStampFiller : IStampCardsFiller, ILastStampHighlighter
    {
        private readonly IUIFactory _uiFactory;
        private readonly ContainerNode _container;
        private IPaymentPageFaceliftStampView[] _stamps;

        public StampCardDynamicStampFiller(IUIFactory uiFactory, ContainerNode container)
        {
            _uiFactory = uiFactory;
            _container = container;
        }

        public bool IsLastStamp { get; private set; }

        public void FillWithStamps(int stampsAmount, StampType[] stampTypes)
        {
            var elements = CreateElements(stampsAmount, stampTypes);
            // The first element's width is used for every element, so equal widths are assumed;
            // with zero stamps the array still holds the coin.
            var width = elements[0].BoundingRect.Width;
            var containerWidth = _container.BoundingRect.Width;
            var elementsCount = elements.Length;
            // Gaps are equal at both edges and between elements: container 1100, width 100 and 5
            // elements give (1100 - 500) / 6 = 100.
            var space = (containerWidth - width * elementsCount) / (elementsCount + 1);

            for (var i = 0; i < elementsCount; i++)
            {
                // Element i sits after i + 1 gaps and i widths: with the numbers above, i = 0 is
                // at 100 and i = 1 is at 300.
                elements[i].TransformModel.PositionX = space * (i + 1) + i * width;
                _container.AddChild(elements[i]);
            }

            // True when exactly one slot is still unfilled, e.g. 6 slots with 5 stamp types.
            IsLastStamp = stampsAmount - stampTypes.Length == 1;
        }

        public bool CanBeFilled(int maxStampsOnCard)
        {
            return true;
        }

        public void HighlightLastStamp()
        {
            // _stamps holds only stamp views, not the coin, so the last entry is the final stamp
            // slot.
            _stamps?.LastOrDefault()?.ShowLast();
        }

        private AbstractNode[] CreateElements(int stampsAmount, StampType[] stampTypes)
        {
            // The extra slot holds the coin view, which is put at the end.
            var allChildrenCount = stampsAmount + 1;
            var fullStampCount = stampTypes.Length;
            _stamps = new IPaymentPageFaceliftStampView[stampsAmount];
            var elements = new AbstractNode[allChildrenCount];
            for (int i = 0; i < stampsAmount; i++)
            {
                IPaymentPageFaceliftStampView stampView;
                // A golden view is used only for a filled slot whose type is Golden; empty slots
                // always get the regular view.
                if (i < stampTypes.Length && stampTypes[i] == StampType.Golden)
                {
                    stampView = _uiFactory.CreateAndInitialize<PaymentPageFaceliftGoldenStampView>();
                }
                else
                {
                   stampView = _uiFactory.CreateAndInitialize<PaymentPageFaceliftStampView>();
                }
                _stamps[i] = stampView;
                elements[i] = stampView.Node;

                if (i < fullStampCount)
                {
                    stampView.ShowFull();
                }
                else
                {
                    stampView.ShowEmpty();
                }

            }
            elements[elements.Length - 1] = _uiFactory.CreateAndInitialize<PaymentPageFaceliftStampCoinView>();

            return elements;
        }
    }
}
