/*
 * A task-result node that takes the profile an earlier node stored under "SegmentationProfile",
 * saves it through SaveGameFeaturesCommand and marks completion under "SaveGameFeatures".
 */
using System.Threading.Tasks;
using SF.Common.Utils.TaskResultNode;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Commands;

namespace BRITEVEX.Segmentation.Extenders
{
    public class SaveGameFeaturesExtender : TaskResultNodeBase
    {
        private readonly ICommandFactory _commandFactory;

        public SaveGameFeaturesExtender(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public override Task Execute()
        {
            // The as cast yields null when the result is missing or of another type, and that null
            // is passed on to the command.
            var segmentationProfile = GetResult("SegmentationProfile") as SegmentationProfile;
            _commandFactory.Get<SaveGameFeaturesCommand>().Execute(segmentationProfile);
            SetResult("SaveGameFeatures", new object());
            return Task.CompletedTask;
        }
    }
}
