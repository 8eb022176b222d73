/*
 * Declares a builder of interval actions for the collections panel, each made through an action
 * factory container: init, update, reset, lock and unlock sequences, with the panel's unlocked
 * state passed to init and update. It also supplies a map from resource ids to object paths and
 * accepts watermark positions.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Collections.Api.Dto;

namespace BRITEVEX.Collections.View.AnimBuilders
{
    public interface ICollectionsAnimBuilder
    {
        AbstractIntervalAction BuildInitAnimations(IActionFactoryContainer actionFactoryContainer, CollectionDto[] collectionsInitData, bool isPanelUnlocked);

        /// <summary>
        /// Updates are built in two separate actions, an obligatory part and a skippable part, and
        /// ClearSkippedAnimations gives the action for the skipped case.
        /// </summary>
        AbstractIntervalAction BuildObligatoryPartOfUpdateAnimations(IActionFactoryContainer actionFactoryContainer, CollectionDto[] collectionsActualData, bool isPanelUnlocked);

        AbstractIntervalAction BuildSkippablePartOfUpdateAnimations(IActionFactoryContainer actionFactoryContainer, CollectionDto[] collectionsActualData, bool isPanelUnlocked);

        AbstractIntervalAction ClearSkippedAnimations(IActionFactoryContainer actionFactoryContainer);

        AbstractIntervalAction BuildResetAnimations(IActionFactoryContainer actionFactoryContainer);
        
        AbstractIntervalAction BuildLockAnimations(IActionFactoryContainer actionFactoryContainer, CollectionDto[] collectionsData);
        
        AbstractIntervalAction BuildUnLockAnimations(IActionFactoryContainer actionFactoryContainer, CollectionDto[] collectionsData);

        Dictionary<string, ObjectPath> GetResourceIdMapping();

        void SetWatermarkPositions(List<WatermarkPositionInfoDto> watermarkInfos);
    }
}
