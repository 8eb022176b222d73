/*
 * Holds the ids, text templates and tables that the wheel bonus uses to find scene objects, sounds
 * and animations. ResourceIdMapping pairs each scene id with an ObjectPath inside the single scene
 * resource, and the bonus configuration parses it. Some of its keys carry a bracketed range such
 * as [0..6] in place of an index. Sector-keyed tables pick the start and idle text objects, and
 * GrayTextMapping ties each gray end text to a sector number. SectorWheelRotationAnimationProvider
 * supplies the rotation animation for the wheel item, and the registration module hands it to the
 * action factory container provider.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer
{
    public class SweetToothFactoryWheelConstants
    {
        public const string UpdateProgressComponentInSlotEvent = "SweetToothFactoryUpdateProgressComponentInSlotEvent";
        public const string AssetsTag = "sweet_tooth_factory";

        /// <summary>
        /// Sector 6 is a key in both SpecialStartSectors and IdleStartSectors, next to sectors 0
        /// and 1.
        /// </summary>
        public const int SectorIdWithDoubleDataEntries = 6;
        /// <summary>
        /// Sector 5 is not a key in either the start-sector table or the idle-sector table below.
        /// </summary>
        public const int FTUEMissingSectorId = 5;

        /// <summary>
        /// Maps sectors 0, 1 and 6 to their showWheel text ids. The values are the same strings as
        /// StartWheelTxtSector0, 1 and 6, which are the keys ResourceIdMapping registers, so a
        /// rename has to be made in both places.
        /// </summary>
        public static readonly Dictionary<int, string> SpecialStartSectors = new Dictionary<int, string>
                                                                       {
                                                                           { 0, "showWheel_mission_0" },
                                                                           { 1, "showWheel_mission_1" },
                                                                           { SectorIdWithDoubleDataEntries, "showWheel_mission_6" }
                                                                       };

        /// <summary>
        /// Maps sectors 0, 1 and 6 to their idle text ids. These strings repeat
        /// IdleWheelTxtSector0, 1 and 6, under which ResourceIdMapping registers the objects, so
        /// both places have to stay equal.
        /// </summary>
        public static readonly Dictionary<int, string> IdleStartSectors = new Dictionary<int, string>
                                                                       {
                                                                           { 0, "idle_mission_0" },
                                                                           { 1, "idle_mission_1" },
                                                                           { SectorIdWithDoubleDataEntries, "idle_mission_6" }
                                                                       };

        public const string WheelId = "wheel";
        public const string RootId = "root";

        /// <summary>
        /// The input processor looks this id up to wait for a spin press, and ResourceIdMapping
        /// registers it under the same id.
        /// </summary>
        public const string SpinButtonId = "btn";

        /// <summary>
        /// The configuration passes this value to MiniGameSet as the game id.
        /// </summary>
        public const int BonusGameId = 0;
        /// <summary>
        /// The single scene resource; every ObjectPath in ResourceIdMapping points inside it.
        /// </summary>
        private const string BonusResourcePath = "MultiWheel/VerticalWheel/game/scene@.object";

        /// <summary>
        /// The one resource path wrapped in an array, which is the form the configuration hands to
        /// MiniGameSet.
        /// </summary>
        public static readonly string[] BonusResourcePaths =
        {
            BonusResourcePath
        };

        /// <summary>
        /// The configuration returns this value as its HolderId.
        /// </summary>
        public const string BonusGameHolderId = "FeatureTopMostHolder";

        /// <summary>
        /// Used only as the key and the item id of the rotation animation factory below;
        /// ResourceIdMapping does not list it.
        /// </summary>
        private const string WheelItemId = "wheel_fun";

        public const string StartMissionButtonId = "btn_startMissionActiv";

        /// <summary>
        /// These templates take a sector index: string.Format(TxtSectorTemplate, 3) gives
        /// mission_3, LoopTxtSectorTemplate gives loop_mission_3 and StartTxtSectorTemplate gives
        /// start_mission_3.
        /// </summary>
        public const string TxtSectorTemplate = "mission_{0}";

        /// <summary>
        /// The two forms have no underscore and differ only by a trailing s: 2 gives mission2 and
        /// mission2s.
        /// </summary>
        public const string MissionTextSingularTemplate = "mission{0}";
        public const string MissionTextPluralTemplate = "mission{0}s";

        public const string LoopTxtSectorTemplate = "loop_mission_{0}";

        public const string StartTxtSectorTemplate = "start_mission_{0}";

        public const string StartWheelTxtSector0 = "showWheel_mission_0";
        public const string StartWheelTxtSector1 = "showWheel_mission_1";
        public const string StartWheelTxtSector6 = "showWheel_mission_6";

        /// <summary>
        /// Formatting with 3 gives the bare prefix end3_mission_. The numbered templates below fix
        /// the first digit and leave the sector as the placeholder, so EndTxtTemplate2 with 4 gives
        /// end2_mission_4.
        /// </summary>
        public const string EndTxtTemplate = "end{0}_mission_";

        public const string EndTxtTemplate0 = "end0_mission_{0}";
        public const string EndTxtTemplate1 = "end1_mission_{0}";
        public const string EndTxtTemplate2 = "end2_mission_{0}";
        public const string EndTxtTemplate3 = "end3_mission_{0}";
        public const string EndTxtTemplate4 = "end4_mission_{0}";
        public const string EndTxtTemplate5 = "end5_mission_{0}";
        public const string EndTxtTemplate6 = "end6_mission_{0}";


        public const string IdleWheelTxtSector0 = "idle_mission_0";
        public const string IdleWheelTxtSector1 = "idle_mission_1";
        public const string IdleWheelTxtSector6 = "idle_mission_6";

        /// <summary>
        /// Each key and its object path come from the same formatted string, so the bracketed range
        /// stays a literal part of both, as in mission_[0..6]. Mission texts use [1..7] and sector
        /// texts use [0..6]; each range spans seven values, matching WheelSectorCount. Static
        /// initializers run in textual order. The sound and gray-text ids declared further down can
        /// be used here only because they are const and compiled in; a static readonly field
        /// declared below would still be null at this point.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { RootId                                                          , new ObjectPath(BonusResourcePath, RootId) },

            { string.Format(MissionTextSingularTemplate,  "[1..7]")           , new ObjectPath(BonusResourcePath, string.Format(MissionTextSingularTemplate,  "[1..7]")) },
            { string.Format(MissionTextPluralTemplate,    "[1..7]")           , new ObjectPath(BonusResourcePath, string.Format(MissionTextPluralTemplate,    "[1..7]")) },

            { SoundBg                                                         , new ObjectPath(BonusResourcePath, SoundBg) },
            { SoundWheel                                                      , new ObjectPath(BonusResourcePath,  SoundWheel) },
            { SoundVoiceOverWheel                                             , new ObjectPath(BonusResourcePath, SoundVoiceOverWheel) },
            { WheelId                                                         , new ObjectPath(BonusResourcePath, WheelId) },

            { StartWheelTxtSector0                                            , new ObjectPath(BonusResourcePath, StartWheelTxtSector0) },
            { StartWheelTxtSector1                                            , new ObjectPath(BonusResourcePath, StartWheelTxtSector1) },
            { StartWheelTxtSector6                                            , new ObjectPath(BonusResourcePath, StartWheelTxtSector6) },

            { IdleWheelTxtSector0                                             , new ObjectPath(BonusResourcePath, IdleWheelTxtSector0) },
            { IdleWheelTxtSector1                                             , new ObjectPath(BonusResourcePath, IdleWheelTxtSector1) },
            { IdleWheelTxtSector6                                             , new ObjectPath(BonusResourcePath, IdleWheelTxtSector6) },

            { SpinButtonId                                                    , new ObjectPath(BonusResourcePath, SpinButtonId) },
            { StartMissionButtonId                                            , new ObjectPath(BonusResourcePath, StartMissionButtonId) },

            { string.Format(TxtSectorTemplate, "[0..6]")                      , new ObjectPath(BonusResourcePath, string.Format(TxtSectorTemplate, "[0..6]")) },
            { string.Format(LoopTxtSectorTemplate, "[0..6]")                  , new ObjectPath(BonusResourcePath, string.Format(LoopTxtSectorTemplate, "[0..6]")) },
            { string.Format(StartTxtSectorTemplate, "[0..6]")                 , new ObjectPath(BonusResourcePath, string.Format(StartTxtSectorTemplate, "[0..6]")) },

            { string.Format(EndTxtTemplate0, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate0, "[0..6]")) },
            { string.Format(EndTxtTemplate1, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate1, "[0..6]")) },
            { string.Format(EndTxtTemplate2, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate2, "[0..6]")) },
            { string.Format(EndTxtTemplate3, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate3, "[0..6]")) },
            { string.Format(EndTxtTemplate4, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate4, "[0..6]")) },
            { string.Format(EndTxtTemplate5, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate5, "[0..6]")) },
            { string.Format(EndTxtTemplate6, "[0..6]")                        , new ObjectPath(BonusResourcePath, string.Format(EndTxtTemplate6, "[0..6]")) },

            //gray
            { End0Mission1GrayText                                            , new ObjectPath(BonusResourcePath, End0Mission1GrayText) },
            { End0Mission6GrayText                                            , new ObjectPath(BonusResourcePath, End0Mission6GrayText) },

            { End1Mission0GrayText                                            , new ObjectPath(BonusResourcePath, End1Mission0GrayText) },
            { End1Mission2GrayText                                            , new ObjectPath(BonusResourcePath, End1Mission2GrayText) },

            { End2Mission1GrayText                                            , new ObjectPath(BonusResourcePath, End2Mission1GrayText) },
            { End2Mission3GrayText                                            , new ObjectPath(BonusResourcePath, End2Mission3GrayText) },

            { End3Mission2GrayText                                            , new ObjectPath(BonusResourcePath, End3Mission2GrayText) },
            { End3Mission4GrayText                                            , new ObjectPath(BonusResourcePath, End3Mission4GrayText) },

            { End4Mission3GrayText                                            , new ObjectPath(BonusResourcePath, End4Mission3GrayText) },
            { End4Mission5GrayText                                            , new ObjectPath(BonusResourcePath, End4Mission5GrayText) },

            { End5Mission4GrayText                                            , new ObjectPath(BonusResourcePath, End5Mission4GrayText) },
            { End5Mission6GrayText                                            , new ObjectPath(BonusResourcePath, End5Mission6GrayText) },

            { End6Mission0GrayText                                            , new ObjectPath(BonusResourcePath, End6Mission0GrayText) },
            { End6Mission5GrayText                                            , new ObjectPath(BonusResourcePath, End6Mission5GrayText) },
        };

        /// <summary>
        /// Seven sectors, which the sector text templates number from 0 to 6.
        /// </summary>
        public const int WheelSectorCount = 7;

        /// <summary>
        /// Has a single entry, keyed by WheelItemId. The factory also receives WheelItemId as its
        /// first argument, and the remaining arguments are matched to its constructor by position.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
                                                   {
                                                       {
                                                           WheelItemId,
                                                           new SectorWheelRotationAnimationFactory(
                                                               WheelItemId,
                                                               7,
                                                               true,
                                                               4000F,
                                                               2000f,
                                                               0.36f,
                                                               3,
                                                               2,
                                                               10,
                                                               false,
                                                               0,
                                                               0.8f,
                                                               false,
                                                               "")
                                                       }
                                                   };

        /// <summary>
        /// Each of these three sound ids is registered in ResourceIdMapping under its own name, in
        /// the same scene resource as the visual objects.
        /// </summary>
        public const string SoundBg = "sound_bg";
        public const string SoundWheel  = "sound_wheel";
        public const string SoundVoiceOverWheel  = "sound_wheelVO";
        /// <summary>
        /// Takes a value such as 2 to give VO_2; this template is not among the ResourceIdMapping
        /// keys.
        /// </summary>
        public const string SoundVoiceOverWheelStateTemplate = "VO_{0}";

        /// <summary>
        /// Each value equals the mission number in its key, so end4_mission_5_gray maps to 5. Each
        /// endN lists the two neighbours of N on a ring of seven: end0 gives 1 and 6, end3 gives 2
        /// and 4, and end6 gives 0 and 5. Every value is therefore N-1 or N+1 modulo 7.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, int> GrayTextMapping = new System.Collections.Generic.Dictionary<string, int>()
        {
            { End0Mission1GrayText, 1  },
            { End0Mission6GrayText, 6 },

            { End1Mission0GrayText, 0 },
            { End1Mission2GrayText, 2 },

            { End2Mission1GrayText, 1 },
            { End2Mission3GrayText, 3 },

            { End3Mission2GrayText, 2 },
            { End3Mission4GrayText, 4 },

            { End4Mission3GrayText, 3 },
            { End4Mission5GrayText, 5 },

            { End5Mission4GrayText, 4 },
            { End5Mission6GrayText, 6 },

            { End6Mission0GrayText, 0 },
            { End6Mission5GrayText, 5 },
        };

        public const int SoundVoiceOverWheelStateCount = 5;
        public const int ButtonAnimationDelay = 1000;

        /// <summary>
        /// Fourteen gray text ids, two for each end index from 0 to 6. Both ResourceIdMapping and
        /// GrayTextMapping key on exactly these ids, so an id added here has to be added to both.
        /// </summary>
        public const string End0Mission1GrayText = "end0_mission_1_gray";
        public const string End0Mission6GrayText = "end0_mission_6_gray";
        public const string End1Mission0GrayText = "end1_mission_0_gray";
        public const string End1Mission2GrayText = "end1_mission_2_gray";
        public const string End2Mission1GrayText = "end2_mission_1_gray";
        public const string End2Mission3GrayText = "end2_mission_3_gray";
        public const string End3Mission2GrayText = "end3_mission_2_gray";
        public const string End3Mission4GrayText = "end3_mission_4_gray";
        public const string End4Mission3GrayText = "end4_mission_3_gray";
        public const string End4Mission5GrayText = "end4_mission_5_gray";
        public const string End5Mission4GrayText = "end5_mission_4_gray";
        public const string End5Mission6GrayText = "end5_mission_6_gray";
        public const string End6Mission0GrayText = "end6_mission_0_gray";
        public const string End6Mission5GrayText = "end6_mission_5_gray";
    }
}
