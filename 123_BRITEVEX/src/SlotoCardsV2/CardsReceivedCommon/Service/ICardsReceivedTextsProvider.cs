/*
 * Loads its assets and returns ace text by trigger, or regular text by trigger and card count.
 */
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service
{
	public interface ICardsReceivedTextsProvider
	{
		Task<bool> LoadAssets();
		CardsReceivedTextsModel GetAceText(string trigger);
		CardsReceivedTextsModel GetRegularText(string trigger, int cardCount);
	}
}
