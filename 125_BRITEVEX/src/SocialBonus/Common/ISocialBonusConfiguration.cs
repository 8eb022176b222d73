/*
 * Disposable social bonus configuration: user-panel flag, holder id, assets tag, and a mini-game
 * container whose both type arguments are social bonus data.
 */
using System;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.SocialBonus.Controller;

namespace BRITEVEX.SocialBonus.Common
{
    public interface ISocialBonusConfiguration : IDisposable
    {
        bool ShowUserPanel
        {
            get;
        }
        string HolderId
        {
            get;
        }
        string AssetsTag
        {
            get;
        }
        IMiniGameContainer<ISocialBonusData, ISocialBonusData> GetSocialBonusMiniGameContainer();
    }
}
