/*
 * Carries a reset request's page type id, read from the key named after the field; a missing key
 * or a non-int value throws.
 */
using EventBus.Events.Data;
using SF.Common.Dal;
using System.Collections.Generic;

namespace BRITEVEX.Store.Contracts
{
    public class ResetPaymentPageArgsDto : IFastDeserializable
    {
        public int PageTypeId;

        public void Deserialize(IDictionary<string, object> data)
        {
            PageTypeId = (int)data[nameof(PageTypeId)];
        }
    }
}
