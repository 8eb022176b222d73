/*
 * Runs a twelve-sector prize wheel popup. The caller sets it up through the With methods. The spin
 * button raises SpinClick, and the caller then calls Run to start the rotation and StopAt with the
 * winning sector and total reward. StopAt waits for the wheel to halt, plays the win effects,
 * picks a win panel by wedge type and starts the coin-count, particle and benefit animations side
 * by side. A coinsAmount event from the benefits node starts a second count from the base win
 * toward the boosted total, and the collect buttons come back only when that chain ends. Wheel
 * updates swing the ticker sprite and cycle tick sounds on every new sector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using DynamicConfig;
using Facebook.Ext.Scene.Entities;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Configuration;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Rotation;
using BRITEVEX.Shared.UI;
using BRITEVEX.Shared.Utils;
using BRITEVEX.SlotoCards.Crafting.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Crafting.UI
{
    [MultiSceneResource(
        SceneVersion.Ver2,
        new[]
        {
            "Collectibles/Crafting/Minigame/sceneCraftingMiniGame@.object",
            "SlotoCardsVer2/WoS/Minigame/sceneWoSMiniGame@.object"
        })]
    [SceneResource(
        "Collectibles/Crafting/Minigame/sceneCraftingMiniGame@.object",
        ScreenConstructor.BalanceIndication,
        SceneVersion.Ver2)]
    public class CraftingMiniGamePopup : PopupV3<CraftingPopupResult>, IBalanceIndication
    {
        // The first coin count starts from 100 rather than zero. For example, a 5,000 coin win
        // counts 100, …, 5,000 over the chosen duration.
        private const long AnimateWinAmountStartCoins = 100;
        // The coin count lasts 2,700 ms for a coins-only wedge. Any wedge that also carries a card
        // uses the 4,000 ms value instead.
        private const int CoinsAnimationDurationMs = 2700;
        private const int CoinsAnimationDurationWithCardMs = 4000;
        // This is subtracted once when either benefit is active, so a card wedge with a benefit
        // counts for 4000 - 700 = 3300 ms.
        private const int CoinsAnimationBenefitDurationMs = 700;
        // This is the duration of each benefit count run by StartCoinsCount, from the current win
        // amount to the boosted total.
        private const int CoinsAnimationBenefitsDurationMs = 1500;
        // The wheel has 360 / 30 = 12 sectors, matching the Sector_0 to Sector_11 nodes. The half
        // width of 15° shifts boundaries so that each sector is centred on a multiple of 30°.
        private const float OneSectorAngle = 30f;
        private const float HalfSectorAngle = OneSectorAngle/2f;
        // The ticker angle is always clamped to the range from -28° to 0°. Each update that leaves
        // it alone adds 18° back toward rest, so a full deflection of -28 returns as -10 and then
        // 0.
        private const float MaxLugDeflection = -28f;
        private const float LugResistence = 18f;
        // Indexed by rareness minus one, so rareness 1 to 5 selects stars_1 to stars_5. Any other
        // rareness leaves the stars unset.
        private static readonly string[] StarStates = { "stars_1", "stars_2", "stars_3", "stars_4", "stars_5" };
        public readonly BalanceIndicationAnimator BalanceIndicationAnimator;
        private readonly BonusRotationAnimation _craftRotationAnimation;
        // These tick sound events are posted in turn, one for each sector crossed, wrapping after
        // the third.
        private readonly string[] _soundTicStates;
        // The candidate start sectors. Through GetSectorAngle they map to the angles 0 or 360,
        // 330, 60, 90 and 30, so the wheel always starts within 90° of sector 0's position.
        private readonly static int[] StartSectors = {0, 1, 10, 9, 11};
    
        // Slot 0 receives the first benefit indication shown and slot 1 the second. The
        // album-complete indication moves to slot 0 when no special-card benefit exists.
        private readonly ControlNode[] _prizeIndicationCountainers;
        private readonly UIFactory _uiFactory;
        private readonly WebImageNode _backgroundImage;
        
        private CraftingWedgeModel[] _wedges;
        // This stays null until StopAt runs. CloseWithResult then falls back to BackToArena.
        private CraftingWedgeModel _winWedge;
        // This is the rounded coin value of the winning wedge. ShowBenefitOutAnimation raises it
        // between benefit steps so that each count starts where the last one ended.
        private double _winAmount;
        // This is the final reward passed to StopAt. It is lowered for a while when both benefits
        // apply so that the first benefit count stops at an intermediate total.
        private double _totalReward;
        private int _soundTicIndex;
        private int _previousSector;
        private bool _completeAlbumBenefitAvailable;
        private bool _specialCardsBenefitAvailable;
        private int _specialCardsBenefitPercentage;
        private int _completeAlbumBenefitPercentage;
        private AlbumCompleteBenefitIndication _completeAlbumBenefitIndication;
        private CardsBenefitIndication _specialCardsBenefitIndication;
        // This holds ShowCollectionWinPanel. StopAt calls it with the winning wedge type to choose
        // which win panel to show.
        private readonly Action<WedgesTypeEnum> _showWinPanelDefaultAction;
        
        #region Screen Components
        public ControlNode _miniGame;
        public ControlNode _spinPanel;
        public RenderTargetNode _particlesRT;
        public ControlNode _timerParticlesCoins;
        public ControlNode _timerParticlesCollectBtn;
        public ControlNode _timerParticlesCollectBtnWithCard;
        public ControlNode _prizeIndicationCountainer_0;
        public ControlNode _prizeIndicationCountainer_1;
        public ControlNode _soundWinPanel;
        public ControlNode _increasingSoundWithCard;
        public ControlNode _soundWheelTick;
        public ControlNode _soundWinWedge;
        public ControlNode _backgroundHolder;
        public ControlNode _lights;
        public ControlNode _innerWheel;
        public ControlNode _winParticles;
        public SpriteNode _ticker;
        public ControlNode _topStar;
        public ButtonNode _closeBtn;
        public ButtonNode _spinBtn;
        public BitmapTextNode _selectedStarsTxt;
        public BitmapTextNode _maxWinTxt;
        public ControlNode _benefitParticles;
        public ControlNode _benefitsAnimation;
        public ButtonNode _collectWithCardBtn;
        public ButtonNode _collectBtn;
        public TextureRendererNode _spinPanelParticles;
        public ControlNode _particlesRTParticles;
        public IReadOnlyCollection<BitmapTextNode> _spinPanelWinTxt;
        public ControlNode _goldenAnim;
        public ControlNode _sector_11;
        public ControlNode _sector_0;
        public ControlNode _sector_1;
        public ControlNode _sector_2;
        public ControlNode _sector_3;
        public ControlNode _sector_4;
        public ControlNode _sector_5;
        public ControlNode _sector_6;
        public ControlNode _sector_7;
        public ControlNode _sector_8;
        public ControlNode _sector_9;
        public ControlNode _sector_10;
        public ControlNode _shadow;
        public ControlNode _stopers;
        public TextureRendererNode _particles;
        public IReadOnlyCollection<BitmapTextNode> _spinBtnNumberOfStarsTxt;
        public IReadOnlyCollection<BitmapTextNode> _collectWithCardBtnNumberOfStarsTxt;
        public BitmapTextNode _collectBtnNumberOfStarsTxt;
        public BitmapTextNode _sector_11SectorTxt;
        public BitmapTextNode _sector_0SectorTxt;
        public BitmapTextNode _sector_1SectorTxt;
        public BitmapTextNode _sector_2SectorTxt;
        public BitmapTextNode _sector_3SectorTxt;
        public BitmapTextNode _sector_4SectorTxt;
        public BitmapTextNode _sector_5SectorTxt;
        public BitmapTextNode _sector_6SectorTxt;
        public BitmapTextNode _sector_7SectorTxt;
        public BitmapTextNode _sector_8SectorTxt;
        public BitmapTextNode _sector_9SectorTxt;
        public BitmapTextNode _sector_10SectorTxt;
        public ControlNode _sector_11CardContainer;
        public ControlNode _sector_0CardContainer;
        public ControlNode _sector_1CardContainer;
        public ControlNode _sector_2CardContainer;
        public ControlNode _sector_3CardContainer;
        public ControlNode _sector_4CardContainer;
        public ControlNode _sector_5CardContainer;
        public ControlNode _sector_6CardContainer;
        public ControlNode _sector_7CardContainer;
        public ControlNode _sector_8CardContainer;
        public ControlNode _sector_9CardContainer;
        public ControlNode _sector_10CardContainer;
        #endregion

        // Both events start with empty handlers, so raising them with no subscribers does not
        // throw a null reference.
        public event Action SpinClick = () => { };
        public event Action CollectButtonClick = () => { };
        ShinyIndicationType _shinyIndicationState;
        
        // This maps wedge types that carry a card to the event sent to the sector's card
        // container. Coins has no entry, so SetupSector sends nothing for it.
        private readonly Dictionary<WedgesTypeEnum, string> _triggerTypeDictionary;

        public CraftingMiniGamePopup(
            ContainerNode rootNode, 
            IHierarchicContentManager contentManager, 
            BalanceIndicationSettings balanceIndicationSettings,
            UIFactory uiFactory,
            WebImageLoader webImageLoader) :
            base(rootNode, contentManager)
        {
            // The body reads _innerWheel, _spinBtn, _collectBtn and other nodes that
            // InitializeComponents assigns. Those nodes must therefore be resolved before this
            // code runs.
            _uiFactory = uiFactory;
            _triggerTypeDictionary = new Dictionary<WedgesTypeEnum, string>();
            // The dictionary must be filled before WithWedges calls SetupSector, or card
            // containers would get no trigger.
            InitTriggerDictionary();
            WinParticles_HideParticles();
            BalanceIndicationAnimator = new BalanceIndicationAnimator(
                balanceIndicationSettings,
                screenType: BalanceIndicationScreen.CraftingMiniGame,
                caller: this,
                balanceIndications: this,
                linkToCollabable: false,
                indicationScale: 0.8f
            );
            // The spin lasts at least 4,000 ms. Every frame update is routed to OnWheelUpdate,
            // which drives the ticker and the tick sounds.
            _craftRotationAnimation = new BonusRotationAnimation(
                    game: Game,
                    parent: _innerWheel,
                    idleNodes: Array<SpriteNode>.Empty)
                {
                    MinTotalRotationDuration = 4000
                };
            _craftRotationAnimation.WheelUpdate += OnWheelUpdate;
            _spinBtn.Clicked += SpinButtonClick;
            _soundTicStates = new string[]
            {
                "sound_tick_one",
                "sound_tick_two",
                "sound_tick_three"
            };
            _prizeIndicationCountainers = new[] {_prizeIndicationCountainer_0, _prizeIndicationCountainer_1};
            // Each collect button disables itself before raising CollectButtonClick. Both buttons
            // raise the same event, and ShowBenefitOutAnimation re-enables them both.
            _collectBtn.Clicked += () =>
            {
                _collectBtn.Disabled  = true;
                CollectButtonClick();
            };
            _collectWithCardBtn.Clicked += () =>
            {
                _collectWithCardBtn.Disabled  = true;
                CollectButtonClick();
            };
            // Closing from the top button returns BackToAlbums. After a spin starts the button is
            // hidden, so only CloseWithResult can end the popup then.
            _closeBtn.Clicked += () => { DoClose(CraftingPopupResult.BackToAlbums); };
            // This needs _craftRotationAnimation, so it must stay after that object is created.
            SetRandomStartSector();
            SetupDisplayCoinsCounting();
            _backgroundImage = new WebImageNode(Game, webImageLoader) {SuppressEarlyClean = true};
            _backgroundHolder.AddChild(_backgroundImage);
            // The panel choice goes through this delegate field, so StopAt calls whatever it
            // holds. As set here, that is ShowCollectionWinPanel.
            _showWinPanelDefaultAction = ShowCollectionWinPanel;
        }
        // Sets the web image URL on the node created in the constructor and returns the popup so
        // that calls can be chained.
        public CraftingMiniGamePopup WithBackground(string url)
        {
            _backgroundImage.Url = url;
            return this;
        }

        // Starts the star animation, stops the golden glow, disables the spin button and hides
        // close. It then raises SpinClick so the owner can start the wheel with Run and later call
        // StopAt.
        private void SpinButtonClick()
        {
            TopStar_ShowStarAnim();
            GoldenAnim_HideGoldenAnim();
            SpinBtn_Dis();
            _spinBtn.Disabled = true;
            _closeBtn.Hidden = true;
            SpinClick();
        }

        public void Run()
        {
            _craftRotationAnimation.Run(WheelSpinDirection.Clockwise);
        }

        // The caller must have called WithWedges first, because winSectorId indexes _wedges
        // directly. Being async void, the method returns at its first await, and callers cannot
        // wait for the sequence to finish.
        public async void StopAt(int winSectorId, double totalReward)
        {
            // Both collect buttons stay disabled until the benefit chain started below finishes in
            // ShowBenefitOutAnimation.
            _collectBtn.Disabled = true;
            _collectWithCardBtn.Disabled = true;
            _winWedge = _wedges[winSectorId];
            // Rounds half away from zero, so wedge coins of 12.5 become 13.
            _winAmount = Math.Round(_winWedge.Coins, MidpointRounding.AwayFromZero);
            _totalReward = totalReward;
            // The stop angle is the sector index times 30°. For example, sector 3 stops at 90°,
            // and the shadow below is rotated to the same angle.
            await _craftRotationAnimation.Stop(winSectorId * OneSectorAngle);
            TopStar_ShowStarStatic();
            Lights_ShowLightsWin();
            _shadow.TransformModel.Angle = winSectorId * OneSectorAngle;
            Shadow_ShowFadeIn();
            ShowBoomAnimation(winSectorId);
            SoundWinWedge_Play();
            // Waits for the win particle state machine to finish before hiding the particles and
            // moving on to the panel and counting phase.
            await _winParticles.PostStateMachineEventAsync("ShowParticles");
            WinParticles_HideParticles();
            Lights_ShowLightsRotate();
            Shadow_ShowFadeOut();
            GoldenAnim_ShowGoldenAnim();
            _showWinPanelDefaultAction(_winWedge.Type);
            // These three tasks are started without awaiting, so they run at the same time. Only
            // the collect-button chain goes on to the benefit animations and re-enables the
            // buttons.
            ShowAfterCollectButtonAnimation(_winWedge.Type);
            ShowCoinsAnimation(_winWedge.Type);
            ShowCoinsParticles();
            PlayWinPanelSound();
        }

        private void PlayWinPanelSound()
        {
            _soundWinPanel.PostStateMachineEvent("play");
        }

        // A value of zero or below turns the album benefit off. This must be called before
        // WithSpecialCardBenefit, because that method reads the flag while building indications
        // and the boosted maximum win.
        public void WithAlbumCompleteBenefit(int percentAlbumComplete)
        {
            _completeAlbumBenefitPercentage = percentAlbumComplete;
            _completeAlbumBenefitAvailable = _completeAlbumBenefitPercentage > 0;
        }

        // A value of zero or below turns the special-card benefit off. The indications and max-win
        // text are still rebuilt here, so this call is what places any album-complete indication
        // too. WithShiny must come first for the shiny variant to be chosen.
        public void WithSpecialCardBenefit(int percentSpecialCards, int rareness, double maxWin, bool withPuzzle, bool isSlotoCardsV2)
        {
            _specialCardsBenefitPercentage = percentSpecialCards;
            _specialCardsBenefitAvailable = _specialCardsBenefitPercentage > 0;
            ShowBenefitIndication(rareness, maxWin, withPuzzle, isSlotoCardsV2);
        }

        public void WithShiny(ShinyIndicationType shinyIndicationState)
        {
            _shinyIndicationState = shinyIndicationState;
        }

        // The indication type is chosen in order: puzzle, then shiny when a shiny state is set,
        // then golden. The golden scene version depends on isSlotoCardsV2.
        private void ShowBenefitIndication(int rareness, double maxWin, bool isPuzzle, bool isSlotoCardsV2)
        {
            if (_specialCardsBenefitAvailable)
            {
                if (isPuzzle)
                {
                    _specialCardsBenefitIndication = _uiFactory.CreateAndInitialize<PuzzleCardsBenefitIndication>();
                }
                else if (_shinyIndicationState != ShinyIndicationType.None)
                {
                    var shinyCardsBenefitIndication = 
                        _uiFactory.CreateAndInitialize<ShinyCardsBenefitIndication>();
                    shinyCardsBenefitIndication.SetIndicationState(_shinyIndicationState);
                    _specialCardsBenefitIndication = shinyCardsBenefitIndication;
                }
                else
                {
                    _specialCardsBenefitIndication = isSlotoCardsV2 
                        ? _uiFactory.Create<GoldenCardsBenefitIndication, MultiSceneResourceAttribute>(true, SceneVersion.Ver2) 
                        : _uiFactory.Create<GoldenCardsBenefitIndication, MultiSceneResourceAttribute>(true, SceneVersion.Prod);
                }
                _specialCardsBenefitIndication.SetPercent(_specialCardsBenefitPercentage);
                // This checks both ends so that rareness 0 or values above 5 skip the stars
                // instead of indexing out of range.
                if (rareness >= 1 && rareness - 1 < StarStates.Length)
                {
                    _specialCardsBenefitIndication.SetStars(StarStates[rareness - 1]);
                }
                _prizeIndicationCountainers[0].AddChild(_specialCardsBenefitIndication);
                // When both benefits exist, the album indication takes the second slot. In the
                // branch below it takes the first.
                if (_completeAlbumBenefitAvailable)
                {
                    _completeAlbumBenefitIndication = _uiFactory.CreateAndInitialize<AlbumCompleteBenefitIndication>();
                    _completeAlbumBenefitIndication.SetPercent(_completeAlbumBenefitPercentage);
                    _prizeIndicationCountainers[1].AddChild(_completeAlbumBenefitIndication);
                }
            }
            else if (_completeAlbumBenefitAvailable)
            {
                _completeAlbumBenefitIndication = _uiFactory.CreateAndInitialize<AlbumCompleteBenefitIndication>();
                _completeAlbumBenefitIndication.SetPercent(_completeAlbumBenefitPercentage);
                _prizeIndicationCountainers[0].AddChild(_completeAlbumBenefitIndication);
            }

            // Both benefits are figured on the base maxWin, not compounded. For example, 10,000
            // with album 10% and special 20% gives 10,000 + 1,000 + 2,000 = 13,000. This replaces
            // the text set by WithCraftGame, so WithCraftGame must come earlier.
            var updatedMaxWin = maxWin;
            updatedMaxWin += _completeAlbumBenefitAvailable ? maxWin * _completeAlbumBenefitPercentage / 100 : 0;
            updatedMaxWin += _specialCardsBenefitAvailable ? maxWin * _specialCardsBenefitPercentage / 100 : 0;
            UpdateMaxWin(updatedMaxWin);
        }

        // This picks the duration by wedge type and the benefit reduction, waits for the particle
        // show and then counts the win text from 100 to the rounded win. For example, a
        // CoinsAndCard wedge with a benefit counts over 3,300 ms.
        private async Task ShowCoinsAnimation(WedgesTypeEnum winWedgesType)
        {
            var durationCoinsAnimation = winWedgesType == WedgesTypeEnum.Coins
                ? CoinsAnimationDurationMs
                : CoinsAnimationDurationWithCardMs;
            durationCoinsAnimation -= _completeAlbumBenefitAvailable || _specialCardsBenefitAvailable ? CoinsAnimationBenefitDurationMs : 0;
            IncreasingSoundWithCard_Play();
            BenefitParticles_Show();
            await _particlesRTParticles.PostStateMachineEventAsync("show");
            ParticlesRTParticles_Default();
            using (var animator = new Animator(FramePulse))
            {
                await animator.LinearInterpolationAsync(
                    durationCoinsAnimation, 
                    AnimateWinAmountStartCoins,
                    (long)_winAmount,
                    winValue =>
                    {
                        // Every WinTxt node found under the spin panel gets the same formatted
                        // value on each frame of the count.
                        _spinPanelWinTxt.Each(
                            winText => { winText.TextLineRenderer.Text = string.Format(AppResources.Crafting_Wheel_YouWonCoins, winValue.ToCommaSeparatedString()); });
                    }
                );
            }
            IncreasingSoundWithCard_Off();
        }

        // CoinsAndCard and CoinsAndChoosePackage share the card-package panel. Coins and any other
        // type fall through to the coins-only panel.
        private void ShowCollectionWinPanel(WedgesTypeEnum winWedgesType)
        {
            switch(winWedgesType)
            {
                case WedgesTypeEnum.CoinsAndCard:
                case WedgesTypeEnum.CoinsAndChoosePackage:
                    SpinPanel_ShowCollectionWinPanelWithCardPackage();
                    break;
                case WedgesTypeEnum.CoinsAndGoldenCard:
                    SpinPanel_ShowCollectionWinPanelWithGoldenCard();
                    break;
                case WedgesTypeEnum.CoinsAndWildCard:
                    SpinPanel_ShowCollectionWinPanelWithSelectYourCard();
                    break;
                default:
                    SpinPanel_ShowCollectionWinPanelWithCoins();
                    break;
            }
        }

        // Waits for the coin timer to start and then shows the render-target particles.
        private async Task ShowCoinsParticles()
        {
            await _timerParticlesCoins.PostStateMachineEventAsync("start");
            ParticlesRTParticles_Show();
            
        }

        // Waits on the timer that matches the wedge: coins-only or with card. It then replays the
        // particle show and goes on to the benefit animations, which re-enable the collect buttons
        // at the end.
        private async Task ShowAfterCollectButtonAnimation(WedgesTypeEnum winWedgesType)
        {
            await (winWedgesType == WedgesTypeEnum.Coins
                ? _timerParticlesCollectBtn.PostStateMachineEventAsync("start")
                : _timerParticlesCollectBtnWithCard.PostStateMachineEventAsync("start"));
            ParticlesRTParticles_Default();
            await _particlesRTParticles.PostStateMachineEventAsync("show");
            ParticlesRTParticles_Default();
            await ShowBenefitOutAnimation();
        }

        // The coinsAmount event from each benefit animation calls StartCoinsCount, which counts
        // from _winAmount to _totalReward. The two fields are set before each step so that each
        // count starts where the last ended.
        private async Task ShowBenefitOutAnimation()
        {
            if (_specialCardsBenefitAvailable)
            {
                // Keeps the full reward so it can be restored before the album step.
                var maxTotalReward = _totalReward;
                if (_specialCardsBenefitAvailable && _completeAlbumBenefitAvailable)
                {
                    // With both benefits, the first count stops after the special-card share. For
                    // example, a win of 1,000 with 20% gives 1,200, and the album step then counts
                    // from 1,200 to the full reward.
                    _totalReward = _winAmount + _winAmount * _specialCardsBenefitPercentage / 100;
                }
                _specialCardsBenefitIndication.CardsIndicationAnimationActive();
                await _benefitsAnimation.PostStateMachineEventAsync("prize_0");
                _specialCardsBenefitIndication.CardsIndicationAnimationDefault();
                if (_completeAlbumBenefitAvailable)
                {
                    _winAmount = _totalReward;
                    _totalReward = maxTotalReward;
                    await ShowAlbumCompleteBenefitAnimation("prize_1");
                }
            }
            else if (_completeAlbumBenefitAvailable)
            {
                await ShowAlbumCompleteBenefitAnimation("prize_0");
            }
            // This is the only place where the collect buttons are enabled again after StopAt.
            // With no benefits it runs right after the particle show.
            _collectBtn.Disabled = false;
            _collectWithCardBtn.Disabled = false;
        }

        private async Task ShowAlbumCompleteBenefitAnimation(string eventName)
        {
            _completeAlbumBenefitIndication.AlbumCompletedIndicationAnimation_Active();
            await _benefitsAnimation.PostStateMachineEventAsync(eventName);
            _completeAlbumBenefitIndication.AlbumCompletedIndicationAnimation_Default();
        }
        
        // Takes the first item from GetNRandomItems as an index into StartSectors, so that item
        // must lie from 0 to 4.
        private void SetRandomStartSector()
        {
            var rnd = new RandomGenerator().GetNRandomItems(1, StartSectors.Length).First();
            var sectorId = StartSectors[rnd];
        
            _craftRotationAnimation.SetStartWheelAngle(GetSectorAngle(sectorId));
            // The previous sector is seeded from the start angle so that the first wheel update
            // does not play a tick before any sector has changed.
            _previousSector = ConvertAnglesToSector(GetSectorAngle(sectorId));
        }

        // The sector angle is (12 - sectorId) × 30°, clamped to 0 to 360. For example, sector 1
        // gives 330° and sector 10 gives 60°. Converting these back with ConvertAnglesToSector
        // returns the same sector, and sector 0 maps back to 0 whether the angle is 0 or 360.
        private static float GetSectorAngle(int sectorId)
        {
            return MathHelper.Clamp(BonusRotationAnimation.Get360BasedAngle((12 - sectorId) * OneSectorAngle), 0, 360);
        }

        // Plays the winning sector's animation by finding the node Sector_{id} under the inner
        // wheel. A sector id with no such node fails here.
        private void ShowBoomAnimation(int sectorId)
        {
            _innerWheel.FindById<ControlNode>($"Sector_{sectorId}").StateMachine
                .SendEvent(new ParamEvent<string>("ShowAnimation"));
        }

        // Moves the ticker sprite like a flexing lug and plays a tick whenever the sector under
        // the pointer changes.
        private void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            // This is the offset within the current 30° sector. For example, angle 110 gives 20,
            // so the distance is 15 - 20 = -5, which passes the first test and bends the ticker.
            var sectorLimdAngle = angle % OneSectorAngle;
            var distFromLimd = HalfSectorAngle - sectorLimdAngle;
            if (distFromLimd <= 3.5f || OneSectorAngle - Math.Abs(distFromLimd) <= 5f)
            {
                // While in contact, the ticker bends by velocity × 10 and stays clamped to -28° to
                // 0°. With velocity 1 and a resting ticker the new angle is -10.
                var newAngle = _ticker.TransformModel.Angle - velocity * 10f;
                _ticker.TransformModel.Angle = MathHelper.Clamp(newAngle, MaxLugDeflection, 0);
            }
            else
            {
                // Outside contact, the ticker springs back 18° each update toward 0. For example,
                // angle 100 gives offset 10 and distance 5, which takes this branch.
                var newAngle = _ticker.TransformModel.Angle + LugResistence;
                _ticker.TransformModel.Angle = MathHelper.Clamp(newAngle, MaxLugDeflection, 0);
            }
            var currSector = ConvertAnglesToSector(angle);
            if (_previousSector != currSector)
            {
                PlayTicStates();
                _previousSector = currSector;
            }
        }

        // Posts off first and then the next tick state, so each sector crossing plays a sound. The
        // index cycles 0, 1, 2 and then back to 0.
        private void PlayTicStates()
        {
            _soundWheelTick.PostStateMachineEvent("off");
            _soundWheelTick.PostStateMachineEvent(_soundTicStates[_soundTicIndex]);
            _soundTicIndex++;
            if (_soundTicIndex == _soundTicStates.Length)
            {
                _soundTicIndex = 0;
            }
        }

        // Adds 15° so that each sector is centred on a multiple of 30°. Negative angles get one
        // wrap of 360. The result is then reversed with 12 - n, except for 0. For example, 330
        // becomes 345, which gives index 11 and sector 1, and -40 becomes -25, then 335, which
        // also gives sector 1.
        private static int ConvertAnglesToSector(float rotation)
        {
            rotation += HalfSectorAngle;
            if (rotation < 0f)
            {
                rotation = 360 + rotation;
            }

            rotation = rotation % 360;
            var currSector = (int) (rotation / OneSectorAngle);
            return (currSector != 0 ? 12 - currSector : 0);
        }

        private void InitTriggerDictionary()
        {
            _triggerTypeDictionary.Add(WedgesTypeEnum.CoinsAndCard, "ShowCardPackage");
            _triggerTypeDictionary.Add(WedgesTypeEnum.CoinsAndGoldenCard, "ShowGoldenCard");
            _triggerTypeDictionary.Add(WedgesTypeEnum.CoinsAndWildCard, "ShowSelectYourCard");
            _triggerTypeDictionary.Add(WedgesTypeEnum.CoinsAndChoosePackage, "ShowCardPackage");
        }
        
        // The WheelUpdate handler is removed before the animation is disposed, so the disposed
        // animation holds no reference back to this popup.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _craftRotationAnimation.WheelUpdate -= OnWheelUpdate;
                _craftRotationAnimation.Dispose();
                BalanceIndicationAnimator.Dispose();
            }
            base.Dispose(disposing);
        }
        
        // Shows the selected star count and the base maximum win. A later WithSpecialCardBenefit
        // call replaces the max-win text with the boosted value.
        public CraftingMiniGamePopup WithCraftGame(CraftingPreviewModel game, int userSelectedStars)
        {
            _selectedStarsTxt.TextLineRenderer.Text = userSelectedStars.ToCommaSeparatedString();
            UpdateMaxWin(game.MaxWin);
            return this;
        }

        private void UpdateMaxWin(double value)
        {
            _maxWinTxt.TextLineRenderer.Text = string.Format(AppResources.Crafting_Wheel_WinUpTo, value.ToCommaSeparatedString());
        }

        // Stores the wedges that StopAt indexes by sector id and fills the sector labels. Entry i
        // drives the node Sector_i, so the array must have no more than twelve entries.
        public void WithWedges(CraftingWedgeModel[] wedges)
        {
            _wedges = wedges;
            SetupSector();
        }

        private void SetupSector()
        {
            for (var i = 0; i < _wedges.Length; i++)
            {
                var sectorNode = _innerWheel.FindById<AbstractNode>("Sector_" + i);
                var numberOfStarsTxt = sectorNode.FindById<BitmapTextNode>("SectorTxt");
                numberOfStarsTxt.TextLineRenderer.Text = _wedges[i].Coins.ToCommaSeparatedString();
                var cardContainer = sectorNode.FindById<ControlNode>("CardContainer");
                
                // Coins-only wedges hide the card container. Types listed in the trigger
                // dictionary get a show event, and any other non-coins type stays visible with no
                // event.
                cardContainer.Hidden = _wedges[i].Type == WedgesTypeEnum.Coins;
                if (_triggerTypeDictionary.TryGetValue(_wedges[i].Type, out var trigger))
                {
                    cardContainer.PostStateMachineEvent(trigger);
                }
            }
        }

        
        public void FadeOutAction()
        {
        }

        public void MoneyAnim()
        {
        }

        public void PlayCoinsSound()
        {
        }

        public void DisableButtons()
        {
            _collectBtn.Disabled = true;
        }

        // With no winning wedge yet, or a wedge other than wildcard or choose-package, the result
        // is BackToArena. The two special results let the caller follow up on those rewards.
        public void CloseWithResult()
        {
            var result = CraftingPopupResult.BackToArena;
            if (_winWedge != null)
            {
                if (_winWedge.Type == WedgesTypeEnum.CoinsAndWildCard)
                {
                    result = CraftingPopupResult.BackToArenaAfterWildCard;
                }
                else if (_winWedge.Type == WedgesTypeEnum.CoinsAndChoosePackage)
                {
                    result = CraftingPopupResult.BackToArenaAfterChoosePackage;
                }
            }
            DoClose(result);
        }

        // Returns a configuration with animation turned off for the balance indication on this
        // screen.
        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
        {
            return new BalanceIndicationConfiguration()
            {
                IsAnimEnabled = false
            };
        }
        
        // Registers a filter on the benefits animation node so that an event named coinsAmount,
        // raised during the prize_0 or prize_1 animation, starts StartCoinsCount.
        private void SetupDisplayCoinsCounting()
        {
            var startDisplayCoinsAnimationEventFilter = new EventFilterByEventName("coinsAmount", StartCoinsCount);
            _benefitsAnimation.EventFilters.Add(startDisplayCoinsAnimationEventFilter);
        }

        // Counts the win text from _winAmount to _totalReward over 1,500 ms.
        // ShowBenefitOutAnimation must have set both fields before the benefit animation raises
        // coinsAmount.
        private async void StartCoinsCount()
        {
            IncreasingSoundWithCard_SoundIncreasing();
            using (var animator = new Animator(FramePulse))
            {
                await animator.LinearInterpolationAsync(
                    CoinsAnimationBenefitsDurationMs,
                    (long)_winAmount,
                    (long)_totalReward,
                    winValue =>
                    {
                        _spinPanelWinTxt.Each(
                            winText => { winText.TextLineRenderer.Text = string.Format(AppResources.Crafting_Wheel_YouWonCoins, winValue.ToCommaSeparatedString()); });
                    }
                );
            }
            IncreasingSoundWithCard_Off();
        }

        #region Animations

        // Each method in this region posts one named event to one scene node's state machine and
        // does nothing else. Event names must match those defined in the scene file.
        public void Lights_ShowLightsRotate()
        {
            _lights.PostStateMachineEvent("ShowLightsRotate");
        }
        
        public void Lights_ShowLightsWin()
        {
            _lights.PostStateMachineEvent("ShowLightsWin");
        }
        
        public void GoldenAnim_ShowGoldenAnim()
        {
            _goldenAnim.PostStateMachineEvent("ShowGoldenAnim");
        }
        
        public void GoldenAnim_HideGoldenAnim()
        {
            _goldenAnim.PostStateMachineEvent("HideGoldenAnim");
        }
        
        public void Sector_11_ShowStatic()
        {
            _sector_11.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_11_ShowAnimation()
        {
            _sector_11.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_11CardContainer_ShowGoldenCard()
        {
            _sector_11CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_11CardContainer_ShowCardPackage()
        {
            _sector_11CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_11CardContainer_ShowSelectYourCard()
        {
            _sector_11CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_0_ShowStatic()
        {
            _sector_0.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_0_ShowAnimation()
        {
            _sector_0.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_0CardContainer_ShowGoldenCard()
        {
            _sector_0CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_0CardContainer_ShowCardPackage()
        {
            _sector_0CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_0CardContainer_ShowSelectYourCard()
        {
            _sector_0CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_1_ShowStatic()
        {
            _sector_1.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_1_ShowAnimation()
        {
            _sector_1.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_1CardContainer_ShowGoldenCard()
        {
            _sector_1CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_1CardContainer_ShowCardPackage()
        {
            _sector_1CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_1CardContainer_ShowSelectYourCard()
        {
            _sector_1CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_2_ShowStatic()
        {
            _sector_2.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_2_ShowAnimation()
        {
            _sector_2.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_2CardContainer_ShowGoldenCard()
        {
            _sector_2CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_2CardContainer_ShowCardPackage()
        {
            _sector_2CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_2CardContainer_ShowSelectYourCard()
        {
            _sector_2CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_3_ShowStatic()
        {
            _sector_3.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_3_ShowAnimation()
        {
            _sector_3.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_3CardContainer_ShowGoldenCard()
        {
            _sector_3CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_3CardContainer_ShowCardPackage()
        {
            _sector_3CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_3CardContainer_ShowSelectYourCard()
        {
            _sector_3CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_4_ShowStatic()
        {
            _sector_4.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_4_ShowAnimation()
        {
            _sector_4.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_4CardContainer_ShowGoldenCard()
        {
            _sector_4CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_4CardContainer_ShowCardPackage()
        {
            _sector_4CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_4CardContainer_ShowSelectYourCard()
        {
            _sector_4CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_5_ShowStatic()
        {
            _sector_5.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_5_ShowAnimation()
        {
            _sector_5.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_5CardContainer_ShowGoldenCard()
        {
            _sector_5CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_5CardContainer_ShowCardPackage()
        {
            _sector_5CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_5CardContainer_ShowSelectYourCard()
        {
            _sector_5CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_6_ShowStatic()
        {
            _sector_6.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_6_ShowAnimation()
        {
            _sector_6.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_6CardContainer_ShowGoldenCard()
        {
            _sector_6CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_6CardContainer_ShowCardPackage()
        {
            _sector_6CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_6CardContainer_ShowSelectYourCard()
        {
            _sector_6CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_7_ShowStatic()
        {
            _sector_7.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_7_ShowAnimation()
        {
            _sector_7.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_7CardContainer_ShowGoldenCard()
        {
            _sector_7CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_7CardContainer_ShowCardPackage()
        {
            _sector_7CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_7CardContainer_ShowSelectYourCard()
        {
            _sector_7CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_8_ShowStatic()
        {
            _sector_8.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_8_ShowAnimation()
        {
            _sector_8.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_8CardContainer_ShowGoldenCard()
        {
            _sector_8CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_8CardContainer_ShowCardPackage()
        {
            _sector_8CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_8CardContainer_ShowSelectYourCard()
        {
            _sector_8CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_9_ShowStatic()
        {
            _sector_9.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_9_ShowAnimation()
        {
            _sector_9.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_9CardContainer_ShowGoldenCard()
        {
            _sector_9CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_9CardContainer_ShowCardPackage()
        {
            _sector_9CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_9CardContainer_ShowSelectYourCard()
        {
            _sector_9CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Sector_10_ShowStatic()
        {
            _sector_10.PostStateMachineEvent("ShowStatic");
        }
        
        public void Sector_10_ShowAnimation()
        {
            _sector_10.PostStateMachineEvent("ShowAnimation");
        }
        
        public void Sector_10CardContainer_ShowGoldenCard()
        {
            _sector_10CardContainer.PostStateMachineEvent("ShowGoldenCard");
        }
        
        public void Sector_10CardContainer_ShowCardPackage()
        {
            _sector_10CardContainer.PostStateMachineEvent("ShowCardPackage");
        }
        
        public void Sector_10CardContainer_ShowSelectYourCard()
        {
            _sector_10CardContainer.PostStateMachineEvent("ShowSelectYourCard");
        }
        
        public void Shadow_Hide()
        {
            _shadow.PostStateMachineEvent("Hide");
        }
        
        public void Shadow_ShowFadeIn()
        {
            _shadow.PostStateMachineEvent("ShowFadeIn");
        }
        
        public void Shadow_ShowFadeOut()
        {
            _shadow.PostStateMachineEvent("ShowFadeOut");
        }
        
        public void WinParticles_ShowParticles()
        {
            _winParticles.PostStateMachineEvent("ShowParticles");
        }
        
        public void WinParticles_HideParticles()
        {
            _winParticles.PostStateMachineEvent("HideParticles");
        }
        
        public void TopStar_ShowStarStatic()
        {
            _topStar.PostStateMachineEvent("ShowStarStatic");
        }
        
        public void TopStar_ShowStarAnim()
        {
            _topStar.PostStateMachineEvent("ShowStarAnim");
        }
        
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        
        public void SpinPanel_ShowSpinPanel()
        {
            _spinPanel.PostStateMachineEvent("ShowSpinPanel");
        }
        
        public void SpinPanel_ShowWinPanelWithGoldenCard()
        {
            _spinPanel.PostStateMachineEvent("ShowWinPanelWithGoldenCard");
        }
        
        public void SpinPanel_ShowWinPanelWithCardPackage()
        {
            _spinPanel.PostStateMachineEvent("ShowWinPanelWithCardPackage");
        }
        
        public void SpinPanel_ShowWinPanelWithCoins()
        {
            _spinPanel.PostStateMachineEvent("ShowWinPanelWithCoins");
        }
        
        public void SpinPanel_ShowCollectionWinPanelWithGoldenCard()
        {
            _spinPanel.PostStateMachineEvent("ShowCollectionWinPanelWithGoldenCard");
        }
        
        public void SpinPanel_ShowCollectionWinPanelWithCardPackage()
        {
            _spinPanel.PostStateMachineEvent("ShowCollectionWinPanelWithCardPackage");
        }
        
        public void SpinPanel_ShowCollectionWinPanelWithSelectYourCard()
        {
            _spinPanel.PostStateMachineEvent("ShowCollectionWinPanelWithSelectYourCard");
        }
        
        public void SpinPanel_ShowCollectionWinPanelWithCoins()
        {
            _spinPanel.PostStateMachineEvent("ShowCollectionWinPanelWithCoins");
        }
        
        public void SpinBtn_NoSoundHover()
        {
            _spinBtn.PostStateMachineEvent("noSoundHover");
        }
        
        public void SpinBtn_YesSoundHover()
        {
            _spinBtn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }
        
        public void SpinBtn_Dis()
        {
            _spinBtn.PostStateMachineEvent("dis");
        }
        
        public void BenefitParticles_Hide()
        {
            _benefitParticles.PostStateMachineEvent("hide");
        }
        
        public void BenefitParticles_Show()
        {
            _benefitParticles.PostStateMachineEvent("show");
        }
        
        public void BenefitsAnimation_Off()
        {
            _benefitsAnimation.PostStateMachineEvent("off");
        }
        
        public void BenefitsAnimation_Prize0()
        {
            _benefitsAnimation.PostStateMachineEvent("prize_0");
        }
        
        public void BenefitsAnimation_Prize1()
        {
            _benefitsAnimation.PostStateMachineEvent("prize_1");
        }
        
        public void CollectWithCardBtn_NoSoundHover()
        {
            _collectWithCardBtn.PostStateMachineEvent("noSoundHover");
        }
        
        public void CollectWithCardBtn_YesSoundHover()
        {
            _collectWithCardBtn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void CollectWithCardBtn_Up()
        {
            _collectWithCardBtn.PostStateMachineEvent("up");
        }
        
        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }
        
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
        
        public void ParticlesRTParticles_Default()
        {
            _particlesRTParticles.PostStateMachineEvent("default");
        }
        
        public void ParticlesRTParticles_Show()
        {
            _particlesRTParticles.PostStateMachineEvent("show");
        }
        
        public void TimerParticlesCoins_Default()
        {
            _timerParticlesCoins.PostStateMachineEvent("default");
        }
        
        public void TimerParticlesCoins_Start()
        {
            _timerParticlesCoins.PostStateMachineEvent("start");
        }
        
        public void TimerParticlesCollectBtn_Default()
        {
            _timerParticlesCollectBtn.PostStateMachineEvent("default");
        }
        
        public void TimerParticlesCollectBtn_Start()
        {
            _timerParticlesCollectBtn.PostStateMachineEvent("start");
        }
        
        public void TimerParticlesCollectBtnWithCard_Default()
        {
            _timerParticlesCollectBtnWithCard.PostStateMachineEvent("default");
        }
        
        public void TimerParticlesCollectBtnWithCard_Start()
        {
            _timerParticlesCollectBtnWithCard.PostStateMachineEvent("start");
        }
        
        public void SoundWinPanel_Off()
        {
            _soundWinPanel.PostStateMachineEvent("off");
        }
        
        public void SoundWinPanel_Play()
        {
            _soundWinPanel.PostStateMachineEvent("play");
        }
        
        public void SoundWinPanel_SoundWinPanel()
        {
            _soundWinPanel.PostStateMachineEvent("sound_win_panel");
        }
        
        public void IncreasingSoundWithCard_Off()
        {
            _increasingSoundWithCard.PostStateMachineEvent("off");
        }
        
        public void IncreasingSoundWithCard_Play()
        {
            _increasingSoundWithCard.PostStateMachineEvent("play");
        }
        
        public void IncreasingSoundWithCard_SoundIncreasing()
        {
            _increasingSoundWithCard.PostStateMachineEvent("sound_increasing");
        }
        
        public void SoundWheelTick_Off()
        {
            _soundWheelTick.PostStateMachineEvent("off");
        }
        
        public void SoundWheelTick_SoundTickOne()
        {
            _soundWheelTick.PostStateMachineEvent("sound_tick_one");
        }
        
        public void SoundWheelTick_SoundTickTwo()
        {
            _soundWheelTick.PostStateMachineEvent("sound_tick_two");
        }
        
        public void SoundWheelTick_SoundTickThree()
        {
            _soundWheelTick.PostStateMachineEvent("sound_tick_three");
        }
        
        public void SoundWinWedge_Off()
        {
            _soundWinWedge.PostStateMachineEvent("off");
        }
        
        public void SoundWinWedge_Play()
        {
            _soundWinWedge.PostStateMachineEvent("play");
        }
        #endregion

        // Resolves scene nodes by id. Nested lookups search inside parents found earlier in this
        // method, such as _miniGame, _spinPanel, _innerWheel and _particlesRT, so moving a line
        // above its parent's lookup would search a null node.
        protected override void InitializeComponents()
        {
            _miniGame = _sceneObject.FindById<ControlNode>("MiniGame");
            _spinPanel = _sceneObject.FindById<ControlNode>("SpinPanel");
            _particlesRT = _sceneObject.FindById<RenderTargetNode>("ParticlesRT");
            _timerParticlesCoins = _sceneObject.FindById<ControlNode>("TimerParticlesCoins");
            _timerParticlesCollectBtn = _sceneObject.FindById<ControlNode>("TimerParticlesCollectBtn");
            _timerParticlesCollectBtnWithCard = _sceneObject.FindById<ControlNode>("TimerParticlesCollectBtnWithCard");
            _prizeIndicationCountainer_0 = _sceneObject.FindById<ControlNode>("PrizeIndicationCountainer_0");
            _prizeIndicationCountainer_1 = _sceneObject.FindById<ControlNode>("PrizeIndicationCountainer_1");
            _soundWinPanel = _sceneObject.FindById<ControlNode>("SoundWinPanel");
            _increasingSoundWithCard = _sceneObject.FindById<ControlNode>("IncreasingSoundWithCard");
            _soundWheelTick = _sceneObject.FindById<ControlNode>("SoundWheelTick");
            _soundWinWedge = _sceneObject.FindById<ControlNode>("SoundWinWedge");
            _backgroundHolder = _miniGame.FindById<ControlNode>("BackgroundHolder");
            _lights = _miniGame.FindById<ControlNode>("Lights");
            _innerWheel = _miniGame.FindById<ControlNode>("InnerWheel");
            _winParticles = _miniGame.FindById<ControlNode>("WinParticles");
            _ticker = _miniGame.FindById<SpriteNode>("Ticker");
            _topStar = _miniGame.FindById<ControlNode>("TopStar");
            _closeBtn = _miniGame.FindById<ButtonNode>("CloseBtn");
            _spinBtn = _spinPanel.FindById<ButtonNode>("SpinBtn");
            _selectedStarsTxt = _spinPanel.FindById<BitmapTextNode>("SelectedStarsTxt");
            _maxWinTxt = _spinPanel.FindById<BitmapTextNode>("MaxWinTxt");
            _benefitParticles = _spinPanel.FindById<ControlNode>("BenefitParticles");
            _benefitsAnimation = _spinPanel.FindById<ControlNode>("BenefitsAnimation");
            _collectWithCardBtn = _spinPanel.FindById<ButtonNode>("CollectWithCardBtn");
            _collectBtn = _spinPanel.FindById<ButtonNode>("CollectBtn");
            _spinPanelParticles = _spinPanel.FindById<TextureRendererNode>("Particles");
            _particlesRTParticles = _particlesRT.FindById<ControlNode>("Particles");
            // FindAllById collects every WinTxt node, so each copy of the win label shows the same
            // count.
            _spinPanelWinTxt = _spinPanel.FindAllById<BitmapTextNode>("WinTxt");
            _goldenAnim = _innerWheel.FindById<ControlNode>("GoldenAnim");
            _sector_11 = _innerWheel.FindById<ControlNode>("Sector_11");
            _sector_0 = _innerWheel.FindById<ControlNode>("Sector_0");
            _sector_1 = _innerWheel.FindById<ControlNode>("Sector_1");
            _sector_2 = _innerWheel.FindById<ControlNode>("Sector_2");
            _sector_3 = _innerWheel.FindById<ControlNode>("Sector_3");
            _sector_4 = _innerWheel.FindById<ControlNode>("Sector_4");
            _sector_5 = _innerWheel.FindById<ControlNode>("Sector_5");
            _sector_6 = _innerWheel.FindById<ControlNode>("Sector_6");
            _sector_7 = _innerWheel.FindById<ControlNode>("Sector_7");
            _sector_8 = _innerWheel.FindById<ControlNode>("Sector_8");
            _sector_9 = _innerWheel.FindById<ControlNode>("Sector_9");
            _sector_10 = _innerWheel.FindById<ControlNode>("Sector_10");
            _shadow = _innerWheel.FindById<ControlNode>("Shadow");
            _stopers = _innerWheel.FindById<ControlNode>("Stopers");
            _particles = _benefitParticles.FindById<TextureRendererNode>("Particles");
            _spinBtnNumberOfStarsTxt = _spinBtn.FindAllById<BitmapTextNode>("NumberOfStarsTxt");
            _collectWithCardBtnNumberOfStarsTxt = _collectWithCardBtn.FindAllById<BitmapTextNode>("NumberOfStarsTxt");
            _collectBtnNumberOfStarsTxt = _collectBtn.FindById<BitmapTextNode>("NumberOfStarsTxt");
            _sector_11SectorTxt = _sector_11.FindById<BitmapTextNode>("SectorTxt");
            _sector_0SectorTxt = _sector_0.FindById<BitmapTextNode>("SectorTxt");
            _sector_1SectorTxt = _sector_1.FindById<BitmapTextNode>("SectorTxt");
            _sector_2SectorTxt = _sector_2.FindById<BitmapTextNode>("SectorTxt");
            _sector_3SectorTxt = _sector_3.FindById<BitmapTextNode>("SectorTxt");
            _sector_4SectorTxt = _sector_4.FindById<BitmapTextNode>("SectorTxt");
            _sector_5SectorTxt = _sector_5.FindById<BitmapTextNode>("SectorTxt");
            _sector_6SectorTxt = _sector_6.FindById<BitmapTextNode>("SectorTxt");
            _sector_7SectorTxt = _sector_7.FindById<BitmapTextNode>("SectorTxt");
            _sector_8SectorTxt = _sector_8.FindById<BitmapTextNode>("SectorTxt");
            _sector_9SectorTxt = _sector_9.FindById<BitmapTextNode>("SectorTxt");
            _sector_10SectorTxt = _sector_10.FindById<BitmapTextNode>("SectorTxt");
            _sector_11CardContainer = _sector_11.FindById<ControlNode>("CardContainer");
            _sector_0CardContainer = _sector_0.FindById<ControlNode>("CardContainer");
            _sector_1CardContainer = _sector_1.FindById<ControlNode>("CardContainer");
            _sector_2CardContainer = _sector_2.FindById<ControlNode>("CardContainer");
            _sector_3CardContainer = _sector_3.FindById<ControlNode>("CardContainer");
            _sector_4CardContainer = _sector_4.FindById<ControlNode>("CardContainer");
            _sector_5CardContainer = _sector_5.FindById<ControlNode>("CardContainer");
            _sector_6CardContainer = _sector_6.FindById<ControlNode>("CardContainer");
            _sector_7CardContainer = _sector_7.FindById<ControlNode>("CardContainer");
            _sector_8CardContainer = _sector_8.FindById<ControlNode>("CardContainer");
            _sector_9CardContainer = _sector_9.FindById<ControlNode>("CardContainer");
            _sector_10CardContainer = _sector_10.FindById<ControlNode>("CardContainer");
            // The base initialization runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
