/*
 * Shows the machine-completed popup for one MachineStepModel. SetData writes the machine name and
 * registers a graphic-asset handler, keyed by the machine id, that places the delivered image into
 * the icon container. SetAdditionalIndicationsVisibility toggles the badge sprites from the
 * model's flags. Close and collect both end the popup the same way, and the Btn_* methods only
 * post visual state events to their buttons.
 */
using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.DynamicAssets.API;
using Monosyne.Ext;
using Monosyne.Renderers;
using System;
using SF.Common.Services;
using SF.Common.View.Customization;
using BRITEVEX.Achievement;
using Monosyne.Components;
using Monosyne.Scene.V3.BackgroundImage;
using BRITEVEX.TextResources;

namespace BRITEVEX.Adventures.View.Popups
{
    [SceneResource("Adventures/Popups/MachinesCompleted/sceneGreatJobPopup@.object", constructor: ScreenConstructor.Default)]
    public class AdventuresMachineCompletePopup : PopupV3<Unit>, ICustomizableViewItem 
    {
        /// <summary>
        /// Null until SetData runs; after it, holds exactly one entry keyed by the machine id
        /// string.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Stays empty: no text asset handler is registered anywhere in this class.
        /// </summary>
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();        

        public BitmapTextNode _txt_gameName;
        public ContainerNode _icon_container;
        public SpriteNode _aceSlotoCard;
        public SpriteNode _doubleXP;
        public SpriteNode _gameManiaLogo;
        public SpriteNode _cashBlastLogo;
        public ButtonNode _btn_close;
        public ButtonNode _btn_collect;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }
        
        public AdventuresMachineCompletePopup(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {
            // Both buttons are handed to the same close handling, so collect and close end the
            // popup alike.
            HandleCloseButton(_btn_close);
            HandleCloseButton(_btn_collect);
        }

        public void SetData(MachineStepModel machineStepModel)
        {
            // The id's string form is the key under which the custom image asset is looked up, for
            // example id 42 gives key "42".
            var assetName = machineStepModel.MachineId.ToString();

            _txt_gameName.TextLineRenderer.Text = machineStepModel.Name;

            // Replaces any earlier handler map, so a second SetData call leaves only the latest
            // machine's key.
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
        /// The two logos are mutually exclusive: with IsGameMania set, IsCashBlast picks the cash
        /// blast logo, otherwise the game mania logo; without IsGameMania both stay hidden. The
        /// card and double XP sprites follow their own flags independently.
        /// </summary>
        public void SetAdditionalIndicationsVisibility(MachineStepModel machineStepModel)
        {
            _cashBlastLogo.Hidden = !(machineStepModel.IsGameMania && machineStepModel.IsCashBlast);
            _gameManiaLogo.Hidden = !(machineStepModel.IsGameMania && !machineStepModel.IsCashBlast);
            _aceSlotoCard.Hidden = !machineStepModel.IsAceSlotoCard;
            _doubleXP.Hidden = !machineStepModel.IsDoubleXp;
        }

        public void Btn_close_NoSoundHover()
        {
            _btn_close.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_close_YesSoundHover()
        {
            _btn_close.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        public void Btn_collect_NoSoundHover()
        {
            _btn_collect.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_collect_YesSoundHover()
        {
            _btn_collect.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_collect_Up()
        {
            _btn_collect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Looks up each node from the scene object by id; the constructor's close handling uses
        /// the two buttons found here.
        /// </summary>
        protected override void InitializeComponents()
        {
            _txt_gameName = _sceneObject.FindById<BitmapTextNode>("txt_gameName");
            _icon_container = _sceneObject.FindById<ContainerNode>("icon_container");
            _aceSlotoCard = _sceneObject.FindById<SpriteNode>("AceSlotoCard");
            _doubleXP = _sceneObject.FindById<SpriteNode>("doubleXP");
            _gameManiaLogo = _sceneObject.FindById<SpriteNode>("GameManiaLogo");
            _cashBlastLogo = _sceneObject.FindById<SpriteNode>("CashBlastLogo");
            _btn_close = _sceneObject.FindById<ButtonNode>("btn_close");
            _btn_collect = _sceneObject.FindById<ButtonNode>("btn_collect");

            base.InitializeComponents();
        }
    }
}
