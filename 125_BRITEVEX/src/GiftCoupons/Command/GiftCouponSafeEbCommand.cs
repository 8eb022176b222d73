/*
 * Base class for the gift coupon commands: the sealed ProcessCommand runs the subclass's
 * ProcessCommandInternal, and catches and logs every exception, so no failure propagates out of
 * ProcessCommand.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using XLog;

namespace BRITEVEX.GiftCoupons.Command
{
    public abstract class GiftCouponSafeEbCommand<T> : EventBusCommand<T>
    {
        /// <summary>
        /// nameof on a generic type drops the type argument, so every closed type logs under the
        /// same name.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GiftCouponSafeEbCommand<T>));

        protected abstract Task ProcessCommandInternal(T param);

        protected GiftCouponSafeEbCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
        }

        protected sealed override async Task ProcessCommand(T param)
        {
            try
            {
                await ProcessCommandInternal(param);
            }
            catch (Exception e)
            {
                Log.Error("Exception occured", e);
            }
        }
    }
}
