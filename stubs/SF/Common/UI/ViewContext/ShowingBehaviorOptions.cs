// Stand-in for the framework's showing behaviour options (SF.Common.UI.ViewContext.ShowingBehaviorOptions): how a view
// is shown, at once or under the popup already shown.
using System;

namespace SF.Common.UI.ViewContext
{
    [Flags]
    public enum ShowingBehaviorOptions
    {
        None = 0,
        Immediate = 1,
        UnderPopup = 2,
        ToBack = 4,
        KeepAnimationsEnabled = 8,
        /// <summary>The view shown before stays shown under it.</summary>
        KeepPrevious = 16,
        /// <summary>The views below are hidden and the back button does not close it.</summary>
        HideAndPreventNavigationBack = 32,
        /// <summary>The view fades in and out.</summary>
        Fade = 64,
        Scale = 128,
        ContainerShowing = 256,
        ContainerHiding = 512,
        CoveringScreen = 1024,
        BottomAligned = 2048,
        Show = 4096
    }
}
