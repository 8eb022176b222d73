/*
 * View model for the greeting item that holds the login mode, user name and clan flag, and
 * announces changes through UserInfoChanged.
 */
using System;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.View
{
    public class HelloViewModel : PlayerProfileFeatureShortModelBase
    {
        public LoginMode LoginMode { get; }

        public string UserName;

        public bool IsUserInClan;

        /// <summary>
        /// Starts with an empty handler, so Invoke has a target even before any view subscribes.
        /// </summary>
        public event Action<string, bool> UserInfoChanged = (a, b) => { };

        public HelloViewModel(LoginMode loginMode, bool isUserInClan, string userName)
        {
            IsUserInClan = isUserInClan;

            LoginMode = loginMode;

            UserName = userName;
        }

        public void SetUserInfo(string userName, bool isUserInClan)
        {
            UserName = userName; 
            UserInfoChanged.Invoke(UserName, isUserInClan);
        }
    }
}
