/*
 * Builds the scrolling table of payment reward rows. CreateBinding maps reward view models to
 * reward item views and pre-creates a given number of views. Build takes that binding and creates
 * a table node that fills the container, with row height and column width measured from one
 * temporary item view. The binding from CreateBinding is meant to be passed into Build.
 */
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.XHunt.Payments.Model;

namespace BRITEVEX.XHunt.Payments.View.Scroll
{
    public class XHuntPaymentRewardsScrollBuilder: IXHuntPaymentRewardsScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;

        /// <summary>
        /// The factory parameter has the concrete StaticTableNodeFactory type, so the container
        /// must be able to resolve that class; it is kept behind the ITableNodeFactory interface.
        /// </summary>
        public XHuntPaymentRewardsScrollBuilder(IUIFactory uiFactory, StaticTableNodeFactory tableNodeFactory)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        public DataViewBinding CreateBinding(int cacheCount, System.Threading.CancellationToken token)
        {
            var binding = new DataViewResizableBindingEx();
            binding.Bind<XHuntPaymentRewardViewModel, XHuntPaymentRewardItemView>();
            binding.RegisterViewFactory(() => _uiFactory.Create<XHuntPaymentRewardItemView>());
            // Creates cacheCount item views ahead of time, so the first scroll does not have to
            // build them.
            binding.PreCacheItem<XHuntPaymentRewardItemView>(cacheCount);
            return binding;
        }

        public TableNode Build(ContainerNode container, DataViewBinding binding, int colCount)
        {
            // The item size is measured before the table is created, because the factory call and
            // the default row and column sizes both need it.
            var itemSize = GetDefaultScrollItemSize();
            var containerRect = container.BoundingRect.Size();
            var scrollNode = _tableNodeFactory.Create(binding, itemSize, colCount);
            scrollNode.DefaultColumnResizeMode = ResizeMode.FitParent;
            scrollNode.ViewportSize = new Monosyne.Size(containerRect.Width, containerRect.Height);
            scrollNode.DefaultRowHeight = itemSize.Height;
            scrollNode.DefaultColumnWidth = itemSize.Width;
            // Initialize runs only after the viewport and default sizes are set, and the node is
            // attached to the container afterwards.
            scrollNode.Initialize();
            container.AddChild(scrollNode);
            return scrollNode;
        }

        private Monosyne.Size GetDefaultScrollItemSize()
        {
            // The view is created only to read its ItemSize, and the using block disposes it
            // again; the float casts turn that size into a Monosyne.Size.
            using (var scrollItemNode = _uiFactory.Create<XHuntPaymentRewardItemView>())
            {
                return new Monosyne.Size((float)scrollItemNode.ItemSize.Width, (float)scrollItemNode.ItemSize.Height);
            }
        }
    }
}
