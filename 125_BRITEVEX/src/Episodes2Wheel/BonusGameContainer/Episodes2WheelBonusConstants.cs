/*
 * Holds the scene paths, control ids, name patterns and timing values for a wheel bonus with three
 * variants, and builds from them one lookup per variant that maps a control id to an ObjectPath.
 * Each ObjectPath pairs the id with the scene that owns it. End-popup controls point at the
 * variant's end scene, and every other control points at its main scene. A static table of
 * rotation factories, keyed by wheel id, holds the spin settings for the two wheels. The module
 * registration reads the variant path pairs and this factory table from here.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;

namespace BRITEVEX.Episodes2Wheel.BonusGameContainer
{
    public class Episodes2WheelBonusConstants
    {
		/// <summary>
		/// Variant n uses the main-scene path and the end-popup path that both end in _n. These
		/// static fields must stay above ResourceIdMappings. Static initializers run in textual
		/// order, so a path declared below it would still be null when the mappings are built.
		/// </summary>
		public static string Episodes2WheelBonusResourcePath0 = "MultiWheel/DetectiveStory_0/game/scene@.object";
		public static string Episodes2WheelBonusResourcePath1 = "MultiWheel/DetectiveStory_1/game/scene@.object";
		public static string Episodes2WheelBonusResourcePath2 = "MultiWheel/DetectiveStory_2/game/scene@.object";

        public static string EndPopupResourcePath0 = "MultiWheel/DetectiveStory_0/game/scene_end@.object";
        public static string EndPopupResourcePath1 = "MultiWheel/DetectiveStory_1/game/scene_end@.object";
        public static string EndPopupResourcePath2 = "MultiWheel/DetectiveStory_2/game/scene_end@.object";

        public const string ValueModifierRewardType = "VALUE_MODIFIER";
        public const string GoodsRewardType = "GOODS";

		/// <summary>
		/// Built once, when the type is initialized. List positions 0, 1 and 2 hold the lookups for
		/// variants 0, 1 and 2, in that order.
		/// </summary>
		public static List<Dictionary<string, ObjectPath>> ResourceIdMappings = GenerateAllResourceIdMappings();

		private static List<Dictionary<string, ObjectPath>> GenerateAllResourceIdMappings()
		{
			var mappings = new List<Dictionary<string, ObjectPath>>
			{
				GenerateResourceIdMapping( Episodes2WheelBonusResourcePath0, EndPopupResourcePath0 ),
				GenerateResourceIdMapping( Episodes2WheelBonusResourcePath1, EndPopupResourcePath1 ),
				GenerateResourceIdMapping( Episodes2WheelBonusResourcePath2, EndPopupResourcePath2 ),
			};

			return mappings;
		}

		/// <summary>
		/// Every key is also the id stored inside its ObjectPath, so a lookup returns the name it
		/// was asked for together with the scene that owns it. A duplicate key in this initializer
		/// throws the first time the type is used, so any id added here must be distinct.
		/// </summary>
		private static Dictionary<string, ObjectPath> GenerateResourceIdMapping( string resourcePath, string endPopupResPath )
		{
			var mapping = new Dictionary<string, ObjectPath>
			{
				{ RootControlId, new ObjectPath( resourcePath, RootControlId )},
				{ StartBtnId,    new ObjectPath( resourcePath, StartBtnId )},

				{ string.Format( SelectionBoxPattern, "[0..2]" ),            new ObjectPath(resourcePath,  string.Format(SelectionBoxPattern, "[0..2]"))},
				{ string.Format( SelectionBoxButtonPattern, "[0..2]" ),      new ObjectPath(resourcePath,  string.Format(SelectionBoxButtonPattern, "[0..2]"))},
				{ string.Format( SelectionBoxSpinAmountTxtPattern, "[0..2]"), new ObjectPath(resourcePath, string.Format(SelectionBoxSpinAmountTxtPattern, "[0..2]"))},
				{ string.Format( SelectionBetTxtPattern, "[0..2]"),          new ObjectPath(resourcePath,  string.Format(SelectionBetTxtPattern, "[0..2]"))},

				{ string.Format( SelectionBoxExtraTxtPattern, "[0..2]"),     new ObjectPath(resourcePath,  string.Format( SelectionBoxExtraTxtPattern, "[0..2]"))},
				{ string.Format( SelectionBoxItemsExtraPattern, "[0..2]"),   new ObjectPath(resourcePath,  string.Format( SelectionBoxItemsExtraPattern, "[0..2]"))},

				{ InnerWheelId,  new ObjectPath(resourcePath, InnerWheelId)},
				{ OuterWheelId,  new ObjectPath(resourcePath, OuterWheelId)},
				{ WinShimerId,   new ObjectPath(resourcePath, WinShimerId)},

				{ string.Format( InnerWheelTxtPattern, "[0..7]"),            new ObjectPath(resourcePath,  string.Format(InnerWheelTxtPattern, "[0..7]")) },
				{ string.Format( OuterWheelAnimPattern, "[0..7]"),           new ObjectPath(resourcePath,  string.Format(OuterWheelAnimPattern, "[0..7]"))},

				{ SoundWheelAppearId, new ObjectPath(resourcePath, SoundWheelAppearId)},
				{ SoundWheelStopId,   new ObjectPath(resourcePath, SoundWheelStopId)},

				{ EndPopupId,         new ObjectPath(endPopupResPath, EndPopupId) },
				{ FsAmountText,	      new ObjectPath(endPopupResPath, FsAmountText) },
				{ FsMultiplierText,   new ObjectPath(endPopupResPath, FsMultiplierText) },
				{ BackToGameButtonId, new ObjectPath(endPopupResPath, BackToGameButtonId) }
			};
			
			return mapping;
		}

		/// <summary>
		/// The group ids share digits with the wheel control names: inner group 0 with "wheel_0"
		/// and outer group 1 with "wheel_1".
		/// </summary>
		public const int OuterWheelGroupId	                         = 1;
        public const int InnerWheelGroupId	                         = 0;

        public const int UserChoiceForWheelButton                           = 0;

        /// <summary>
        /// This is the sector count passed to both rotation factories. The per-wheel counts below
        /// hold the same value, 8.
        /// </summary>
        public const int WheelSectorCount                                   = 8;
        
        public const int OuterWheelSectorCount                              = 8;
        public const int InnerWheelSectorCount                              = 8;

        public const int Delay                                              = 200;
        public const int RigthRotationTime                                  = 200;
        public const int LeftRotationTime                                   = 150;

        public const float Angle = 2f;

		// Root
		public const string RootControlId	                        = "game";
        
		// Btn
        public const string StartBtnId                             = "btn_start";

		// Gems wheel
        public const string InnerWheelId	                       = "wheel_0";
		public const string OuterWheelId	                       = "wheel_1";

		public const string WinShimerId                            = "win_shimmer";
        /// <summary>
        /// Patterns take an index through the {0} placeholder of string.Format. For example,
        /// SelectionBoxButtonPattern with 1 gives "btn_box_1".
        /// </summary>
        public const string SelectionBoxPattern                    = "box_{0}";

        public const string SelectionBoxButtonPattern              = "btn_box_{0}";
        public const string SelectionBoxSpinAmountTxtPattern       = "txt_spins_{0}";
        public const string SelectionBetTxtPattern                 = "txt_bet_{0}";
        public const string SelectionBoxExtraTxtPattern            = "txt_extra_{0}";
        public const string SelectionBoxItemsExtraPattern          = "items_extra_{0}";
        public const string SelectionBoxItemsStatePattern          = "item_{0}";

        //  Popup Win 
        public const string EndPopupId			                   = "end_popup";
        public const string FsAmountText		                   = "fsNumber_value";
        public const string FsMultiplierText	                   = "multiplier_value";
        public const string BackToGameButtonId	                   = "btn_backToGame";


		// Gems wheel
        public const string InnerWheelTxtPattern		            = "wheel_spins_{0}";


		// for outerwheel
		public const string OuterWheelAnimPattern                  = "wheelOuter_{0}";
        public const string OuterWheelStatePattern                 = "item_{0}";
        public const string OuterWheelWinItemState                 = "item_win";
        /// <summary>
        /// With index 3 this gives "item_3_win". OuterWheelWinItemState is the fixed name that
        /// carries no index.
        /// </summary>
        public const string OuterWheelWinStatePattern              = "item_{0}_win";

        public const string SoundWheelAppearId                     = "intro_sound";
        public const string SoundWheelStopId                       = "hide_sound";
        /// <summary>
        /// Takes a mode number, so 2 gives "fsMode_2".
        /// </summary>
        public const string FsModeState                            = "fsMode_{0}";

        /// <summary>
        /// One shared table, keyed by wheel control id, with one factory per wheel. Both wheels use
        /// the 8-sector count and the same 4000 and 2000 values. They differ only in the boolean
        /// argument and the sixth argument (0.7 against 0.5). The module passes this same instance
        /// to all three variants, so every variant spins its wheels with identical settings.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
        {
            { OuterWheelId, new SectorWheelRotationAnimationFactory(
                OuterWheelId,
                WheelSectorCount,
                true,
                4000, // 4.0 sec
                2000, // 2.0 sec
                0.7f,
                3f,
                1f,
                10f) }
            ,
            { InnerWheelId, new SectorWheelRotationAnimationFactory(
                InnerWheelId,
                WheelSectorCount,
                false,
                4000, // 4.0 sec
                2000, // 2.0 sec
                0.5f,
                3f,
                1f,
                10f) }
        };
    }
}
