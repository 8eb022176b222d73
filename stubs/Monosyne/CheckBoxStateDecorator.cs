// Stand-in for the engine's check box binding (Monosyne.CheckBoxStateDecorator): keeps a check box and a setting alike;
// the box shows the setting and a tap on it writes the box's state back.
using System;
using BRITEVEX.Contracts.Settings;
using SF.Common.UI.ModelView;

namespace Monosyne
{
    public class CheckBoxStateDecorator : IDisposable
    {
        private readonly Func<bool> _read;
        private readonly Action<bool> _write;
        private readonly CheckBoxNode _checkBox;

        public CheckBoxStateDecorator(AppSetting<bool> setting, CheckBoxNode checkBox)
            : this(setting == null ? null : () => setting.Value, setting == null ? null : value => setting.Value = value, checkBox)
        {
        }

        /// <summary>The same binding over a framework setting (the machines' share check boxes).</summary>
        public CheckBoxStateDecorator(SF.Common.Settings.SettingProperty<bool> setting, CheckBoxNode checkBox)
            : this(setting == null ? null : () => setting.Value, setting == null ? null : value => setting.Value = value, checkBox)
        {
        }

        private CheckBoxStateDecorator(Func<bool> read, Action<bool> write, CheckBoxNode checkBox)
        {
            _read = read;
            _write = write;
            _checkBox = checkBox;
            UpdateCheckBoxState();
            if (_checkBox != null)
                _checkBox.Clicked += OnClicked;
        }

        /// <summary>Shows the setting's value on the box.</summary>
        public void UpdateCheckBoxState()
        {
            if (_checkBox != null && _read != null)
                _checkBox.Checked = _read();
        }

        public void Dispose()
        {
            if (_checkBox != null)
                _checkBox.Clicked -= OnClicked;
        }

        private void OnClicked()
        {
            if (_write != null)
                _write(_checkBox.Checked);
        }
    }
}
