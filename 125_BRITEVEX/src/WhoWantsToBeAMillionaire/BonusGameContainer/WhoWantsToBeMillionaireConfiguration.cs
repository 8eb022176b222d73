/*
 * Configures the Who Wants To Be A Millionaire bonus game for a shared bonus-game base class. It
 * tells the base where the game's scene resources live and how to build its mini-game container.
 * When the base asks for a container, WhoWantsToBeMillionaireConfiguration combines five resource
 * paths from the settings with a resource map from
 * WhoWantsToBeMillionaireConstants.GetResourceMapping. It adds a data builder seeded with the
 * incoming bonus data, an action builder and an input processor. WhoWantsToBeMillionaireConstants
 * holds the counts, object names, state names, format patterns and event names, and
 * GetResourceMapping resolves part of them to objects under the configured resources. The settings
 * object supplies the resource paths, asset tag, jackpot prefix and voice-over flag.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto.V1;
using Core.Misc;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Settings;
using BonusGame.Api.Model.Dto;
using ContentSystem.Scenes;
using global::BonusGame.Api.Service.V1;

#nullable enable

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    /// <summary>
    /// Closes the generic base over the start and click model types, so the input processor factory
    /// and the container built here must use those same two types.
    /// </summary>
    public class WhoWantsToBeMillionaireConfiguration : BonusGameConfigurationBase<WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>
    {
        /// <summary>
        /// Read on each AssetTag access and each container build rather than copied into fields at
        /// construction.
        /// </summary>
        private readonly IWhoWantsToBeMillionaireSettings _settings;
        /// <summary>
        /// Created once per configuration and handed to every action builder this configuration
        /// creates, so all containers it builds share one random sequence.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// Keeps only the settings and its own random generator; every other dependency goes
        /// straight to the base class, which exposes the ones used below as MiniGameSceneProvider,
        /// ActionFactory and InputProcessorFactory.
        /// </summary>
        public WhoWantsToBeMillionaireConfiguration(IWhoWantsToBeMillionaireSettings settings,
            IMiniGameSceneProvider miniGameSceneProvider,
            IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>>
                inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) :
            base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _settings = settings;
            _random = new Random();
        }

        /// <summary>
        /// The holder name comes from a constant, not from settings, so every instance places the
        /// game under "FeatureTopMostHolder".
        /// </summary>
        public override string HolderId => WhoWantsToBeMillionaireConstants.BonusGameHolderId;
        
        public override string AssetTag => _settings.AssetsTag;

        /// <summary>
        /// Builds a new container on each call from set id 0, the five resource paths, the parsed
        /// resource map, a data builder for this call's bonus data, and an action builder. The
        /// action builder gets the shared random generator, the jackpot prefix and the voice-over
        /// flag.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object? additionalInfo)
        {
            // The path array lists the main bonus path, then the bonus, grand, major and minor
            // popup paths; GetResourceMapping builds its ObjectPaths against exactly these five.
            // The factory delegate InputProcessorFactory is invoked once per build.
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>(
                    0,
                    new[]
                    {
                        _settings.BonusResourcePath, _settings.BonusPopupResourcePath,
                        _settings.GrandPopupResourcePath, _settings.MajorPopupResourcePath,
                        _settings.MinorPopupResourcePath
                    },
                    ResourceMappingUtils.ParseDictionary(WhoWantsToBeMillionaireConstants.GetResourceMapping(_settings)),
                    new WhoWantsToBeMillionaireDataBuilder(bonusGameData),
                    new WhoWantsToBeMillionaireActionBuilder(_random, _settings.JackpotPrefix, _settings.WithVoiceOvers),
                    InputProcessorFactory()),
                MiniGameSceneProvider);
            
            // The action factory provider is attached after construction and before returning, so
            // it is in place before any caller receives the container.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);
            
            return miniGameContainer;
        }
    }

    /// <summary>
    /// Shared names and numbers for the game's scene objects, states, sounds and events, plus the
    /// builder that maps logical names to objects inside the configured resources.
    /// </summary>
    public class WhoWantsToBeMillionaireConstants
    {
        /// <summary>
        /// The ten interact items are numbered 0 through 9. As GetResourceMapping wires them, 0..3
        /// are the answer items, 4 is walk away, 5 final answer and 6 rules info. Items 7 and 8 are
        /// the walk-away yes and no buttons, and 9 starts the bonus game.
        /// </summary>
        public const int InteractItemsCount = 10;
        public const int AnswerItemsCount = 4;
        public const int HelpItemsCount = 3;
        /// <summary>
        /// These three indices are the values of HelpItems; each is below HelpItemsCount and fills
        /// one help_{0} slot, 0 to 2.
        /// </summary>
        public const int DwarfsOpinionItemIndex = 0;
        public const int RemoveTwoItemIndex = 1;
        public const int CallThePrinceItemIndex = 2;

        public const string GameId = "game";
        public const string RootId = "root";
        public const string LadderPanel = "ladder_panel";
        public const string StartAnimState = "start_anim";
        public const string BonusGameHolderId = "FeatureTopMostHolder";

        //help items
        public const string HeplProgressBarPattern = "progress_bar_{0}";
        
        //help selections sounds
        public const string HelpSelectionSoundPattern = "help_{0}_selection";

        //items - button
        public const string HelpItemPattern = "help_{0}";
        /// <summary>
        /// The {0} slot is a composite-format placeholder: filling it with 2 gives "answer_item_2",
        /// which the resource map resolves to interact_item_2.
        /// </summary>
        public const string AnswerItemPattern = "answer_item_{0}";
        public const string InteractItemPattern = "interact_item_{0}";

        /// <summary>
        /// Character items resolve to the "answer" child of the same interact_item_0..3 objects
        /// that serve as answer items.
        /// </summary>
        public const string CharacterItemPattern = "character_item_{0}";
        public const string CharacterStatePattern = "answer_{0}";
        /// <summary>
        /// The fixed "item_0" matches DwarfsOpinionItemIndex; the {0} slot takes an answer index
        /// 0..3, matching the "item_0_txt_[0..3]" map entry.
        /// </summary>
        public const string DwarfsOpinionPattern = "item_0_txt_{0}";

        //specific buttons
        public const string FinalAnswerBtn = "final_answer";
        public const string WalkAwayBtn = "walk_away";

        //state
        public const string UpIntroState = "up_intro";
        public const string OutroState = "outro";
        /// <summary>
        /// ArrowAnim and LadderPoint are mapped for indices 0..MaxRoundCount, giving
        /// "arrow_anim_[0..7]" and "point_[0..7]".
        /// </summary>
        public const string ArrowAnim = "arrow_anim_{0}";
        public const string LadderPoint = "point_{0}";

        /// <summary>
        /// With round number 3 these three patterns give "questions_3_intro", "questions_3" and
        /// "questions_3_outro".
        /// </summary>
        public const string QuestionIntroStatePattern = "questions_{0}_intro";
        public const string QuestionStatePattern = "questions_{0}";
        public const string QuestionOutroStatePattern = "questions_{0}_outro";

        public const string QuestionId = "questions";
        /// <summary>
        /// Used as the upper bound of the jackpot, arrow and ladder-point ranges in
        /// GetResourceMapping. The paths of those entries follow it, but their literal keys stay
        /// "[0..7]".
        /// </summary>
        public const int MaxRoundCount = 7;

        /// <summary>
        /// Maps help names to slot indices 0..2; the default comparer is case-sensitive, so a
        /// lookup must match "auditory", "fiftyFifty" or "call" exactly.
        /// </summary>
        public static readonly Dictionary<string, int> HelpItems = new Dictionary<string, int>()
        {
            {"auditory", DwarfsOpinionItemIndex},
            {"fiftyFifty", RemoveTwoItemIndex},
            {"call", CallThePrinceItemIndex}
        };

        /// <summary>
        /// Turns answer index 0..3 into letters A to D, matching AnswerItemsCount; any other index
        /// has no entry.
        /// </summary>
        public static Dictionary<int, string> AnswerItemsMapping =
            new Dictionary<int, string>()
            {
                {0, "A"},
                {1, "B"},
                {2, "C"},
                {3, "D"},
            };

        /// <summary>
        /// The enum names do not match the animation states one to one. Lose and Selected share
        /// "down", and Hidden uses "default" while Default uses "up".
        /// </summary>
        public static Dictionary<WhoWantsToBeMillionaireAnswerItemState, string> AnswerStateMapping =
            new Dictionary<WhoWantsToBeMillionaireAnswerItemState, string>()
            {
                {WhoWantsToBeMillionaireAnswerItemState.Default, "up"},
                {WhoWantsToBeMillionaireAnswerItemState.Hidden, "default"},
                {WhoWantsToBeMillionaireAnswerItemState.Lose, "down"},
                {WhoWantsToBeMillionaireAnswerItemState.Selected, "down"},
                {WhoWantsToBeMillionaireAnswerItemState.Win, "win"},
            };

        /// <summary>
        /// Only Lose and Win have entries, so an indexer lookup with Default, Hidden or Selected
        /// throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<WhoWantsToBeMillionaireAnswerItemState, string> AnimAnswerStateMapping =
            new Dictionary<WhoWantsToBeMillionaireAnswerItemState, string>()
            {
                {WhoWantsToBeMillionaireAnswerItemState.Lose, "lose_anim"},
                {WhoWantsToBeMillionaireAnswerItemState.Win, "win_anim"},
            };

        /// <summary>
        /// Hidden and Selected have no outro state in this table.
        /// </summary>
        public static Dictionary<WhoWantsToBeMillionaireAnswerItemState, string> OutroAnswerStateMapping =
            new Dictionary<WhoWantsToBeMillionaireAnswerItemState, string>()
            {
                {WhoWantsToBeMillionaireAnswerItemState.Default, "up_outro"},
                {WhoWantsToBeMillionaireAnswerItemState.Lose, "lose_outro"},
                {WhoWantsToBeMillionaireAnswerItemState.Win, "win_outro"},
            };

        /// <summary>
        /// Indices into the point_{0} ladder objects, all within the mapped range 0..MaxRoundCount.
        /// </summary>
        public static int[] HighlightLadderPoints = {0, 1, 4};

        public const string WalkAwayYes = "walk_away_yes";
        public const string WalkAwayNo = "walk_away_no";
        /// <summary>
        /// Equals InteractItemPattern filled with 9, the last of the InteractItemsCount items; the
        /// map points it at the object of the same name.
        /// </summary>
        public const string StartBonusGameButton = "interact_item_9";
        public const string WalkAwayPopup = "walk_away_popup";
        /// <summary>
        /// These choice ids equal the interact item numbers the map gives the walk-away button
        /// (interact_item_4) and the rules button (interact_item_6).
        /// </summary>
        public const int WalkAwayUserChoiceId = 4;
        public const int RulesInfoUserChoiceId = 6;

        public const string JackpotWinAnimPattern = "jackpot_win_anim_{0}";
        public const string JackpotWinTextPattern = "jackpot_win_txt_{0}";
        public const string WinAnimState = "win_anim";
        public const string GlowState = "glow";
        public const string WinStaticState = "win_static";
        public const string StaticPointState = "static_point";

        public const string StartLogoAnim = "start_logo_anim";
        public const string WinLogoAnim = "win_logo_anim";
        public const string BgSound = "bg_sound";
        public const string VoMakeAChoice = "vo_make_a_choice";

        public const string AddJackpotPanelEvent = "PersonalJackpots.AddAdditionalPanelInfo";
        public const string RemoveJackpotPanelEvent = "PersonalJackpots.RemoveAdditionalPanelInfo";
        public const string PersonalJackpotsCloseAllPopups = "PersonalJackpots.CloseAllPopups";
        public const string DisposeJackpotPanelEvent = "DisposeJackpotPanel";

        public const string WrongAnswerSound = "wrong_answer";
        public const string CorrectAnswerSound = "correct_answer";
        public const string FinalAnswerBtnSound = "final_answer_button";
        public const string AnswerSelectionSound = "answer_selection";
        public const string QuestionStartSound = "question_starts";
        public const string IntroVOSound = "intro_voice_over_sound";
        public const string ItemsAppearingSound = "items_appearing_on_screen";

        public const string BonusPopup = "popup";
        public const string ClosePopupBtn = "btn_close";
        public const string TotalWinTxt = "txt_totalWin";

        /// <summary>
        /// nameof makes each value equal to its constant's name, such as "MinorPopup". These are
        /// only map keys: all three popups point at the same child names TotalWinTxt, ClosePopupBtn
        /// and BonusPopup inside their own resource paths.
        /// </summary>
        public const string MinorPopup = nameof(MinorPopup);
        public const string MinorCloseBtn = nameof(MinorCloseBtn);
        public const string MinorWinTxt = nameof(MinorWinTxt);

        public const string MajorPopup = nameof(MajorPopup);
        public const string MajorCloseBtn = nameof(MajorCloseBtn);
        public const string MajorWinTxt = nameof(MajorWinTxt);

        public const string GrandPopup = nameof(GrandPopup);
        public const string GrandCloseBtn = nameof(GrandCloseBtn);
        public const string GrandWinTxt = nameof(GrandWinTxt);

        public const string CallThePrinceLetter = "letters";
        public const string CallThePrinceText = "prince_txt";

        public const int MinorCombinationId = 1;
        public const int MajorCombinationId = 4;
        public const int GrandCombinationId = 7;
        public const string StaticTxtState = "static_txt";

        /// <summary>
        /// Builds a fresh dictionary from logical names to ObjectPaths, each pairing a resource
        /// path from settings with an object name inside it. Most entries reuse the logical name as
        /// the object name. The answer, character and dedicated button entries instead point at
        /// numbered interact_item objects.
        /// </summary>
        public static Dictionary<string, ObjectPath> GetResourceMapping(IWhoWantsToBeMillionaireSettings settings)
        {
            string bonusResourcePath = settings.BonusResourcePath;
            string bonusPopupResourcePath = settings.BonusPopupResourcePath;
            string minorPopupResourcePath = settings.MinorPopupResourcePath;
            string majorPopupResourcePath = settings.MajorPopupResourcePath;
            string grandPopupResourcePath = settings.GrandPopupResourcePath;

            // Range entries pair a literal key with a path computed from constants, so each key
            // must be edited by hand when its constant changes. HelpItemsCount 3 gives
            // "progress_bar_[0..3]" and "help_[0..2]", and AnswerItemsCount 4 gives "[0..3]".
            // MinQuestionVo 6 and MaxQuestionVo 9 give "questions_vo_[6..9]", RandomVoCount 7
            // gives "random_vo_[0..6]", and InteractItemsCount 10 gives "interact_item_[0..9]".
            // The pay table buttons use interact_item_10..12, beyond that range, so they are
            // mapped one by one. A duplicate key would make this initializer throw
            // ArgumentException.
            return new Dictionary<string, ObjectPath>()
            {
                {WalkAwayMajorTxt, new ObjectPath(bonusResourcePath, WalkAwayMajorTxt)},
                {WalkAwayMinorTxt, new ObjectPath(bonusResourcePath, WalkAwayMinorTxt)},
                {WalkAwayWinAmountTxt, new ObjectPath(bonusResourcePath, WalkAwayWinAmountTxt)},

                {WalkAwayJackpotAmountTxt, new ObjectPath(bonusResourcePath, WalkAwayJackpotAmountTxt)},

                {PayTableCloseBtn, new ObjectPath(bonusResourcePath, "interact_item_12")},
                {PayTableNextBtn, new ObjectPath(bonusResourcePath, "interact_item_11")},
                {PayTableBackBtn, new ObjectPath(bonusResourcePath, "interact_item_10")},

                {PayTablePopup, new ObjectPath(bonusResourcePath, $"{PayTablePopup}")},
                {PayTablePages, new ObjectPath(bonusResourcePath, PayTablePages)},

                {
                    "progress_bar_[0..3]",
                    new ObjectPath(bonusResourcePath, $"progress_bar_[0..{HelpItemsCount}]")
                },
                {
                    "help_[0..2]_selection",
                    new ObjectPath(bonusResourcePath, $"help_[0..{HelpItemsCount - 1}]_selection")
                },

                {
                    "questions_vo_[6..9]",
                    new ObjectPath(bonusResourcePath, $"questions_vo_[{MinQuestionVo}..{MaxQuestionVo}]")
                },
                {
                    "random_vo_[0..6]",
                    new ObjectPath(bonusResourcePath, $"random_vo_[{0}..{RandomVoCount - 1}]")
                },

                {
                    CallThePrinceLetter,
                    new ObjectPath(bonusResourcePath, $"{CallThePrinceLetter}")
                },
                {
                    CallThePrinceText,
                    new ObjectPath(bonusResourcePath, $"{CallThePrinceText}")
                },
                {
                    "item_0_txt_[0..3]",
                    new ObjectPath(bonusResourcePath, $"item_0_txt_[0..{AnswerItemsCount - 1}]")
                },

                {TotalWinTxt, new ObjectPath(bonusPopupResourcePath, TotalWinTxt)},
                {ClosePopupBtn, new ObjectPath(bonusPopupResourcePath, ClosePopupBtn)},
                {BonusPopup, new ObjectPath(bonusPopupResourcePath, BonusPopup)},

                {MinorWinTxt, new ObjectPath(minorPopupResourcePath, TotalWinTxt)},
                {MinorCloseBtn, new ObjectPath(minorPopupResourcePath, ClosePopupBtn)},
                {MinorPopup, new ObjectPath(minorPopupResourcePath, BonusPopup)},

                {MajorWinTxt, new ObjectPath(majorPopupResourcePath, TotalWinTxt)},
                {MajorCloseBtn, new ObjectPath(majorPopupResourcePath, ClosePopupBtn)},
                {MajorPopup, new ObjectPath(majorPopupResourcePath, BonusPopup)},

                {GrandWinTxt, new ObjectPath(grandPopupResourcePath, TotalWinTxt)},
                {GrandCloseBtn, new ObjectPath(grandPopupResourcePath, ClosePopupBtn)},
                {GrandPopup, new ObjectPath(grandPopupResourcePath, BonusPopup)},

                //sounds
                {ItemsAppearingSound, new ObjectPath(bonusResourcePath, ItemsAppearingSound)},
                {QuestionStartSound, new ObjectPath(bonusResourcePath, QuestionStartSound)},
                {AnswerSelectionSound, new ObjectPath(bonusResourcePath, AnswerSelectionSound)},
                {FinalAnswerBtnSound, new ObjectPath(bonusResourcePath, FinalAnswerBtnSound)},
                {CorrectAnswerSound, new ObjectPath(bonusResourcePath, CorrectAnswerSound)},
                {WrongAnswerSound, new ObjectPath(bonusResourcePath, WrongAnswerSound)},

                {GameId, new ObjectPath(bonusResourcePath, GameId)},
                {RootId, new ObjectPath(bonusResourcePath, RootId)},

                {"help_[0..2]", new ObjectPath(bonusResourcePath, $"help_[0..{HelpItemsCount - 1}]")},

                {"answer_item_[0..3]", new ObjectPath(bonusResourcePath, $"interact_item_[0..{AnswerItemsCount - 1}]")},

                {FinalAnswerBtn, new ObjectPath(bonusResourcePath, "interact_item_5")},
                {WalkAwayBtn, new ObjectPath(bonusResourcePath, "interact_item_4")},
                {RulesInfoBtn, new ObjectPath(bonusResourcePath, "interact_item_6")},
                {StartBonusGameButton, new ObjectPath(bonusResourcePath, StartBonusGameButton)},
                {QuestionId, new ObjectPath(bonusResourcePath, QuestionId)},

                {
                    "character_item_[0..3]",
                    new ObjectPath(bonusResourcePath, $"interact_item_[0..{AnswerItemsCount - 1}]/answer")
                },

                {WalkAwayYes, new ObjectPath(bonusResourcePath, "interact_item_7")},
                {WalkAwayNo, new ObjectPath(bonusResourcePath, "interact_item_8")},
                {WalkAwayPopup, new ObjectPath(bonusResourcePath, "wolk_away_pop_up")},

                {
                    "jackpot_win_anim_[0..7]",
                    new ObjectPath(bonusResourcePath, $"jackpot_win_anim_[0..{MaxRoundCount}]")
                },
                {
                    "jackpot_win_txt_[0..7]",
                    new ObjectPath(bonusResourcePath, $"txt_[0..{MaxRoundCount}]")
                },
                {StartLogoAnim, new ObjectPath(bonusResourcePath, StartLogoAnim)},
                {WinLogoAnim, new ObjectPath(bonusResourcePath, WinLogoAnim)},
                {BgSound, new ObjectPath(bonusResourcePath, BgSound)},
                {VoMakeAChoice, new ObjectPath(bonusResourcePath, VoMakeAChoice)},
                {LadderPanel, new ObjectPath(bonusResourcePath, LadderPanel)},
                {
                    "interact_item_[0..9]",
                    new ObjectPath(bonusResourcePath, $"interact_item_[0..{InteractItemsCount - 1}]")
                },
                {
                    "arrow_anim_[0..7]",
                    new ObjectPath(bonusResourcePath, $"arrow_anim_[0..{MaxRoundCount}]")
                },
                {
                    "point_[0..7]",
                    new ObjectPath(bonusResourcePath, $"point_[0..{MaxRoundCount}]")
                },
                {IntroVOSound, new ObjectPath(bonusResourcePath, IntroVOSound)},
            };
        }

        /// <summary>
        /// The map covers question voice-overs 6..9 and random voice-overs 0..6, so a question
        /// number outside MinQuestionVo..MaxQuestionVo has no mapped object.
        /// </summary>
        public const string QuestionVoPattern = "questions_vo_{0}";
        public const string QuestionRandomVoPattern = "random_vo_{0}";

        public const string CoinsRewardType = "COINS";
        public const string GoodsRewardType = "GOODS";
        public const int MinQuestionVo = 6;
        public const int MaxQuestionVo = 9;
        public const int RandomVoCount = 7;

        public const int DelayBeforeShowItems = 1000;
        public const int DelayBetweenItems = 200;

        public const string RulesInfoBtn = "rules_info_btn";
        public  const string PayTablePopup  = "pay_table";
        public const string PayTableCloseBtn = "pay_table_close";
        public const string PayTableNextBtn = "pay_table_next";
        public const string PayTableBackBtn = "pay_table_back";
        public const string PayTablePages = "pages";
        public const string PayTablePagesPattern = "page_{0}";
        /// <summary>
        /// PayTablePagesPattern with indices 0..2 gives "page_0" to "page_2"; the map registers
        /// only the "pages" container, not the individual pages.
        /// </summary>
        public const int PayTablePagesCount = 3;
        public const string ShowPayTableState = "show_pay_table";

        /// <summary>
        /// A path through the walk-away popup object "wolk_away_pop_up", the same object
        /// WalkAwayPopup maps to, so renaming that object affects both entries.
        /// </summary>
        public const string WalkAwayWinAmountTxt = "wolk_away_pop_up/win_txt";
        public const string WalkAwayJackpotAmountTxt = "jack_pot_info";
        /// <summary>
        /// State names, distinct from the WalkAwayMinorTxt and WalkAwayMajorTxt objects, which the
        /// map places directly under the main bonus resource.
        /// </summary>
        public const string WalkAwayMinorJackpotState = "minor";
        public const string WalkAwayMajorJackpotState = "major";
        public const string WalkAwayMinorTxt = "walk_away_minor_jackpot";
        public const string WalkAwayMajorTxt = "walk_away_major_jackpot";
    }
}
