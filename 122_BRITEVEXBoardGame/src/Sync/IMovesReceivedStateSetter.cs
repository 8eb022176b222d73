/*
 * Mutes and resumes the moves-received notifications.
 */
namespace BRITEVEX.BoardGame.Sync
{
	public interface IMovesReceivedStateSetter
	{
		void MuteNotification();
		void ResumeNotification();
	}
}
