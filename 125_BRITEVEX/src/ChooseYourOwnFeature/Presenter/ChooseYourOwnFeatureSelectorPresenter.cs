/*
 * Presents the selectable tile list. The constructor binds item models to item views, builds a
 * table node, wraps the items as its data model and adds it to the view's title scroll. Each row
 * view gets its own item presenter when the table creates it. Touch handling is attached only when
 * EnableScrollControls is called; a tap then makes the touched item the only selected one and
 * publishes it as a SelectionChanged event on the FeatureInfo topic.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public class ChooseYourOwnFeatureSelectorPresenter : PresenterBase<IChooseYourOwnFeatureSelectorView>, IPresenterView
    {
        public event Action Disposing;
        
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly TableNode _tableNode;
        private IEventBusService _eventBusService;

        public ChooseYourOwnFeatureSelectorPresenter(PresenterParameters parameters, List<ChooseYourOwnFeatureItemModel> items, IUIFactory uiFactory,
            IPresenterFactory presenterFactory, IEventBusService eventBusService) : base(parameters)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _eventBusService = eventBusService;
            _tableNode = Build();
            _tableNode.DataModel =  new WrappedListModel<ChooseYourOwnFeatureItemModel>(items, 1);
            View.AddTitleScroll(_tableNode);
            // Starts the list scrolled to the visual position of the first row.
            _tableNode.ContentOffset = new Vector2D(0, (float)_tableNode.RowVisualPos(0));
        }

        public void EnableScrollControls()
        {
            // Until this is called, taps on rows do nothing; OnViewDispose detaches the handler.
            _tableNode.IndexTouchUp += OnTableIndexTouchUp;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            _tableNode.IndexTouchUp -= OnTableIndexTouchUp;
        }

        private TableNode Build()
        {
            var binding = new DataViewBindingEx();
            binding.Bind<ChooseYourOwnFeatureItemModel, ChooseYourOwnFeatureSelectorItemView>();
            binding.RegisterViewFactory<ChooseYourOwnFeatureSelectorItemView>(CreateScrollItemView);
            return View.CreateTableNode(binding);
        }

        private ChooseYourOwnFeatureSelectorItemView CreateScrollItemView()
        {
            var view = _uiFactory.CreateAndInitialize<ChooseYourOwnFeatureSelectorItemView>();
            _presenterFactory.Create<ChooseYourOwnFeatureSelectorItemPresenter, IChooseYourOwnFeatureSelectorItemView>(view);
            return view;
        }

        private void OnTableIndexTouchUp(Index index)
        {
            var list = _tableNode.DataModel as WrappedListModel<ChooseYourOwnFeatureItemModel>;
            // All flags are cleared first, so the toggle below always sets the tapped item to
            // selected, and exactly one item is selected after a tap on a model row.
            foreach (var model in list)
            {
                model.IsSelected = false;
            }
            
            // A tap on an index without an item model clears every selection and publishes
            // nothing.
            if (_tableNode.DataModel.Data(index) is ChooseYourOwnFeatureItemModel item)
            {
                item.IsSelected = !item.IsSelected;
                _eventBusService.Publish("FeatureInfo", "SelectionChanged", item);
                _tableNode.DataModel.Invalidate(0);
            }
        }
    }
}
