// Stand-in for the maker's player game settings (BRITEVEX.Contracts.Settings.IGamerSettings): kept in memory like
// AppSettings (each launch of the Android host is a fresh install); sounds are on and the rest unset until set.
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Settings
{
    public class GamerSettings : IGamerSettings
    {
        public AppSetting<bool> SoundsEnabled { get; } = new AppSetting<bool>(true);
        public AppSetting<bool> WelcomeBonusCollected { get; } = new AppSetting<bool>();
        public AppSetting<bool> HasSeenWelcomeScreen { get; } = new AppSetting<bool>();
        public ICollection<long> SeenUserPosters { get; } = new HashSet<long>();
        public AppSetting<bool> ShareCheckboxStateChecked { get; } = new AppSetting<bool>();
        public AppSetting<bool> FaceliftLevelUpTutorialShown { get; } = new AppSetting<bool>();
        public AppSetting<bool> ScreenLockDuringAutospin { get; } = new AppSetting<bool>();
        public AppSetting<bool> VibrationEnabled { get; } = new AppSetting<bool>();
    }

    public class GamerSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GamerSettings>().As<IGamerSettings>().SingleInstance();
            builder.RegisterType<ToggleSoundSettingsCommand>().As<IToggleSoundSettingsCommand>();
        }
    }
}
