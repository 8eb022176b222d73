/*
 * Immutable bundle of the bottom panel's scene elements, handed around as one object. It holds a
 * prize text container and a progress bar, and for each of three wheels a win animation, a default
 * animation, a milestone stars text and a button. The constructor copies each argument into the
 * readonly field at the same position, so callers must pass them in wheel order 0, 1, 2. Nothing
 * is validated, so null arguments are stored as given.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public class BottomPanelElementsHolder
    {
        public readonly ContainerNode PrizeTxtHolder;

        /// <summary>
        /// Each wheel's win and default animations are plain callbacks; invoking one runs whatever
        /// delegate the creator supplied, and a null one throws when invoked.
        /// </summary>
        public readonly Action Wheel0WinAnim;
        public readonly Action Wheel0DefaultAnim;

        public readonly Action Wheel1WinAnim;
        public readonly Action Wheel1DefaultAnim;

        public readonly Action Wheel2WinAnim;
        public readonly Action Wheel2DefaultAnim;
        public readonly ProgressBarNode ProgressBar;
        public readonly BitmapTextNode MilestoneStarsAmount0;
        public readonly BitmapTextNode MilestoneStarsAmount1;
        public readonly BitmapTextNode MilestoneStarsAmount2;
        public readonly ButtonNode WheelButton0;
        public readonly ButtonNode WheelButton1;
        public readonly ButtonNode WheelButton2;

        public BottomPanelElementsHolder(
            ContainerNode prizeTxtHolder, 
            Action wheel0WinAnim, 
            Action wheel0DefaultAnim, 
            Action wheel1WinAnim, 
            Action wheel1DefaultAnim, 
            Action wheel2WinAnim, 
            Action wheel2DefaultAnim, 
            ProgressBarNode progressBar, 
            BitmapTextNode milestoneSarsAmount0, 
            BitmapTextNode milestoneSarsAmount1, 
            BitmapTextNode milestoneSarsAmount2, 
            ButtonNode wheelButton0, 
            ButtonNode wheelButton1, 
            ButtonNode wheelButton2)
        {
            PrizeTxtHolder = prizeTxtHolder;
            Wheel0WinAnim = wheel0WinAnim;
            Wheel0DefaultAnim = wheel0DefaultAnim;
            Wheel1WinAnim = wheel1WinAnim;
            Wheel1DefaultAnim = wheel1DefaultAnim;
            Wheel2WinAnim = wheel2WinAnim;
            Wheel2DefaultAnim = wheel2DefaultAnim;
            ProgressBar = progressBar;
            MilestoneStarsAmount0 = milestoneSarsAmount0;
            MilestoneStarsAmount1 = milestoneSarsAmount1;
            MilestoneStarsAmount2 = milestoneSarsAmount2;
            WheelButton0 = wheelButton0;
            WheelButton1 = wheelButton1;
            WheelButton2 = wheelButton2;
        }
    }
}
