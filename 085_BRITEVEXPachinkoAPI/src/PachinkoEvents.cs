/*
 * Defines string constants for a pachinko topic and its event names; each constant's value is
 * exactly the same text as its own name.
 */
using V3 = Monosyne.Scene.V3;
using WNode = Monosyne.Scene.V3.Widgets.WidgetNode;
using Events = Monosyne.Events;
using V3Widgets = Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Pachinko.API
{
    public class PachinkoEvents
    {
        public const string PachinkoTopic = "PachinkoTopic";
        public const string PachinkoGetMaxWin = "PachinkoGetMaxWin";
        public const string DeluxePurchaseRecovered = "DeluxePurchaseRecovered";
        public const string PachinkoShowHeatTutorial = "PachinkoShowHeatTutorial";
        public const string PlayPachinko = "PlayPachinko";
    }
}
