namespace BRITEVEX.PlayerProfile.UiCommon.Views
{
    /// <summary>
    /// Receives a new user name together with whether the user is in a clan.
    /// </summary>
    public interface IProfileUserNameChangedView
    {
        void UpdateDataModel(string userName, bool isUserInClan);
    }
}
