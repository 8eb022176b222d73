/*
 * Computes one rounded discount percentage from the store model's button parameters, then shows it
 * in store popups and publishes it on the event bus. WithData stores the allowed discount steps
 * and the model, subscribes to the model's updates when it is an AbstractStoreModel, and publishes
 * once straight away; each later update publishes again. SetStorePopup hooks the popup's Opened
 * event, and OnContinue for continuable popups, so each showing recalculates the value, writes the
 * percentage text and switches the plash state machine. WithData has to run before any
 * calculation; until then the model is null, so the exception is caught, logged and the discount
 * is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Events.Data;
using EventBus.Serializable;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.InGameStore.Api.EventBus.Discount;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.View;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;
using XLog;

namespace BRITEVEX.InGameStore.Controller
{
    public class DiscountDisplayController : ControllerBase
    {
        private static readonly Logger Logger =
            LogManager.Default.GetLogger(nameof(DiscountDisplayController));

        private IStoreModel _storeModel;
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// A single range covering every int value, so any discount is formatted with the "{0}%"
        /// pattern.
        /// </summary>
        private readonly RangeFormatterInfo[] _discountFormatContainer =
        {
            new RangeFormatterInfo(new FormatRangeInfo(int.MinValue, int.MaxValue),
                new SimpleDigitCashRangeFormatter("{0}%"))
        };

        /// <summary>
        /// Default snap targets for GetNearestDiscount; WithData replaces the whole array.
        /// </summary>
        private double[] _possibleDiscounts =
        {
            10, 20, 30, 40, 50, 60, 70, 80, 90, 100
        };

        public DiscountDisplayController(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Unsubscribes only under the same AbstractStoreModel cast that WithData used to
        /// subscribe.
        /// </summary>
        protected override void OnDispose()
        {
            var storeModel = _storeModel as AbstractStoreModel;
            if (storeModel != null)
            {
                storeModel.OnUpdate -= NotifyDiscount;
            }
        }

        public void SetStorePopup(StorePopupBase storePopupBase)
        {
            // One delegate instance is kept so the same reference can be removed on Closed; a
            // second lambda would not match and would stay attached.
            Action showDiscount = () => { ShowDiscount(storePopupBase); };
            storePopupBase.Opened += showDiscount;
            storePopupBase.Closed += _ =>
            {
                storePopupBase.Opened -= showDiscount;
                var continuableStorePopup = storePopupBase as IContinuableStorePopup;
                if (continuableStorePopup != null)
                {
                    continuableStorePopup.OnContinue -= showDiscount;
                }
            };

            // Continuing a continuable popup redraws the discount as opening does, because the
            // same delegate is attached.
            var iContinuableStorePopup = storePopupBase as IContinuableStorePopup;
            if (iContinuableStorePopup != null)
            {
                iContinuableStorePopup.OnContinue += showDiscount;
            }
        }

        private void ShowDiscount(StorePopupBase storePopupBase)
        {
            // Either node may be missing from the scene; each is updated only when found.
            var bitmapTextNode = storePopupBase.Scene.FindById<BitmapTextNode>("box_price_discount");
            var containerNode = storePopupBase.Scene.FindById<ContainerNode>("plash_discount");
            var discount = CalculateDiscount();
            var textForDiscountPlash =
                new RangeFormatContainer(_discountFormatContainer).Format(discount);

            if (bitmapTextNode != null)
            {
                TextHelpers.ChangeText(bitmapTextNode, textForDiscountPlash);
            }

            if (containerNode != null)
            {
                // A discount of 0 or less selects the "default" state, and any positive discount
                // selects "discount".
                var animationName = discount <= 0 ? "default" : "discount";
                containerNode.PostStateMachineEventAsync(animationName);
            }
        }

        /// <summary>
        /// Averages GetDiscount over all button parameters and snaps the result to the nearest
        /// allowed step. For example, 15, 25 and 40 average 26.67, which snaps to 30. If there are
        /// no buttons, Average throws on the empty list and the method returns 0. A null model or a
        /// failing GetDiscount also returns 0.
        /// </summary>
        private double CalculateDiscount()
        {
            try
            {
                var discounts = new List<double>();
                foreach (var buttonsParam in _storeModel.ButtonsParams)
                {
                    discounts.Add(buttonsParam.GetDiscount());
                }

                var averageDiscount = discounts.Average();
                return GetNearestDiscount(averageDiscount);
            }
            catch (Exception e)
            {
                Logger.Error(LogCategory.Feature, "Can not calculate discount:", e);
            }

            return 0;
        }

        /// <summary>
        /// The search starts from 0, so 0 is always an implicit candidate, and the strict
        /// comparison keeps the earlier value on ties. With the default steps, an average of 4
        /// stays 0 (6 is not below 4). An average of 5 also stays 0, because 10 only ties. An
        /// average of 25 gives 20, because 30 only ties with it.
        /// </summary>
        private double GetNearestDiscount(double averageDiscount)
        {
            double discount = 0;
            foreach (var possibleDiscount in _possibleDiscounts)
            {
                if (Math.Abs(possibleDiscount - averageDiscount) <
                    Math.Abs(discount - averageDiscount))
                {
                    discount = possibleDiscount;
                }
            }

            return discount;
        }

        /// <summary>
        /// Publishes immediately, so listeners get a value without waiting for the first model
        /// update.
        /// </summary>
        public void WithData(double[] possibleDiscounts, IStoreModel storeModel)
        {
            _possibleDiscounts = possibleDiscounts;
            _storeModel = storeModel;
            var storeModel2 = _storeModel as AbstractStoreModel;
            if (storeModel2 != null)
            {
                storeModel2.OnUpdate += NotifyDiscount;
            }

            NotifyDiscount();
        }

        private void NotifyDiscount()
        {
            var discount = CalculateDiscount();

            var dto = new DiscountInfoDto {Discount = discount};
            // Listeners receive the snapped value as a DiscountInfoDto on the in-game store topic.
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.InGameStoreTopic",
                "BRITEVEX.CalculatedDiscount", dto);
        }
    }
}
