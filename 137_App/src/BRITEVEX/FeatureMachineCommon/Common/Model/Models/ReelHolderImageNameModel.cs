// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using Monosyne.Scene.V3;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    /// <summary>A reel's item slot and the icon it shows.</summary>
    public class ReelHolderImageNameModel
    {
        public ReelHolderImageNameModel(ContainerNode placeHolder)
        {
            PlaceHolder = placeHolder;
        }

        public ContainerNode PlaceHolder { get; }

        public string ImageName { get; set; }

        /// <summary>Whether the slot shows the wild icon (the machines' wild icon is named "Wild").</summary>
        public bool IsWild => string.Equals(ImageName, "Wild", System.StringComparison.OrdinalIgnoreCase);
    }
}
