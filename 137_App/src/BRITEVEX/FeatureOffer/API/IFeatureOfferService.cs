using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureOffer.API
{
    /// <summary>
    /// Feature offers (a sale shown when something runs out): a trigger is relayed to the offer's subscribers.
    /// </summary>
    public interface IFeatureOfferService
    {
        event Func<FeatureOfferData, Task> TriggerFired;

        Task Trigger(FeatureOfferData data, CancellationToken stopToken = default);
    }
}
