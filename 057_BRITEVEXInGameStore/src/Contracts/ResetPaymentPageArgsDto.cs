/*
 * Outgoing argument holding one page type id, serialized as a single-entry dictionary keyed
 * "PageTypeId".
 */
namespace BRITEVEX.InGameStore.Contracts
{
	using EventBus.Events.Data;
	using System.Collections.Generic;

	public class ResetPaymentPageArgsDto : IFastSerializable
	{
		public int PageTypeId;

		public IDictionary<string, object> Serialize()
		{
			var res = new Dictionary<string, object>
			{
				{nameof(PageTypeId), PageTypeId}
			};
			return res;
		}
	}
}
