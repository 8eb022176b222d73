/*
 * Keeps the module's long-lived arena parts alive. On initialize it builds the top panel
 * indication once, with no view context, and listens for view context changes. Each change
 * rebuilds notification monitoring against the new view context. OnDispose undoes all three in
 * turn: the indication, the subscription and the current monitoring. OnStart and OnStop do
 * nothing, so these parts exist from initialize until dispose.
 */
using System;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Bootstrap;
using BRITEVEX.LevelRushRally.TopPanelIndication.Bootstrap;

namespace BRITEVEX.LevelRushRally.Bootstrap
{
    public class LevelRushRallyFeatureController : ControllerBase
    {
        private readonly IObservableViewContext _observableViewContext;
        private readonly INotificationMonitoringBuilder _monitoringBuilder;
        private readonly ILevelRushTopPanelIndicationBuilder _indicationBuilder;
        /// <summary>
        /// Both roots are null until built; _monitoringRoot also returns to null after each
        /// removal, which RemoveMonitoring checks.
        /// </summary>
        private IDisposable _monitoringRoot;
        private IDisposable _indicationRoot;
        
        public LevelRushRallyFeatureController(
            IObservableViewContext observableViewContext, 
            INotificationMonitoringBuilder monitoringBuilder, 
            ILevelRushTopPanelIndicationBuilder indicationBuilder)
        {
            _observableViewContext = observableViewContext;
            _monitoringBuilder = monitoringBuilder;
            _indicationBuilder = indicationBuilder;
        }
        
        protected override void OnInitialize()
        {
            // The indication is built before any view context is known, so it gets null.
            var context = new LevelRushRallyArenaContext(null, LevelRushRallyArenaTargetScreen.Default);
            _indicationRoot = _indicationBuilder.BuildFeature(context);
            
            _observableViewContext.ViewContextChanged += OnViewContextReady;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // DisposeIfNotNull covers disposal before OnInitialize has set the root.
            _indicationRoot.DisposeIfNotNull();
            
            _observableViewContext.ViewContextChanged -= OnViewContextReady;
            
            RemoveMonitoring();
        }
        
        /// <summary>
        /// Each change replaces the monitoring root: the previous one is disposed first, so a push is
        /// heard by one monitoring only.
        /// </summary>
        private void OnViewContextReady()
        {
            RemoveMonitoring();
            AddMonitoring(_observableViewContext.ViewContext);
        }

        private void AddMonitoring(SF.Common.UI.IViewContext viewContext)
        {
            var context = new LevelRushRallyArenaContext(viewContext, LevelRushRallyArenaTargetScreen.Default);

            _monitoringRoot = _monitoringBuilder.BuildFeature(context);
        }
        
        private void RemoveMonitoring()
        {
            // The null check lets removal run when no monitoring exists yet, as on the first
            // context change, or twice in a row.
            if (_monitoringRoot != null)
            {
                _monitoringRoot.Dispose();
                _monitoringRoot = null;
            }
        }
    }
}
