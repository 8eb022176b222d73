/*
 * Stores scale factors for each screen aspect type and answers lookups for the current screen
 * ratio. The constructor seeds only the 4:3 aspect with defaults. Other aspects get settings only
 * through SetSettingsByAspectType, which stores a fresh empty dictionary and returns a
 * ScreenScaleSettingsUpdater that fills that same dictionary through chained With calls. Because
 * the updater writes into the stored dictionary, values added after the call are seen by later
 * lookups.
 */
using System.Collections.Generic;
using Linq.Extras;
using SF.Common.Screen;

namespace BRITEVEX.Machines.Slots.Components.ScaleSettings
{
    public class ScreenScaleSettingsComponent : SlotComponentBase
    {
        #region Fields

        private readonly ScreenSettings _screenSettings;
        /// <summary>
        /// The outer key is the aspect type; the inner map holds each scale kind with its factor.
        /// </summary>
        private readonly Dictionary<AspectType, Dictionary<ScaleType, float>> _settings =
            new Dictionary<AspectType, Dictionary<ScaleType, float>>();

        #endregion

        #region Constructors

        public ScreenScaleSettingsComponent(ScreenSettings screenSettings)
        {
            _screenSettings = screenSettings;

            // The 4:3 defaults have no LeftPadding or TopPadding, so lookups for those return the
            // caller's default.
            var defaultSettings = new Dictionary<ScaleType, float>
                {
                    { ScaleType.DefaultLandscape, 0.9f },
                    { ScaleType.DefaultPortrait, 0.815f },
                    { ScaleType.Bonus, 0.8333333f },
                    { ScaleType.Wide, 0.86f },
                    { ScaleType.FourReels, 0.9f },
                    { ScaleType.EightReels, 0.95f },
                    { ScaleType.TenReels, 0.955f },
                };

            _settings.Add(AspectType._4_3, defaultSettings);
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the current aspect has at least one entry. An aspect set through
        /// SetSettingsByAspectType with no With calls counts as having no settings.
        /// </summary>
        public bool SettingsExist => !GetSettings(_screenSettings.ScreenRatio.Type).IsNullOrEmpty();

        #endregion

        #region Methods

        /// <summary>
        /// The screen ratio is read on every call, so a ratio change takes effect at once. For
        /// example, on a 4:3 screen Wide returns 0.86; on an aspect with no entries it returns
        /// defaultValue, which is 1 unless given.
        /// </summary>
        public float GetScaleOrDefault(ScaleType scaleType, float defaultValue = 1)
        {
            var settings = GetSettings(_screenSettings.ScreenRatio.Type);
            if (!settings.ContainsKey(scaleType))
                return defaultValue;

            return settings[scaleType];
        }

        private Dictionary<ScaleType, float> GetSettings(AspectType aspectType)
        {
            Dictionary<ScaleType, float> settings;
            if (!_settings.TryGetValue(aspectType, out settings))
                return new Dictionary<ScaleType, float>();
            return settings;
        }

        /// <summary>
        /// Replaces all earlier settings for the aspect, including the 4:3 defaults, instead of
        /// merging with them.
        /// </summary>
        public ScreenScaleSettingsUpdater SetSettingsByAspectType(AspectType aspectType)
        {
            var settings = new Dictionary<ScaleType, float>();
            if (_settings.ContainsKey(aspectType))
                _settings[aspectType] = settings;
            else
                _settings.Add(aspectType, settings);

            return new ScreenScaleSettingsUpdater(settings);
        }

        #endregion
    }

    public class ScreenScaleSettingsUpdater
    {
        #region Fields

        /// <summary>
        /// This is the same dictionary the component holds for the aspect, so every With call
        /// changes the live settings.
        /// </summary>
        private readonly Dictionary<ScaleType, float> _settings;

        #endregion

        #region Constructors

        public ScreenScaleSettingsUpdater(Dictionary<ScaleType, float> settings)
        {
            _settings = settings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each With call uses Dictionary.Add, so calling the same With twice on one updater throws
        /// ArgumentException; calling SetSettingsByAspectType again starts over with an empty
        /// dictionary.
        /// </summary>
        public ScreenScaleSettingsUpdater WithDefaultLandscape(float value)
        {
            _settings.Add(ScaleType.DefaultLandscape, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithDefaultPortrait(float value)
        {
            _settings.Add(ScaleType.DefaultPortrait, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithBonus(float value)
        {
            _settings.Add(ScaleType.Bonus, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithWide(float value)
        {
            _settings.Add(ScaleType.Wide, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithFourReels(float value)
        {
            _settings.Add(ScaleType.FourReels, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithEightReels(float value)
        {
            _settings.Add(ScaleType.EightReels, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithTenReels(float value)
        {
            _settings.Add(ScaleType.TenReels, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithLeftPadding(float value)
        {
            _settings.Add(ScaleType.LeftPadding, value);
            return this;
        }

        public ScreenScaleSettingsUpdater WithTopPadding(float value)
        {
            _settings.Add(ScaleType.TopPadding, value);
            return this;
        }

        #endregion
    }
}
