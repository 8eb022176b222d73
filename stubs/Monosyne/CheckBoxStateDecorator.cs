// Stand-in for the engine's check box binding (Monosyne.CheckBoxStateDecorator): keeps a check box and a setting alike;
// the box shows the setting and a tap on it writes the box's state back.
using System;
using BRITEVEX.Contracts.Settings;
using SF.Common.UI.ModelView;

namespace Monosyne
{
    public class CheckBoxStateDecorator : IDisposable
    {
        private readonly AppSetting<bool> _setting;
        private readonly CheckBoxNode _checkBox;

        public CheckBoxStateDecorator(AppSetting<bool> setting, CheckBoxNode checkBox)
        {
            _setting = setting;
            _checkBox = checkBox;
            UpdateCheckBoxState();
            if (_checkBox != null)
                _checkBox.Clicked += OnClicked;
        }

        /// <summary>Shows the setting's value on the box.</summary>
        public void UpdateCheckBoxState()
        {
            if (_checkBox != null && _setting != null)
                _checkBox.Checked = _setting.Value;
        }

        public void Dispose()
        {
            if (_checkBox != null)
                _checkBox.Clicked -= OnClicked;
        }

        private void OnClicked()
        {
            if (_setting != null)
                _setting.Value = _checkBox.Checked;
        }
    }
}
