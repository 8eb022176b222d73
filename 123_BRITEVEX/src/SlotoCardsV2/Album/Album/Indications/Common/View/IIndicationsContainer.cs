/*
 * Adds a node with a priority and returns the item handle that RemoveItem later takes.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{

	public interface IIndicationsContainer
	{
        IIndicationItem AddItem(AbstractNode node, int priority);
        void RemoveItem(IIndicationItem indication);
	}
}
