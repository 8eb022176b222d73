/*
 * Expands a level map DTO into one model per step. A step with a milestone uses the milestone
 * model. Every other step gets a simple model whose status comes from comparing the step with
 * progress. The result also carries progress, step count, previous shown level and the restored
 * flag from the DTO.
 */
using System.Linq;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Validator;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapModelBuilder : ILevelMapModelBuilder
    {
        private readonly ILevelMapMilestoneModelBuilder _milestoneModelBuilder;

        public LevelMapModelBuilder(ILevelMapMilestoneModelBuilder milestoneModelBuilder)
        {
            _milestoneModelBuilder = milestoneModelBuilder;
        }

        public LevelMapModel Build(LevelMapDto mapDto)
        {
            LevelMapDtoValidator.Validate(mapDto);

            // ToDictionary throws if two milestones share a level. A milestone whose level is
            // outside 1 to stepsCount is never placed in the array.
            var levelMapMilestoneModels =
                mapDto.milestones.Select(_milestoneModelBuilder.Build).ToDictionary(m => m.Level, m => m);

            // stepsCount fixes the array size and step n goes to index n-1; a negative count
            // throws here.
            var levelMapLevelModels = new LevelMapLevelModelBase[mapDto.stepsCount];

            for (var step = 1; step <= levelMapLevelModels.Length; step++)
            {
                if (levelMapMilestoneModels.TryGetValue(step, out var milestoneModel))
                {
                    levelMapLevelModels[step - 1] = milestoneModel;
                }
                else
                {
                    var stepStatus = DefineStatus(step, mapDto.progress);

                    levelMapLevelModels[step - 1] = new LevelMapLevelSimpleModel(step, stepStatus);
                }
            }

            return new LevelMapModel(mapDto.progress, mapDto.stepsCount, mapDto.prevShownLevel, mapDto.restored, levelMapLevelModels);
        }
        
        /// <summary>
        /// A step at or below progress is "collected" and a later step is "locked". With progress
        /// 3, step 3 is collected and step 4 is locked.
        /// </summary>
        private static string DefineStatus(int level, int progressLevel)
        {
            if (level > progressLevel)
            {
                return "locked";
            }

            return "collected";
        }


    }
}
