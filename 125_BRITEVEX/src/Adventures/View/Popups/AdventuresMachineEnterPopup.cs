/*
 * Builds the popup offered before playing a machine, listing up to three missions. The constructor
 * numbers the three mission slots 1 to 3 and routes both play now and close to the popup's close
 * handling. SetData clamps the achievement list to MaxMissions and posts the matching one, two or
 * three state to the missions node. It also fills that many descriptions and registers a
 * graphic-asset handler under the caller's asset name that places the image into the icon
 * container. SetAdditionalIndicationsVisibility toggles badge sprites from a MachineStepModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;
using Monosyne.Ext;
using Monosyne.Renderers;
using System;
using SF.Common.Services;
using SF.Common.View.Customization;
using BRITEVEX.Achievement;
using Monosyne.Components;
using Monosyne.Scene.V3.BackgroundImage;

namespace BRITEVEX.Adventures.View.Popups
{
    [SceneResource("Adventures/Popups/MachineEnter/sceneMachineEnterPopup@.object", constructor: ScreenConstructor.Default)]
    public class AdventuresMachineEnterPopup : PopupV3<Unit>, ICustomizableViewItem
    {
        /// <summary>
        /// Null until SetData runs; then it has one entry keyed by the assetName argument.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Caps the missions shown; it matches the three slot nodes, the three state actions and
        /// the three text fields used in SetData.
        /// </summary>
        const int MaxMissions = 3;
        /// <summary>
        /// Never filled in this class, so it stays an empty map.
        /// </summary>
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();        

        public ContainerNode _icon_container;
        public SpriteNode _aceSlotoCard;
        public SpriteNode _doubleXP;
        public SpriteNode _gameManiaLogo;
        public SpriteNode _cashBlastLogo;
        public ControlNode _missions;
        public BitmapTextNode _txt_gameName;
        public ButtonNode _btn_playNow;
        public ButtonNode _btn_close;
        public ColorCorrectionNode _mission0;
        public ColorCorrectionNode _mission1;
        public ColorCorrectionNode _mission2;
        public BitmapTextNode _mission0txt_missionNumber;
        public BitmapTextNode _mission1txt_missionNumber;
        public BitmapTextNode _mission2txt_missionNumber;
        public BitmapTextNode _mission0txt_mission;
        public BitmapTextNode _mission1txt_mission;
        public BitmapTextNode _mission2txt_mission;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }
        
        public AdventuresMachineEnterPopup(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {           
            // Slot numbers are fixed text set once; SetData only changes the mission descriptions.
            _mission0txt_missionNumber.TextLineRenderer.Text = "1";
            _mission1txt_missionNumber.TextLineRenderer.Text = "2";
            _mission2txt_missionNumber.TextLineRenderer.Text = "3";
            
            HandleCloseButton(_btn_close);
            // Play now goes through the same close handling as close.
            HandleCloseButton(_btn_playNow);
        }

        public void SetData(
            AchievementModel[] achievementDto,
            string machineName,
            string assetName)
        {
            // Achievements beyond three are ignored: five achievements give missionsCount 3, two
            // give 2.
            var missionsCount = Math.Min(achievementDto.Length, MaxMissions);

            var stateActions = new Action[]{Missions_One, Missions_Two, Missions_Three};
            // Entries line up by position, so slot i shows achievementDto[i].Description.
            var texts = new [] { _mission0txt_mission, _mission1txt_mission, _mission2txt_mission };

            // The localized format string receives the machine name as argument 0.
            _txt_gameName.TextLineRenderer.Text = string.Format(AppResources.Adventures_Machine_Enter_Text, machineName);
            
            // Indexed by missionsCount - 1, so 1 posts "one", 2 posts "two" and 3 posts "three";
            // an empty array gives index -1 and throws IndexOutOfRangeException before the mission
            // texts or the asset handler are set.
            stateActions[missionsCount - 1]();
            
            // Only the first missionsCount slots are written; with two missions the third slot
            // keeps its previous text.
            for (int i = 0; i < missionsCount;i++)
            {
                texts[i].TextLineRenderer.Text = achievementDto[i].Description;
            }
            
            // Replaces any previous handler map, so only the latest assetName is served; unlike
            // the complete popup, the key comes from the caller rather than from a machine id.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {
                    assetName,
                    x =>
                    {
                        x.AddCustomImage(_icon_container, ComponentRemoveMode.Destroy);
                    }
                }
            };
        }

        /// <summary>
        /// Same rules as the complete popup: the cash blast and game mania logos show only with
        /// IsGameMania and never together, while the card and double XP sprites follow their own
        /// flags.
        /// </summary>
        public void SetAdditionalIndicationsVisibility(MachineStepModel machineStepModel)
        {
            _cashBlastLogo.Hidden = !(machineStepModel.IsGameMania && machineStepModel.IsCashBlast);
            _gameManiaLogo.Hidden = !(machineStepModel.IsGameMania && !machineStepModel.IsCashBlast);
            _aceSlotoCard.Hidden = !machineStepModel.IsAceSlotoCard;
            _doubleXP.Hidden = !machineStepModel.IsDoubleXp;
        }

        public void Missions_One()
        {
            _missions.PostStateMachineEvent("one");
        }

        public void Missions_Two()
        {
            _missions.PostStateMachineEvent("two");
        }

        public void Missions_Three()
        {
            _missions.PostStateMachineEvent("three");
        }

        public void Btn_playNow_NoSoundHover()
        {
            _btn_playNow.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_playNow_YesSoundHover()
        {
            _btn_playNow.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_playNow_Up()
        {
            _btn_playNow.PostStateMachineEvent("up");
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _icon_container = _sceneObject.FindById<ContainerNode>("icon_container");
            _aceSlotoCard = _sceneObject.FindById<SpriteNode>("AceSlotoCard");
            _doubleXP = _sceneObject.FindById<SpriteNode>("doubleXP");
            _gameManiaLogo = _sceneObject.FindById<SpriteNode>("GameManiaLogo");
            _cashBlastLogo = _sceneObject.FindById<SpriteNode>("CashBlastLogo");
            _missions = _sceneObject.FindById<ControlNode>("missions");
            _txt_gameName = _sceneObject.FindById<BitmapTextNode>("txt_gameName");
            _btn_playNow = _sceneObject.FindById<ButtonNode>("btn_playNow");
            _btn_close = _sceneObject.FindById<ButtonNode>("btn_close");
            // The three mission slots are found under the missions node, and each slot's two texts
            // under that slot, since every slot reuses the same child ids.
            _mission0 = _missions.FindById<ColorCorrectionNode>("mission0");
            _mission1 = _missions.FindById<ColorCorrectionNode>("mission1");
            _mission2 = _missions.FindById<ColorCorrectionNode>("mission2");
            _mission0txt_missionNumber = _mission0.FindById<BitmapTextNode>("txt_missionNumber");
            _mission1txt_missionNumber = _mission1.FindById<BitmapTextNode>("txt_missionNumber");
            _mission2txt_missionNumber = _mission2.FindById<BitmapTextNode>("txt_missionNumber");
            _mission0txt_mission = _mission0.FindById<BitmapTextNode>("txt_mission");
            _mission1txt_mission = _mission1.FindById<BitmapTextNode>("txt_mission");
            _mission2txt_mission = _mission2.FindById<BitmapTextNode>("txt_mission");
            
            base.InitializeComponents();
        }
    }
}
