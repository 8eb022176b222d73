/*
 * Analytics for the cards received popup: opened and result events tied to a message id, an ace
 * button click, and logs for set and album completions made offline.
 */
using BRITEVEX.SlotoCardsV2.CardsReceived.View;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Analytics
{
	public interface ICardsReceivedAnalytics
	{
		void ProcessOpened(string messageId);
		void ProcessResult(CardsReceivedPopupViewResult result, string messageId);
		void AceItClicked();
		void LogSetCompletedOffline(int setId);
		void LogAlbumCompletedOffline(int albumId);
	}
}
