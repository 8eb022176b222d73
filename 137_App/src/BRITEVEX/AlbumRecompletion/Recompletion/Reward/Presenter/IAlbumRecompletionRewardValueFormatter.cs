namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter
{
    /// <summary>
    /// Writes a coins amount of the recompletion screens as shown to the player.
    /// </summary>
    public interface IAlbumRecompletionRewardValueFormatter
    {
        string Format(double coins);
    }
}
