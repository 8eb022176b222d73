/*
 * Assembles the random wild feature from a detector, per-engine data builders and action sources,
 * and a resource monitor. Engines are numbered 0 to enginesCount minus 1. Each index is both the
 * game field filter of its data builder and the field of its action source, and is the key in the
 * maps passed to the multi-engine wrappers. Zero engines gives empty maps.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild
{
    public class SlotoHeroesSilverLionRandomWildFeatureSet : FeatureSetBase
    {
        private readonly int _enginesCount;
        private readonly string _randomWildHolderPattern;
        private readonly string _randomWildSoundId;

        public SlotoHeroesSilverLionRandomWildFeatureSet(int enginesCount, string randomWildHolderPattern, string randomWildSoundId)
        {
            _enginesCount = enginesCount;
            _randomWildHolderPattern = randomWildHolderPattern;
            _randomWildSoundId = randomWildSoundId;
        }

        public override string Id => "Random Wild";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SlotoHeroesSilverLionRandomWildFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var dataBuilderMap = new Dictionary<int, FeatureDataBuilderBase>();
            for (var i = 0; i < _enginesCount; i++)
            {
                dataBuilderMap.Add(i, new SlotoHeroesSilverLionRandomWildDataBuilder(i));
            }
            
            return new MultiEngineFeatureDataBuilder<Dto.SlotoHeroesSilverLionRandomWildDto>(dataBuilderMap);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            var dataBuilderMap = new Dictionary<int, FeatureActionSourceBase>();
            for (var i = 0; i < _enginesCount; i++)
            {
                // The resource path here and the path watched by the monitor below are separate
                // literals and must stay equal.
                dataBuilderMap.Add(i, new SlotoHeroesSilverLionRandomWildActionSource(i, "slot/popups/randomWild/scene.object", _randomWildHolderPattern, _randomWildSoundId));
            }
            
            return new MultiEngineFeatureActionSource<Dto.SlotoHeroesSilverLionRandomWildDto>(dataBuilderMap);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/randomWild/scene.object");
        }
    }
}
