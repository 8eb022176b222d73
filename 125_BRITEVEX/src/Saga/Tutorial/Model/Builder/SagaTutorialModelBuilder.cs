/*
 * Builds a SagaTutorialModel either from one island's steps or from the world map of islands. For
 * an island, each step becomes an item at its configured position times the scale, with open and
 * visible flags taken from its status. For the world, each island becomes an item centred on its
 * map position, marked visible and open only when unlocked.
 */
using System.Linq;
using Monosyne;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Model.World;
using BRITEVEX.Saga.Tutorial.Step;

namespace BRITEVEX.Saga.Tutorial.Model.Builder
{
    public static class SagaTutorialModelBuilder
    {
        public static SagaTutorialModel FromIsland(SagaIslandModel model, float scaleCoefficient)
        {
            return new SagaTutorialModel(
                model.Steps.Select(island => FromIslandStep(island, scaleCoefficient)).ToArray(),
                model.TotalSagaPoints
            );
        }

        public static SagaTutorialModel FromWorld(SagaWorldInfoModel infoModel, SagaWorldConfigModel configModel, Size islandSize)
        {
            var items = new System.Collections.Generic.List<SagaTutorialItemModel>();
            foreach (var info in infoModel.Islands)
            {
                // Map islands look up their layout by id, and other entry types use
                // SagaWorldIslandConfigModel.Empty. A map island with no matching config is left
                // out of the model.
                var world = info.EntryType == SagaIslandEntryType.Map
                    ? configModel.Islands.FirstOrDefault(conf => conf.IslandId == info.IslandId)
                    : SagaWorldIslandConfigModel.Empty;

                if (world != null)
                {
                    items.Add(new SagaTutorialItemModel(
                        info.PointsInfo,
                        world.X + islandSize.Width  / 2f,
                        world.Y + islandSize.Height  / 2f,
                        info.Status == SagaIslandStatus.Unlocked, true,
                        SagaIslandStepType.Unknown, info.EntryType
                    ));
                }

            }

            return new SagaTutorialModel(items.ToArray(), infoModel.AmountPoints);
        }

        private static SagaTutorialItemModel FromIslandStep(SagaStepModel step, float scale)
        {
            return new SagaTutorialItemModel(
                step.StepData.Points,
                step.StepConfiguration.PositionX * scale, step.StepConfiguration.PositionY * scale,
                step.Status == SagaIslandStepStatus.Open,
                step.Status == SagaIslandStepStatus.Visible,
                step.Type,
                SagaIslandEntryType.Unknown
            );
        }
    }
}
