/*
 * Hidden object analytics that logs a story's hint items, a popup appearance and widget hint
 * clicks.
 */
using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Analytics {
    public interface IHiddenObjectAnalytics {
        void LogHintItems(string storyId, List<string> availableItems);

        void LogTakeItEasyPopupAppearanceEvent(string storyId);

        void LogWidgetHintButtonClicked();
    }
}
