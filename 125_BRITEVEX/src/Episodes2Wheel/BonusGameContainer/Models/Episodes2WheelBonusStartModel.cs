/*
 * Holds the start model passed from the data builder to the action builder: outer, inner and
 * selected items plus the wheel start angles. It also holds the two DTOs that the data builder
 * reads from item and reward info JSON.
 */
namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Models
{
    #region Using Directives

    using System.Collections.Generic;

    using MinigameCore.Dto;

    using Newtonsoft.Json;

    using BRITEVEX.Episodes2Wheel.BonusGameContainer;

    #endregion

    /// <summary>
    /// The fields are readonly and keep the list instances passed in, so any change to those lists
    /// shows through the model.
    /// </summary>
    public class Episodes2WheelBonusStartModel : MiniGameStartModel
    {
        #region Current variables
            
        public readonly List<BonusItemDto> ItemsOnOuterWheel;
        public readonly List<BonusItemDto> ItemOnInnerWheel;
        public readonly List<BonusItemDto> ItemsOnSelectionScreen;
        public readonly float OuterWheelAngle;
        public readonly float InnerWheelAngle;
        #endregion

        public Episodes2WheelBonusStartModel(MiniGameStartState state,
                                             List<BonusItemDto> itemsOnOuterWheel,
                                             List<BonusItemDto> itemOnInnerWheel,
                                             List<BonusItemDto> itemsOnSelectionScreen,
                                             float outerWheelAngle,
                                             float innerWheelAngle)
            : base(state)
        {
            ItemsOnOuterWheel = itemsOnOuterWheel;
            ItemOnInnerWheel = itemOnInnerWheel;
            ItemsOnSelectionScreen = itemsOnSelectionScreen;
            OuterWheelAngle = outerWheelAngle;
            InnerWheelAngle = innerWheelAngle;
        }

    }

#region Service Model Dto
    /// <summary>
    /// Read from each item's info. Feature links the item to a combination, and GroupId puts it on
    /// a wheel: 0 inner, 1 outer.
    /// </summary>
    public class ItemInfoDto : SF.Common.Dto.IDto
    {
        public int Feature;
        public bool Selected;
        public int GroupId;
        public bool Active = true;
    }

    /// <summary>
    /// Read from a "GOODS" reward's info. Amount and FsMode keep -1 when the JSON lacks them, since
    /// their initializers run before the object is populated.
    /// </summary>
    public class WheelDto : SF.Common.Dto.IDto
    {
        public int TotalBeValue;
        public int FeatureId;
        public int Amount = -1;
        public int FsMode = -1;
    }
}

#endregion
