/*
 * Two plain enums: one names three scene types and the other two chips control kinds.
 */
using Monosyne.Common;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs
{
    public enum SceneType
    {
        FeatureTopMost,
        ObservableView,
        ReelScene
    }

    public enum ChipsControlType
    {
        BitmapText,
        ProgressBar
    }
}
