/*
 * Shows one slot-machine step on the adventures map: its icon, lock and completion poses,
 * promotion badges and a download preloader. SetModel looks up the game for the step's machine id,
 * resets the widgets to default and subscribes to the game's Refreshed event for badges. While the
 * game's ProgressState is not Completed, SetModel also polls it every frame through FramePulse to
 * drive the preloader. SwitchState plays awaited transitions into Current or Completed, while the
 * SetState overrides set the matching resting poses. Dispose detaches both subscriptions.
 */
using System;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Scene.Events;
using Monosyne.Scene.V3.Events;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.DynamicAssets.API;
using RemoteResources;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using XLog;

namespace BRITEVEX.Adventures.View.Map
{

    [SceneResource("Adventures/Map/sceneMachinesIcon.object", ScreenConstructor.Native, SceneVersion.Version3)]
    public class AdventuresMapGameStation : AdventuresMapStation, ICustomizableViewItem
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresMapGameStation");

        private readonly IGamesProvider _gamesProvider;
        /// <summary>
        /// Created in the constructor rather than found in the scene; the custom graphic handler
        /// for this machine loads its image stream into this node.
        /// </summary>
        private readonly ImageStreamNode _stationIcon;
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        /// <summary>
        /// Built in SetModel, so it is null until a model is set; it then holds one entry, keyed by
        /// the machine id as a string.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private MachineStepModel _machineStepModel;
        private GameModel _gameModel;
        /// <summary>
        /// The last download state the preloader reacted to. OnFramePulsate compares it with the
        /// game's live state, so the start and finish animations play once per change and not on
        /// every frame.
        /// </summary>
        private ProgressState _gameDownloadState;

        public ControlNode _test;
        public ControlNode _circle;
        public SpriteNode _bg;
        public ControlNode _completed;
        public ControlNode _icon;
        public ControlNode _locked;
        public ButtonNode _btnSpin;
        public SpriteNode _timer_completed;
        public ControlNode _preloader;
        public ContainerNode _placeMachinesIcon;
        public SpriteNode _gameManiaLogo;
        public SpriteNode _aceSlotoCard;
        public SpriteNode _doubleXP;
        public SpriteNode _cashBlastLogo;
        public BitmapTextNode _preloaderTxtFinish;
        public ProgressBarNode _preloaderProgress;
        public ContainerNode _placeMachinesIconPlaceMachinesIcon;
        public BitmapTextNode _preloaderTxt;

        public MachineStepModel MachineStepModel
        {
            get { return _machineStepModel; }
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        public AdventuresMapGameStation(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IGamesProvider gamesProvider)
            : base(rootNode, contentManager)
        {
            _timer_completed.Visible = false;
            _gamesProvider = gamesProvider;
            _stationIcon = new ImageStreamNode(Game);
            _placeMachinesIcon.AddChild(_stationIcon);
            _btnSpin.Clicked += OnStationClick;
            // The chained assignment gives both progress labels the same percent format, and
            // OnFramePulsate later sets only the number; for example, 42 renders as 42%.
            _preloaderTxt.TextLineRenderer.Format =
                _preloaderTxtFinish.TextLineRenderer.Format = "{0}%";
        }

        public override void SetModel(StepModel model)
        {
            _machineStepModel = (MachineStepModel) model;
            _gameModel = _gamesProvider.GamesRepository.GetById(_machineStepModel.MachineId);
            if (_gameModel != null)
            {
                // A game that is already downloaded needs no preloader, so polling starts only for
                // other states. Because the recorded state starts at Awaiting, nothing is shown
                // until the game first reports Repeated.
                if (_gameModel.ProgressState != ProgressState.Completed)
                {
                    _gameDownloadState = ProgressState.Awaiting;
                    // This subscription is removed when progress reaches Completed or the view is
                    // disposed. If SetModel is called again before that, a second subscription is added.
                    FramePulse.FramePulsate += OnFramePulsate;
                }

                UpdateAdditionalIndicationsVisibility();
                // Badge flags are re-read from the step model each time the game refreshes;
                // Dispose removes this handler.
                _gameModel.Refreshed += UpdateAdditionalIndicationsVisibility;
            }
            else
            {
                // When no game is found, neither event is subscribed, the badges keep their scene
                // defaults, and Dispose has nothing to detach.
                Log.Warn(string.Format("No machine info for {0}", _machineStepModel.MachineId));
            }

            // Replaced on each call. The single entry maps the machine id to loading the delivered
            // stream as a custom image into the station icon.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {
                    _machineStepModel.MachineId.ToString(), x => x.AddCustomImage(_stationIcon, ComponentRemoveMode.SoftDelete)
                }
            };

            // Every animated part is reset before the base implementation runs, so no pose from
            // earlier events carries into the new model.
            BtnSpin_Default();
            Locked_Default();
            Completed_Default();
            Circle_Default();

            base.SetModel(model);
        }

        public override void InitAnimation()
        {
            Test_MoveIcon();
        }

        public override void ShowStatic()
        {
            Test_StaticIcon();
        }

        protected override void SetStateCurrent()
        {
            Icon_Static();
            BtnSpin_Up();
            Circle_Show();
        }

        protected override void SetStateLocked()
        {
            Icon_Lock();
            Locked_Static();
        }

        protected override void SetStateCompleted()
        {
            Completed_Static();
        }

        public override async Task SwitchState(AdventuresStepState state)
        {
            // The button stays disabled for the whole transition, and only SwitchToCurrent enables
            // it again. Any other target state therefore leaves it disabled, and the model state
            // is written only after the awaited animations finish.
            _btnSpin.Disabled = true;
            switch (state)
            {
                case AdventuresStepState.Completed:
                    await SwitchToCompleted();
                    break;

                case AdventuresStepState.Current:
                    await SwitchToCurrent();
                    break;
            }

            Model.State = state;
        }

        private async Task SwitchToCurrent()
        {
            Icon_Static();
            Locked_Unlock();
            // Posted with the async variant so that BtnSpin_Up follows only after the appearance
            // animation ends; BtnSpin_Appearance would not wait.
            await _btnSpin.PostStateMachineEventAsync("appearance");
            BtnSpin_Up();
            Circle_Show();
            _btnSpin.Disabled = false;
        }

        private async Task SwitchToCompleted()
        {
            // The button and circle go back to default at once; the complete animation is then
            // awaited, so callers resume only after it finishes.
            BtnSpin_Default();
            Circle_Default();
            Icon_Complete();
            await _completed.PostStateMachineEventAsync("complete");
        }

        protected override void OnLockedStationClick()
        {
            Locked_Static();
            Locked_Locked();
        }

        private void OnFramePulsate(float frameTime)
        {
            // Starting from Awaiting, nothing happens until the game reports Repeated. On the
            // first Repeated frame the start animation plays and Repeated is recorded. Falling
            // back to Awaiting plays the finish animation and resets the record. Completed plays
            // the finish animation and stops the polling.
            switch (_gameModel.ProgressState)
            {
                case ProgressState.Completed:
                    FramePulse.FramePulsate -= OnFramePulsate;
                    Preloader_ShowFinishAnimation();
                    break;
                case ProgressState.Awaiting:
                    if (_gameModel.ProgressState != _gameDownloadState)
                    {
                        Preloader_ShowFinishAnimation();
                        _gameDownloadState = ProgressState.Awaiting;
                    }
                    break;
                case ProgressState.Repeated:
                    if (_gameModel.ProgressState != _gameDownloadState)
                    {
                        Preloader_ShowStartAnimation();
                        _gameDownloadState = ProgressState.Repeated;
                    }
                    // Progress is treated as a 0–1 fraction, and the cast truncates: 0.427 gives
                    // 42 and 0.999 gives 99, so the labels show 100% only when Progress is exactly
                    // 1.
                    _preloaderProgress.Numeric.Value = _gameModel.Progress;
                    _preloaderTxt.TextLineRenderer.Number =
                        _preloaderTxtFinish.TextLineRenderer.Number = (int) (_gameModel.Progress*100);
                    break;
            }
        }

        private void UpdateAdditionalIndicationsVisibility()
        {
            // Both logos depend on GameMania, and the two CashBlast conditions exclude each other,
            // so at most one of them is visible. GameMania with CashBlast shows only the cash
            // blast logo, and CashBlast without GameMania shows neither.
            _cashBlastLogo.Hidden = !(_machineStepModel.IsGameMania && _machineStepModel.IsCashBlast);
            _gameManiaLogo.Hidden = !(_machineStepModel.IsGameMania && !_machineStepModel.IsCashBlast);
            _aceSlotoCard.Hidden = !_machineStepModel.IsAceSlotoCard;
            _doubleXP.Hidden = !_machineStepModel.IsDoubleXp;
        }

        /// <summary>
        /// Detaches the Refreshed and frame handlers so the game model and the frame pulse do not
        /// keep this view alive after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The null check matches SetModel, which subscribes to neither event when the
            // repository returns no game.
            if (disposing && _gameModel != null)
            {
                _gameModel.Refreshed -= UpdateAdditionalIndicationsVisibility;
                FramePulse.FramePulsate -= OnFramePulsate;
            }
        }

        public void Test_Default()
        {
            _test.PostStateMachineEvent("default");
        }

        public void Test_MoveIcon()
        {
            _test.PostStateMachineEvent("moveIcon");
        }

        public void Test_StaticIcon()
        {
            _test.PostStateMachineEvent("staticIcon");
        }

        public void Circle_Default()
        {
            _circle.PostStateMachineEvent("default");
        }

        public void Circle_Show()
        {
            _circle.PostStateMachineEvent("show");
        }

        public void Completed_Default()
        {
            _completed.PostStateMachineEvent("default");
        }

        public void Completed_Static()
        {
            _completed.PostStateMachineEvent("static");
        }

        public void Completed_Complete()
        {
            _completed.PostStateMachineEvent("complete");
        }

        public void Icon_Static()
        {
            _icon.PostStateMachineEvent("static");
        }

        public void Icon_Lock()
        {
            _icon.PostStateMachineEvent("lock");
        }

        public void Icon_Complete()
        {
            _icon.PostStateMachineEvent("complete");
        }

        public void Icon_Unlock()
        {
            _icon.PostStateMachineEvent("unlock");
        }

        public void Locked_Default()
        {
            _locked.PostStateMachineEvent("default");
        }

        public void Locked_Locked()
        {
            _locked.PostStateMachineEvent("locked");
        }

        public void Locked_Static()
        {
            _locked.PostStateMachineEvent("static");
        }

        public void Locked_Unlock()
        {
            _locked.PostStateMachineEvent("unlock");
        }

        public void BtnSpin_NoSoundHover()
        {
            _btnSpin.PostStateMachineEvent("noSoundHover");
        }

        public void BtnSpin_YesSoundHover()
        {
            _btnSpin.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnSpin_Default()
        {
            _btnSpin.PostStateMachineEvent("default");
        }

        public void BtnSpin_Appearance()
        {
            _btnSpin.PostStateMachineEvent("appearance");
        }

        public void BtnSpin_Up()
        {
            _btnSpin.PostStateMachineEvent("up");
        }

        public void Preloader_ShowEmpty()
        {
            _preloader.PostStateMachineEvent("ShowEmpty");
        }

        public void Preloader_ShowStartAnimation()
        {
            _preloader.PostStateMachineEvent("ShowStartAnimation");
        }

        public void Preloader_ShowProgress()
        {
            _preloader.PostStateMachineEvent("ShowProgress");
        }

        public void Preloader_ShowFinishAnimation()
        {
            _preloader.PostStateMachineEvent("ShowFinishAnimation");
        }

        protected override void InitializeComponents()
        {
            // These lookups follow the scene hierarchy: most nodes sit under Test, and the badges
            // and icon container sit under icon. PlaceMachinesIcon is found again nested inside
            // itself, and PreloaderTxt lives inside the progress bar. The base call runs last.
            _test = _sceneObject.FindById<ControlNode>("Test");
            _circle = _test.FindById<ControlNode>("circle");
            _bg = _test.FindById<SpriteNode>("bg");
            _completed = _test.FindById<ControlNode>("Completed");
            _icon = _test.FindById<ControlNode>("icon");
            _locked = _test.FindById<ControlNode>("Locked");
            _btnSpin = _test.FindById<ButtonNode>("btnSpin");
            _timer_completed = _test.FindById<SpriteNode>("timer_completed");
            _preloader = _test.FindById<ControlNode>("Preloader");
            _placeMachinesIcon = _icon.FindById<ContainerNode>("PlaceMachinesIcon");
            _gameManiaLogo = _icon.FindById<SpriteNode>("GameManiaLogo");
            _aceSlotoCard = _icon.FindById<SpriteNode>("AceSlotoCard");
            _doubleXP = _icon.FindById<SpriteNode>("doubleXP");
            _cashBlastLogo = _icon.FindById<SpriteNode>("CashBlastLogo");
            _preloaderTxtFinish = _preloader.FindById<BitmapTextNode>("PreloaderTxtFinish");
            _preloaderProgress = _preloader.FindById<ProgressBarNode>("PreloaderProgress");
            _placeMachinesIconPlaceMachinesIcon = _placeMachinesIcon.FindById<ContainerNode>("PlaceMachinesIcon");
            _preloaderTxt = _preloaderProgress.FindById<BitmapTextNode>("PreloaderTxt");
            base.InitializeComponents();
        }
    }
}
