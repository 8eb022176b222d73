/*
 * DTOs for the feature's store data. One holds a free-spin mode with its page id and new-label
 * flag. Another holds integer multiplier arrays. The store configuration bundles the free-spin
 * modes with the ModesWithMultipliers array.
 */
using SF.Common.Dto;

namespace BRITEVEX.ChooseYourOwnFeature.Configurations
{
    public class ChooseYourOwnFeatureFreeSpinsItemDto : IDto
    {
        public int pageId = 0;
        /// <summary>
        /// This field is mutable because the data cache flips it in place through UpdateModeData.
        /// </summary>
        public bool newLabel = false;
    }

    public class ChooseYourOwnFeatureMultiplierConfiguration : IDto
    {
        public int[] X2X3X4;
        public int[] X2X4X6;
        public int[] X4X6X8;
    }

    public class ChooseYourOwnFeatureStoreDataConfiguration : IDto
    {
        public ChooseYourOwnFeatureFreeSpinsItemDto[] FreeSpinModes;

        public int[] ModesWithMultipliers;
    }
}
