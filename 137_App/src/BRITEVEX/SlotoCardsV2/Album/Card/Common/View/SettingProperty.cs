using System;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    /// <summary>
    /// A view's handle on a player setting (the share check box's state): reads and writes the setting itself.
    /// </summary>
    public class SettingProperty<T>
    {
        private readonly AppSetting<T> _setting;

        public SettingProperty(AppSetting<T> setting)
        {
            _setting = setting;
        }

        public T Value
        {
            get => _setting.Value;
            set => _setting.Value = value;
        }

        public event Action<T> ValueChanged
        {
            add => _setting.ValueChanged += value;
            remove => _setting.ValueChanged -= value;
        }

        public static implicit operator SettingProperty<T>(AppSetting<T> setting) => setting == null ? null : new SettingProperty<T>(setting);

        public static implicit operator AppSetting<T>(SettingProperty<T> property) => property?._setting;

        /// <summary>The setting's value, where the code reads the property as one (a popup's share check box state).</summary>
        public static implicit operator T(SettingProperty<T> property) => property.Value;
    }
}
