// Written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotFeature, the jackpot feature as the server sets it: on or
// off (Disabled is raised when it goes off), and per kind of jackpot whether its panels and its eligibility screen are shown.
using System;
using System.Collections.Generic;

namespace BRITEVEX.Jackpot.API.Model
{
    public class JackpotFeature
    {
        private readonly HashSet<JackpotKind> _shownKinds = new HashSet<JackpotKind>();
        private readonly HashSet<JackpotKind> _eligibilityScreenKinds = new HashSet<JackpotKind>();

        public bool IsEnabled { get; private set; }

        public event Action Disabled;

        /// <summary>The feature is on, its panels shown for the kinds given and its eligibility screen for the others given.</summary>
        public void Enable(IEnumerable<JackpotKind> shownKinds, IEnumerable<JackpotKind> eligibilityScreenKinds)
        {
            _shownKinds.Clear();
            _shownKinds.UnionWith(shownKinds);
            _eligibilityScreenKinds.Clear();
            _eligibilityScreenKinds.UnionWith(eligibilityScreenKinds);
            IsEnabled = true;
        }

        public void Disable()
        {
            if (!IsEnabled)
                return;
            IsEnabled = false;
            Disabled?.Invoke();
        }

        public bool ShowUi(JackpotKind kind) => IsEnabled && _shownKinds.Contains(kind);

        public bool ShowEligibilityScreen(JackpotKind kind) => ShowUi(kind) && _eligibilityScreenKinds.Contains(kind);
    }
}
