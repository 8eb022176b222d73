/*
 * Root interactor for accumulation: lists accumulated trigger types for a position, derives a
 * message trigger type from a base type and a trigger type, fetches composite messages for that
 * type, resets its trigger and logs trigger info.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Interactor
{
	interface ICardsReceivedAccumulationRootInteractor
	{
		Task<CompositeCardsReceivedEventArgs[]> GetCardsMessages(string messageTriggerType);

		string[] GetAccumulatedMessegeTriggerTypes(CardsReceivedAccumulationPosition position);
		string GetMessageTriggerType(string basedTriggerType, string triggerType);
		void ResetTrigger(string messageTriggerType);

		Task<Unit> LogAccumulationTriggerInfo(CompositeCardsReceivedEventArgs[] messages, string triggerType, string messageTriggerType);
	}
}
