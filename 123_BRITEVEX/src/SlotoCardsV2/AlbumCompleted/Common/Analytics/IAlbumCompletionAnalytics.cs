/*
 * Reports, as one count, how many album completions were restored.
 */
namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Analytics
{
	public interface IAlbumCompletionAnalytics
	{
		void SetCompletionRestored(int count);
	}
}
