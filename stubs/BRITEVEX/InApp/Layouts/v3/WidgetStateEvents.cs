// Stand-in for the maker's widget state events (BRITEVEX.InApp.Layouts.v3): tells when a check box is turned over
// by the player, with its new state, until disposed.
using System;
using SF.Common.UI.ModelView;

namespace BRITEVEX.InApp.Layouts.v3
{
    public class WidgetStateEvents : IDisposable
    {
        private readonly CheckBoxNode _checkBox;

        public WidgetStateEvents(CheckBoxNode checkBox)
        {
            _checkBox = checkBox;
            _checkBox.Clicked += OnClicked;
        }

        public event Action<bool> OnCheckedChanged = delegate { };

        private void OnClicked() => OnCheckedChanged(_checkBox.Checked);

        public void Dispose() => _checkBox.Clicked -= OnClicked;
    }
}
