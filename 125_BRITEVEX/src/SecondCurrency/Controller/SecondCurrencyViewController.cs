/*
 * Refreshes currency figures shown in other views on request. OnStart subscribes to the
 * UpdateCurrencyViewById event. For SLOTO_BUCKS, each event gathers the feature flag, the target
 * property and component names and the current balance. It passes them to
 * UpdateCurrencyViewByIdCommand, which writes them into the views through reflection. OnDispose
 * drops the subscription.
 */
using System;
using System.Collections.Generic;

using EventBus;
using EventBus.Extensions;

using Monosyne.Ext;

using SF.Common.Controllers.Infra;

using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Command;

namespace BRITEVEX.SecondCurrency.Controller
{
    public class SecondCurrencyViewController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly Segmentation.API.IFeatureProvider _featureProvider;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly ICommandFactory _commandFactory;
        
        /// <summary>
        /// Holds the subscription made in OnStart; disposed in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SecondCurrencyViewController(IEventBusService eventBusService, Segmentation.API.IFeatureProvider featureProvider, 
            ISecondCurrencyBalanceService balanceService, ICommandFactory commandFactory)
        {
            _eventBusService = eventBusService;
            _featureProvider = featureProvider;
            _balanceService = balanceService;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusService.Subscribe<CurrencyId>(GameEventSource.SecondCurrency, SecondCurrencyEvents.UpdateCurrencyViewById, UpdateCurrencyViewById));
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }

        private void UpdateCurrencyViewById(CurrencyId currencyId)
        {
            // These defaults remain for any currency other than SLOTO_BUCKS.
            var isFeatureEnabled = false;
            var fieldName = string.Empty;
            var componentName = string.Empty;
            double value = 0;
            switch (currencyId)
            {
                case CurrencyId.SLOTO_BUCKS:
                {
                    isFeatureEnabled = _featureProvider.IsFeatureIdEnabled(Segmentation.API.GameFeatureString.SlotoBucks);
                    fieldName = "slotoBucksBalance";
                    componentName = "txt_slotoBucks";
                    value = _balanceService.GetCurrencyBalance(CurrencyId.SLOTO_BUCKS);
                    break;
                }
            }
            
            // Runs for every id. For SLOTO_BUCKS, views get txt_slotoBucks toggled by the feature
            // flag and slotoBucksBalance set to the balance. For other ids, ToggleComponent gets
            // an empty name and false, and no property matches the empty field name.
            _commandFactory.Get<UpdateCurrencyViewByIdCommand>().Execute(this, isFeatureEnabled, fieldName, componentName, value);
        }
    }
}
