/*
 * Drives one auction bidder character through named state-machine events on two scene nodes: a
 * character node and a sound node. On initialization the character is put into idle at once, then
 * after a random wait it is sent empty followed by idle again; each instance draws its own wait,
 * so the restarts are spread out across instances. Bid plays the bid animation and, when asked,
 * sends the sound node off and then play. Both nodes are looked up in InitializeComponents, so the
 * event helpers need that to have run first.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Popup
{
    [SceneResource("Auction/MainScreen/sceneCharacter_1.object")]
    [MultiSceneResource(SceneVersion.v1_0_0, "Auction/MainScreen/sceneCharacter_1.object", "Auction/MainScreen/sceneCharacter_2.object", "Auction/MainScreen/sceneCharacter_3.object", "Auction/MainScreen/sceneCharacter_4.object", "Auction/MainScreen/sceneCharacter_5.object", "Auction/MainScreen/sceneCharacter_6.object", "Auction/MainScreen/sceneCharacter_7.object", "Auction/MainScreen/sceneCharacter_8.object", "Auction/MainScreen/sceneCharacter_9.object", "Auction/MainScreen/sceneCharacter_10.object", "Auction/MainScreen/sceneCharacter_11.object")]
    public class AuctionsBidderView : UIControlV3, IAuctionsBidder 
    {
        /// <summary>
        /// Equals the number of character scenes listed in the MultiSceneResource attribute above.
        /// </summary>
        public const int SupportedBiddersTypes = 11;
        /// <summary>
        /// Upper bound for the random wait passed to Delay in OnInitialize.
        /// </summary>
        private const int MaximumDelayBeforeIdle = 1500;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IRandomProvider _randomProvider;
        
        /// <summary>
        /// Null until InitializeComponents resolves it from the scene object.
        /// </summary>
        public ControlNode _character;
        public ControlNode _hereSound;

        public AuctionsBidderView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IDelayWrapper delayWrapper, IRandomProvider randomProvider)
            : base(rootNode, contentManager)
        {
            _delayWrapper = delayWrapper;
            _randomProvider = randomProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The character shows idle during the random wait, before the delayed empty and idle
            // pair arrives.
            Character_Idle();           
            // The wait is drawn from the random provider between 0 and MaximumDelayBeforeIdle.
            _delayWrapper
                .Delay(_randomProvider.GetInt(0, MaximumDelayBeforeIdle))
                .Then(() =>
                {
                    // Empty is posted before idle, in that order, once the wait completes.
                    Character_Empty();
                    Character_Idle();
                });
        }

        public void Bid(bool hasSound)
        {
            Character_AnimationBid();
            if (hasSound)
            {
                // The sound node goes through off before every play, including when the previous
                // play was triggered by an earlier bid.
                HereSound_Off();
                HereSound_Play();
            }
        }
        
        public void Character_Empty() => _character.PostStateMachineEvent("empty");
        
        public void Character_Idle() => _character.PostStateMachineEvent("idle");

        public void Character_AnimationBid() => _character.PostStateMachineEvent("animationBid");

        public void HereSound_Off() => _hereSound.PostStateMachineEvent("off");
        
        public void HereSound_Play() => _hereSound.PostStateMachineEvent("play");

        protected override void InitializeComponents()
        {
            // Lookups come before base.InitializeComponents, so the fields are set by the time
            // base initialization completes.
            _character = _sceneObject.FindById<ControlNode>("character");  
            _hereSound = _sceneObject.FindById<ControlNode>("hereSound");  
            base.InitializeComponents();
        }
    }
}
