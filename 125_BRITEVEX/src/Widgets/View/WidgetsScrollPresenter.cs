/*
 * Keeps the ordered list of widget models shown in a scrolling table and wires each widget view
 * into it. CreateAndAddScroll must run before any registration, because registering and
 * unregistering use the WidgetsInfoModel priorities and the table that call creates. Each accepted
 * registration re-sorts the list by priority, pushes it to the table and marks which models are on
 * screen, and the same visibility pass runs on every scroll. Focus requests from a view become a
 * ShowMeModel handed to the showMe callback, which can call ScrollToFocusedModel to bring that
 * widget into view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Threading;
using Monosyne.Utils;
using Monosyne.Utils.Collections.Enumerable;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using Events = BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.Model;
using BRITEVEX.Widgets.Model.Json;

namespace BRITEVEX.Widgets.View
{
    public class WidgetsScrollPresenter : IWidgetRegistrator, IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("WidgetsScrollPresenter");

        private readonly DataViewBindingEx _dataViewBindingEx;
        private readonly WrappedListModel<WidgetModelBase> _widgetsWrappedListModel;
        private readonly RenvatraAnalytics _analytics;
        private readonly WidgetsSettings _widgetsSettings;
        private readonly ITableNodeFactory _tableNodeFactory;
        /// <summary>
        /// Its token goes into each ShowMeModel. It is cancelled on any widget click and before
        /// each new focus request.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _switchBackCancellationTokenSource;

        /// <summary>
        /// UpdateScroll replaces this with a newly sorted list and passes it to the wrapped list
        /// model each time.
        /// </summary>
        private List<WidgetModelBase> _widgetModelsList;
        private TableNode _scroll;
        private WidgetsInfoModel _widgetsInfoModel;
        /// <summary>
        /// Holds the model from the latest focus request. ScrollToFocusedModel reads it when the
        /// ShowMe handler invokes it.
        /// </summary>
        private WidgetModelBase _modelAskedForFocus;
        private Func<ShowMeModel, Task> _showMeTask;
        private Size _defaultScrollTouchableAreaSize;

        public event Action FirstWidgetRegistered = () => { };

        public event Action LastWidgetUnregistered = () => { };

        public WidgetsScrollPresenter(RenvatraAnalytics analytics,
            WidgetsSettings widgetsSettings, IThreadEnvironment threadEnvironment,
            ITableNodeFactory tableNodeFactory)
        {
            _analytics = analytics;
            _widgetsSettings = widgetsSettings;
            _tableNodeFactory = tableNodeFactory;
            _widgetModelsList = new List<WidgetModelBase>();
            _dataViewBindingEx = new DataViewBindingEx();
            _widgetsWrappedListModel = new WrappedListModel<WidgetModelBase>(_widgetModelsList);
            _switchBackCancellationTokenSource = new RepeatableCancellationTokenSource();
        }

        public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel>
        {
            Log.Info($"Adding Widget to scroll {model.Type}");

            // A rejected model has its view disposed, because that view is never handed to the
            // table. A model is rejected when its type has no priority or its type is already
            // registered.
            if (!AddWidgetToList(model))
            {
                Log.Error($"Widget was not added {model.Type}");
                view.Dispose();
                return;
            }

            // Event wiring and the view factory are set up only when no binding exists yet for
            // TModel. If a binding already exists, this whole block is skipped.
            if (!_dataViewBindingEx.HasBinding(typeof (TModel)))
            {
                view.WidgetClicked += () => TrackClicking(model);
                // Focus requests are wired only when notifications are enabled. A plain focus
                // request asks to switch back afterwards, and a permanent one does not.
                if (_widgetsSettings.AreNotificationsEnabled)
                {
                    view.WidgetAskForFocus += (focusedTask, gameFeature) =>
                        AskForWidgetFocus(model, focusedTask, gameFeature, true);

                    view.WidgetAskForPermanentFocus += (focusedTask, gameFeature) =>
                        AskForWidgetFocus(model, focusedTask, gameFeature, false);
                }

                _dataViewBindingEx.Bind<TModel, TView>();
                // The factory captures this view instance, so the table receives this same view
                // for TModel.
                _dataViewBindingEx.RegisterViewFactory(() => view);
            }

            UpdateScroll();

            // The count is 1 only right after a model was added to an empty list. UpdateScroll
            // keeps the count unchanged, so this fires on that transition.
            if (_widgetModelsList.Count == 1)
            {
                FirstWidgetRegistered();
            }

            // Visibility is recomputed after the table has the new data, so the new widget's
            // activity matches whether its row is on screen.
            view.WidgetReadyForFocusing();
            DefineVisibleIndexes();
        }

        /// <summary>
        /// The index sent to analytics is the widget's position in the priority-sorted list at
        /// click time. If the model is no longer registered, the index is -1.
        /// </summary>
        private void TrackClicking(WidgetModelBase model)
        {
            _switchBackCancellationTokenSource.Cancel();
            _analytics.LogEvent(
                _analytics
                    .CreateEventBuilder(Events.ES
                        .UserClickedOnWidgetEvent(model.Type.ToString(),
                            _widgetModelsList.IndexOf(model).ToString(),
                            model.ClickActionType.ToString()))
                    .ApplyFunnel("widgets").Build());
        }

        /// <summary>
        /// A feature with no entry in the settings map gives LeftPanelType.Undefined as the blocked
        /// panel.
        /// </summary>
        private void AskForWidgetFocus(WidgetModelBase model, Func<Task> focusedTask, GameFeature blockedPanelFeature, bool switchBack)
        {
            _modelAskedForFocus = model;
            var blockedPanel = WidgetsSettings.GetPanelByFeature(blockedPanelFeature);
            SwitchToWidgetsPanel(focusedTask, blockedPanel, switchBack);
        }

        private void SwitchToWidgetsPanel(Func<Task> focusedTask, LeftPanelType blockedPanel, bool switchBack)
        {
            // Cancelling first signals the earlier request's token before the Token is read for
            // the new model.
            _switchBackCancellationTokenSource.Cancel();
            var showMeModel = new ShowMeModel(ScrollToFocusedModel, focusedTask, blockedPanel,
                switchBack, _switchBackCancellationTokenSource.Token);
            // CreateAndAddScroll must have supplied this callback. The returned task is not
            // awaited.
            _showMeTask(showMeModel);
        }

        private void ScrollToFocusedModel()
        {
            var pixelsFromTop = GetPixelsAmountFromTopToFocusedWidget();
            _scroll.ScrollTo(new Vector2D(0f, pixelsFromTop));
        }

        /// <summary>
        /// Returns 0 when the focused model is first, is not in the list (index -1), or when the
        /// content fits inside the table. Otherwise it sums the rows above the focused one, leaving
        /// out the row just above it, and clamps the sum to the largest possible scroll offset.
        /// </summary>
        private int GetPixelsAmountFromTopToFocusedWidget()
        {
            var wmIndex = _widgetModelsList.IndexOf(_modelAskedForFocus);
            if (wmIndex < 1)
            {
                return 0;
            }

            var scrollContentSizeHeight = _scroll.ContentSize.Height;
            if (scrollContentSizeHeight < _scroll.BoundingRect.Height)
            {
                return 0;
            }

            var scrollMaxScrollOffset = scrollContentSizeHeight - _scroll.BoundingRect.Height;
            
            //Calculate height without last one.
            var widgetsHeightWithoutLastOne = 0;
            // The loop sums rows 0 to wmIndex-2. For example, with wmIndex 3 and rows 100 high,
            // rows 0 and 1 give 200, so row 2 stays visible above the focused widget.
            for (var i = 0; i < wmIndex - 1; i++)
            {
                widgetsHeightWithoutLastOne += _scroll.RowHeight(i);
            }

            // The sum is clamped near the bottom of the list. For example, with six rows of 100,
            // content height 600 and viewport 250, the maximum offset is 350. For wmIndex 5, rows
            // 0 to 3 give 400, so the method returns 350.
            if (widgetsHeightWithoutLastOne >= scrollMaxScrollOffset)
            {
                return scrollMaxScrollOffset;
            }

            return widgetsHeightWithoutLastOne;
        }

        /// <summary>
        /// Removing an unknown model does nothing. LastWidgetUnregistered fires only when this
        /// removal empties the list.
        /// </summary>
        public void UnregisterWidget(WidgetModelBase model)
        {
            if (_widgetModelsList.Contains(model))
            {
                _widgetModelsList.Remove(model);
                UpdateScroll();

                if (_widgetModelsList.Count == 0)
                {
                    LastWidgetUnregistered();
                }
            }
        }

        /// <summary>
        /// The table is sized to the container's bounds. Its initial touchable-area size is stored
        /// so SetDefaultTouchableArea can restore it later.
        /// </summary>
        public void CreateAndAddScroll(ContainerNode widgetsContainer, WidgetsInfoModel widgetsInfoModel, Func<ShowMeModel, Task> showMeTask)
        {
            _showMeTask = showMeTask;
            _widgetsInfoModel = widgetsInfoModel;
            _scroll = _tableNodeFactory.Create(_dataViewBindingEx, widgetsContainer.BoundingRect.Size());
            _scroll.DefaultColumnResizeMode = ResizeMode.None;
            _scroll.Scroll += OnScroll;
            _scroll.Initialize();
            widgetsContainer.AddChild(_scroll);
            _defaultScrollTouchableAreaSize = _scroll.TouchableArea.Size();
        }

        private void OnScroll(Vector2D obj)
        {
            DefineVisibleIndexes();
        }

        private void DefineVisibleIndexes()
        {
            // Rows are matched to models by list index, which works because the table's data is
            // this same sorted list. For example, with rows 0 and 1 visible out of three models,
            // the first two become active and the third inactive.
            var visibleIndexes = _scroll.VisibleIndexes().Select(ind => ind.Index.Row).ToArray();
            foreach (var item in _widgetModelsList)
            {
                item.SetActivity(visibleIndexes.Contains(_widgetModelsList.IndexOf(item)));
            }
        }

        /// <summary>
        /// This keeps at most one model per type, and only types that have an entry in
        /// WidgetsPriorities.
        /// </summary>
        private bool AddWidgetToList(WidgetModelBase model)
        {
            if (!_widgetsInfoModel.WidgetsPriorities.ContainsKey(model.Type)) return false;
            if (_widgetModelsList.Any(m => m.Type == model.Type))
            {
                Log.Error($"Unable to register the same widget model twice. Model type = {model.Type}");
                return false;
            }

            _widgetModelsList.Add(model);
            return true;
        }

        private void UpdateScroll()
        {
            // The priority lookup cannot miss, because AddWidgetToList admits only types with a
            // priority. OrderBy is stable, so equal priorities keep registration order. For
            // example, priorities A=2 and B=1 give the order B, A.
            _widgetModelsList = _widgetModelsList.OrderBy(wm => _widgetsInfoModel.WidgetsPriorities[wm.Type])
                .ToList();
            _widgetsWrappedListModel.Update(_widgetModelsList);
            _scroll.DataModel = _widgetsWrappedListModel;
        }

        public void Dispose()
        {
            // The scroll handler is detached only if CreateAndAddScroll ran and created the table.
            if (_scroll != null)
            {
                _scroll.Scroll -= OnScroll;
            }

            _dataViewBindingEx.Dispose();
            _widgetModelsList.Clear();
        }

        /// <summary>
        /// The stored width is cast to int. Both width setters do nothing until the table exists.
        /// </summary>
        public void SetDefaultTouchableArea()
        {
            TrySetScrollTouchableAreaWidth((int)_defaultScrollTouchableAreaSize.Width);
        }

        public void ChangeWidgetTouchableAreaWidth(int width)
        {
            TrySetScrollTouchableAreaWidth(width);
        }

        private void TrySetScrollTouchableAreaWidth(int width)
        {
            if (_scroll != null)
            {
                _scroll.TouchableArea.Width = width;
            }
        }
    }
}
