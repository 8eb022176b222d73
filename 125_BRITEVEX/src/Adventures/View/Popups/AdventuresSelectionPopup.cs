/*
 * A popup that offers up to three missions as easy, medium and hard choices. SetMissions binds
 * each of the first three models to the button at the same index and writes its prize text. A
 * click goes through OnDifficultyClicked, which uses an index-to-method table to make one column
 * glow and dim the others, raises DifficultyClicked with the model and index, and swaps in a
 * confirmation prompt. SetJackpotMode replaces the chest labels, shows the info button and posts
 * "jackpotOn" to all three jackpot views. Node fields come from InitializeComponents, and the
 * constructor builds its arrays and tables from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;

namespace BRITEVEX.Adventures.View.Popups
{
    [SceneResource("Adventures/Popups/Selection/sceneSelection@.object", ScreenConstructor.Autofac, SceneVersion.Version3)]
    public class AdventuresSelectionPopup : PopupV3<MissionShortInfoModel>, ICustomizableViewItem
    {
        /// <summary>
        /// Caps how many models SetMissions binds. It equals the length of _buttonNodes and
        /// _descriptionNodes, so index i stays inside both arrays.
        /// </summary>
        private const int MaxMissionsCount = 3;
        private readonly ITranslator _translator;
        /// <summary>
        /// Index 0, 1 and 2 are the easy, medium and hard buttons. The same index is the key into
        /// _difficultyViewActions and the id passed to DifficultyClicked.
        /// </summary>
        private readonly ButtonNode[] _buttonNodes;
        private readonly BitmapTextNode[] _descriptionNodes;
        /// <summary>
        /// Left empty, so this popup accepts no text customization assets.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Maps a difficulty index to the method that highlights that column; indexes without an
        /// entry change no visuals.
        /// </summary>
        private readonly Dictionary<int, Action> _difficultyViewActions;

        public ButtonNode _btn_close;
        public ButtonNode _btn_info;
        public ControlNode _easyContainer;
        public ControlNode _mediumContainer;
        public ControlNode _hardContainer;
        public ControlNode _text_difficulty;
        public BitmapTextNode _txtTap;
        public ContainerNode _containerJackpotPanel;
        public ButtonNode _btn_easy;
        public ButtonNode _btn_medium;
        public ButtonNode _btn_hard;
        public ControlNode _btn_easyviewJackpot;
        public ControlNode _btn_mediumviewJackpot;
        public ControlNode _btn_hardviewJackpot;
        public ContainerNode _easyChest;
        public BitmapTextNode _txtEasyJackpot;
        public ControlNode _shimmerEasy;
        public ContainerNode _mediumChest;
        public BitmapTextNode _txtMediumJackpot;
        public ControlNode _shimmerMedium;
        public ContainerNode _hardChest;
        public BitmapTextNode _txtHardJackpot;
        public ControlNode _shimmerHard;
        public BitmapTextNode _btn_easyviewJackpotPrizeTxt;
        public BitmapTextNode _btn_mediumviewJackpotPrizeTxt;
        public BitmapTextNode _btn_hardviewJackpotPrizeTxt;
        public SpriteNode _btn_easyviewJackpotlevel;
        public SpriteNode _btn_mediumviewJackpotlevel;
        public SpriteNode _btn_hardviewJackpotlevel;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
        public ContainerNode JackpotPanelContainer => _containerJackpotPanel;

        /// <summary>
        /// Starts with an empty handler, so OnDifficultyClicked can raise it without a null check.
        /// </summary>
        public event Action<MissionShortInfoModel, int> DifficultyClicked = (a, b) => { };
        public event Action InfoScreenButtonClicked = () => { };

        public AdventuresSelectionPopup(ContainerNode rootSceneObject, Monosyne.Content.IHierarchicContentManager contentManager, ITranslator translator)
            : base(rootSceneObject, contentManager)
        {
            _translator = translator;
            // The arrays store the node references the fields hold at this point, so
            // InitializeComponents must already have run. Assigning a field later does not change
            // what the arrays hold.
            _buttonNodes = new ButtonNode[] { _btn_easy, _btn_medium, _btn_hard };
            _descriptionNodes = new BitmapTextNode[] { _btn_easyviewJackpotPrizeTxt, _btn_mediumviewJackpotPrizeTxt, _btn_hardviewJackpotPrizeTxt };

            HandleCloseButton(_btn_close);
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {"difficultySelect_easy", x => {x.AddCustomImage(_easyChest);}},
                {"difficultySelect_medium", x => {x.AddCustomImage(_mediumChest);}},
                {"difficultySelect_hard", x => {x.AddCustomImage(_hardChest);}},
            };
            // Keys match the _buttonNodes order, and no key is set beyond 2.
            _difficultyViewActions = new Dictionary<int, Action>
            {
                {0, SetEasyMode },
                {1, SetMediumMode },
                {2, SetHardMode }
            };

            _btn_info.Clicked += () => InfoScreenButtonClicked();
            // The info button stays hidden until SetJackpotMode shows it.
            _btn_info.Hidden = true;
        }

        public void SetMissions(MissionShortInfoModel[] shortInfoModels)
        {
            // For example, five models give missionsCount 3 and the rest are ignored. Two models
            // bind only the easy and medium buttons, and the hard button gets no click handler and
            // keeps its scene text.
            var missionsCount = Math.Min(shortInfoModels.Length, MaxMissionsCount);
            for (int i = 0; i < missionsCount; i++)
            {
                var mission = shortInfoModels[i];
                // The for-loop variable i is shared by every closure created in the loop, so it is
                // copied per iteration. Without the copy, every handler would read i after the
                // loop ends (3), which has no entry in _difficultyViewActions, so no column would
                // highlight.
                int id = i;
                _buttonNodes[i].Clicked += () => OnDifficultyClicked(mission, id);
                // The localized resource is a format string that receives mission.Description as
                // its first argument.
                _descriptionNodes[i].TextLineRenderer.Text = string.Format(_translator.GetString(AppResources.Adventures_Difficulty_SelectionPrize), mission.Description);
            }

            // Reads element 0 after the loop, so the array must be non-null with at least one
            // element; an empty array throws IndexOutOfRangeException here. Only the first model
            // decides, and when it has no chapters nothing is posted, so text_difficulty keeps its
            // current state.
            if (shortInfoModels[0].HasChapters)
            {
                Text_difficulty_Chapter();
            }
        }

        public void SetJackpotMode()
        {
            // The three chest labels get different localized jackpot texts, one per difficulty
            // column.
            _txtEasyJackpot.TextRenderer.Text = _translator.GetString(AppResources.Adventures_SelectionPopup_One_JackpotField);
            _txtMediumJackpot.TextRenderer.Text = _translator.GetString(AppResources.Adventures_SelectionPopup_Two_JackpotsField);
            _txtHardJackpot.TextRenderer.Text = _translator.GetString(AppResources.Adventures_SelectionPopup_All_JackpotsField);

            _btn_info.Hidden = false;
            // Each view receives "jackpotOn". The JackpotOff methods below are not called from
            // this class.
            Btn_easyviewJackpot_JackpotOn();
            Btn_mediumviewJackpot_JackpotOn();
            Btn_hardviewJackpot_JackpotOn();
        }

        /// <summary>
        /// The visuals switch before the event is raised, so DifficultyClicked subscribers see the
        /// new highlight. _txtTap is written last, so any change a subscriber makes to that text is
        /// overwritten.
        /// </summary>
        private void OnDifficultyClicked(MissionShortInfoModel mission, int id)
        {
            HandleChestsState(id);
            DifficultyClicked(mission, id);
            _txtTap.TextRenderer.Text = _translator.GetString(AppResources.Adventures_SelectionPopup_Confirmation_MessageField);
        }

        private void HandleChestsState(int id)
        {
            // For an id outside 0..2 the guard skips the visual change, but OnDifficultyClicked
            // still raises the event and sets the prompt.
            if (_difficultyViewActions.ContainsKey(id))
            {
                _difficultyViewActions[id]();
            }
        }

        /// <summary>
        /// Each Set*Mode method posts "up" to the chosen button, "glow" to its container and "dim"
        /// to the other two, so only one container is sent "glow" per click.
        /// </summary>
        private void SetEasyMode()
        {
            Btn_easy_Up();
            EasyContainer_Glow();
            MediumContainer_Dim();
            HardContainer_Dim();
        }

        private void SetMediumMode()
        {
            Btn_medium_Up();
            MediumContainer_Glow();
            EasyContainer_Dim();
            HardContainer_Dim();
        }

        private void SetHardMode()
        {
            Btn_hard_Up();
            HardContainer_Glow();
            EasyContainer_Dim();
            MediumContainer_Dim();
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        public void Btn_info_Up()
        {
            _btn_info.PostStateMachineEvent("up");
        }

        public void EasyContainer_Intro()
        {
            _easyContainer.PostStateMachineEvent("intro");
        }

        public void EasyContainer_Glow()
        {
            _easyContainer.PostStateMachineEvent("glow");
        }

        public void EasyContainer_Dim()
        {
            _easyContainer.PostStateMachineEvent("dim");
        }

        public void Btn_easy_Up()
        {
            _btn_easy.PostStateMachineEvent("up");
        }

        public void Btn_easyviewJackpot_JackpotOff()
        {
            _btn_easyviewJackpot.PostStateMachineEvent("JackpotOff");
        }

        public void Btn_easyviewJackpot_JackpotOn()
        {
            _btn_easyviewJackpot.PostStateMachineEvent("jackpotOn");
        }

        public void ShimmerEasy_Default()
        {
            _shimmerEasy.PostStateMachineEvent("default");
        }

        public void ShimmerEasy_ShimmerHide()
        {
            _shimmerEasy.PostStateMachineEvent("shimmerHide");
        }

        public void MediumContainer_Intro()
        {
            _mediumContainer.PostStateMachineEvent("intro");
        }

        public void MediumContainer_Glow()
        {
            _mediumContainer.PostStateMachineEvent("glow");
        }

        public void MediumContainer_Dim()
        {
            _mediumContainer.PostStateMachineEvent("dim");
        }

        public void Btn_medium_Up()
        {
            _btn_medium.PostStateMachineEvent("up");
        }

        public void Btn_mediumviewJackpot_JackpotOff()
        {
            _btn_mediumviewJackpot.PostStateMachineEvent("jackpotOff");
        }

        public void Btn_mediumviewJackpot_JackpotOn()
        {
            _btn_mediumviewJackpot.PostStateMachineEvent("jackpotOn");
        }

        public void ShimmerMedium_Default()
        {
            _shimmerMedium.PostStateMachineEvent("default");
        }

        public void ShimmerMedium_ShimmerHide()
        {
            _shimmerMedium.PostStateMachineEvent("shimmerHide");
        }

        public void HardContainer_Intro()
        {
            _hardContainer.PostStateMachineEvent("intro");
        }

        public void HardContainer_Glow()
        {
            _hardContainer.PostStateMachineEvent("glow");
        }

        public void HardContainer_Dim()
        {
            _hardContainer.PostStateMachineEvent("dim");
        }

        public void Btn_hard_Up()
        {
            _btn_hard.PostStateMachineEvent("up");
        }

        public void Btn_hardviewJackpot_JackpotOff()
        {
            _btn_hardviewJackpot.PostStateMachineEvent("jackpotOff");
        }

        public void Btn_hardviewJackpot_JackpotOn()
        {
            _btn_hardviewJackpot.PostStateMachineEvent("jackpotOn");
        }

        public void ShimmerHard_Default()
        {
            _shimmerHard.PostStateMachineEvent("default");
        }

        public void ShimmerHard_ShimmerHide()
        {
            _shimmerHard.PostStateMachineEvent("shimmerHide");
        }

        public void Text_difficulty_Quest()
        {
            _text_difficulty.PostStateMachineEvent("quest");
        }

        public void Text_difficulty_Chapter()
        {
            _text_difficulty.PostStateMachineEvent("chapter");
        }

        protected override void InitializeComponents()
        {
            // Lookups run from the outside in: containers first, then the button inside each
            // container, then that button's "viewJackpot" node, then the chest, text, shimmer,
            // prize and level nodes under it. The ids "viewJackpot", "PrizeTxt" and "level" repeat
            // under each button, so each lookup must start from its own parent.
            _btn_close = _sceneObject.FindById<ButtonNode>("btn_close");
            _btn_info = _sceneObject.FindById<ButtonNode>("btn_info");
            _easyContainer = _sceneObject.FindById<ControlNode>("easyContainer");
            _mediumContainer = _sceneObject.FindById<ControlNode>("mediumContainer");
            _hardContainer = _sceneObject.FindById<ControlNode>("hardContainer");
            _text_difficulty = _sceneObject.FindById<ControlNode>("text_difficulty");
            _txtTap = _sceneObject.FindById<BitmapTextNode>("txtTap");
            _containerJackpotPanel = _sceneObject.FindById<ContainerNode>("containerJackpotPanel");
            _btn_easy = _easyContainer.FindById<ButtonNode>("btn_easy");
            _btn_medium = _mediumContainer.FindById<ButtonNode>("btn_medium");
            _btn_hard = _hardContainer.FindById<ButtonNode>("btn_hard");
            _btn_easyviewJackpot = _btn_easy.FindById<ControlNode>("viewJackpot");
            _btn_mediumviewJackpot = _btn_medium.FindById<ControlNode>("viewJackpot");
            _btn_hardviewJackpot = _btn_hard.FindById<ControlNode>("viewJackpot");
            _easyChest = _btn_easyviewJackpot.FindById<ContainerNode>("EasyChest");
            _txtEasyJackpot = _btn_easyviewJackpot.FindById<BitmapTextNode>("txtEasyJackpot");
            _shimmerEasy = _btn_easyviewJackpot.FindById<ControlNode>("shimmerEasy");
            _mediumChest = _btn_mediumviewJackpot.FindById<ContainerNode>("MediumChest");
            _txtMediumJackpot = _btn_mediumviewJackpot.FindById<BitmapTextNode>("txtMediumJackpot");
            _shimmerMedium = _btn_mediumviewJackpot.FindById<ControlNode>("shimmerMedium");
            _hardChest = _btn_hardviewJackpot.FindById<ContainerNode>("HardChest");
            _txtHardJackpot = _btn_hardviewJackpot.FindById<BitmapTextNode>("txtHardJackpot");
            _shimmerHard = _btn_hardviewJackpot.FindById<ControlNode>("shimmerHard");
            _btn_easyviewJackpotPrizeTxt = _btn_easyviewJackpot.FindById<BitmapTextNode>("PrizeTxt");
            _btn_mediumviewJackpotPrizeTxt = _btn_mediumviewJackpot.FindById<BitmapTextNode>("PrizeTxt");
            _btn_hardviewJackpotPrizeTxt = _btn_hardviewJackpot.FindById<BitmapTextNode>("PrizeTxt");
            _btn_easyviewJackpotlevel = _btn_easyviewJackpot.FindById<SpriteNode>("level");
            _btn_mediumviewJackpotlevel = _btn_mediumviewJackpot.FindById<SpriteNode>("level");
            _btn_hardviewJackpotlevel = _btn_hardviewJackpot.FindById<SpriteNode>("level");

            base.InitializeComponents();
        }
    }
}
