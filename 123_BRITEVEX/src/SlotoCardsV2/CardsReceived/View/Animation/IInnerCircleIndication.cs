/*
 * Switches the inner circle indication on or off.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{

	public interface IInnerCircleIndication
	{
		void SetInnerCircleIndicationActive(bool active);
	}
}
