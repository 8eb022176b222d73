/*
 * View for the auction introduction popup, driven by posting named state-machine events. It binds
 * the welcome-logo scene, its curtain rig and two curtain sound nodes. Show starts the logo
 * animation and returns a task the caller can await, while Hide closes the popup with the Close
 * result. InitializeComponents must have run before any event method is called, since each of them
 * posts to a node that it assigns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Popup.Intro
{
    [SceneResource("Auction/Popups/CaseFull/sceneAuctionWelcomeLogoFirstAppearance.object", ScreenConstructor.Full)]
    public class AuctionsIntroductionPopup : AuctionsPopupBase, IAuctionsIntroductionPopup, IPresenterView
    {
        /// <summary>
        /// Animated logo node; it contains the curtains subtree and receives the showLogo and empty
        /// events.
        /// </summary>
        public ControlNode _auctionWelcomeLogo;
        /// <summary>
        /// Two sound nodes found directly under the scene root, each toggled with play and off
        /// events.
        /// </summary>
        public ControlNode _casefullPopupSoundCurtains_Logo_OUT;
        public ControlNode _casefullPopupSoundCurtains_Logo_IN;
        /// <summary>
        /// Curtain rig, found under the logo. Its state machine takes the IN, OUT and WIDE_IN_OUT
        /// events and their repeat forms.
        /// </summary>
        public ControlNode _curtains;
        public ContainerNode _root;
        /// <summary>
        /// These three are collections because FindAllById returns every node under the curtains
        /// with the given id, not just one.
        /// </summary>
        public IReadOnlyCollection<TexturedSkinnerNode> _curtainsleft;
        public IReadOnlyCollection<TexturedMeshNode> _curtainstop_shed_right;
        public IReadOnlyCollection<TexturedSkinnerNode> _curtainstop_right;
        /// <summary>
        /// The bone and top nodes form chains in which each node is found under the one before it;
        /// InitializeComponents shows the parent of each.
        /// </summary>
        public ContainerNode _bone_RIGHT;
        public ContainerNode _top_right;
        public ContainerNode _bone_LEFT;
        public ContainerNode _top_left;
        public ContainerNode _bone2;
        public ContainerNode _bone6;
        public ContainerNode _bone11;
        public ContainerNode _top_right2;
        public ContainerNode _top_right3;
        public ContainerNode _bone51;
        public ContainerNode _bone55;
        public ContainerNode _bone60;
        public ContainerNode _top_right5;
        public ContainerNode _top_right6;
        public ContainerNode _bone3;
        public ContainerNode _bone7;
        public ContainerNode _bone12;
        public ContainerNode _bone52;
        public ContainerNode _bone56;
        public ContainerNode _bone61;
        public ContainerNode _bone4;
        public ContainerNode _bone8;
        public ContainerNode _bone13;
        public ContainerNode _bone53;
        public ContainerNode _bone57;
        public ContainerNode _bone62;
        public ContainerNode _bone5;
        public ContainerNode _bone9;
        public ContainerNode _bone14;
        public ContainerNode _bone54;
        public ContainerNode _bone58;
        public ContainerNode _bone63;
        public ContainerNode _bone10;
        public ContainerNode _bone15;
        public ContainerNode _bone59;
        public ContainerNode _bone64;
        public ContainerNode _bone16;
        public ContainerNode _bone65;
        public ContainerNode _bone17;
        public ContainerNode _bone66;
        public ContainerNode _bone18;
        public ContainerNode _bone67;

        /// <summary>
        /// Passes 10000 on to AuctionsPopupBase; the body adds nothing, so all setup comes from the
        /// base and InitializeComponents.
        /// </summary>
        public AuctionsIntroductionPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager, 10000)
        {
   
        }

        /// <summary>
        /// Returns the task from the async post so a caller can await it.
        /// AuctionWelcomeLogo_ShowLogo posts the same showLogo event but gives nothing to wait on.
        /// </summary>
        public Task Show()
        {
            return _auctionWelcomeLogo.PostStateMachineEventAsync("showLogo");
        }

        /// <summary>
        /// Closing goes through the base DoClose with the Close result rather than through a
        /// state-machine event.
        /// </summary>
        public void Hide()
        {
            DoClose(AuctionsPopupResult.Close);
        }

        #region Components Methods

        public void AuctionWelcomeLogo_Empty()
        {
            _auctionWelcomeLogo.PostStateMachineEvent("empty");
        }

        public void AuctionWelcomeLogo_ShowLogo()
        {
            _auctionWelcomeLogo.PostStateMachineEvent("showLogo");
        }

        /// <summary>
        /// Each method below posts a fixed string, and the string, not the method name, is what the
        /// state machine sees. For example, Curtains_CurtainsOUT sends "Curtains_OUT".
        /// </summary>
        public void Curtains_Default()
        {
            _curtains.PostStateMachineEvent("default");
        }

        public void Curtains_CurtainsOUT()
        {
            _curtains.PostStateMachineEvent("Curtains_OUT");
        }

        public void Curtains_WIDEINOUT()
        {
            _curtains.PostStateMachineEvent("WIDE_IN_OUT");
        }

        public void Curtains_CurtainsIN()
        {
            _curtains.PostStateMachineEvent("Curtains_IN");
        }

        /// <summary>
        /// Repeat variants send a separate event with a _repeat suffix rather than reposting the
        /// plain one.
        /// </summary>
        public void Curtains_CurtainsINRepeat()
        {
            _curtains.PostStateMachineEvent("Curtains_IN_repeat");
        }

        public void Curtains_CurtainsOUTRepeat()
        {
            _curtains.PostStateMachineEvent("Curtains_OUT_repeat");
        }

        public void Curtains_WIDEINOUTRepeat()
        {
            _curtains.PostStateMachineEvent("WIDE_IN_OUT_repeat");
        }

        /// <summary>
        /// The OUT and IN sound nodes are separate, so posting off to one leaves the other's state
        /// unchanged.
        /// </summary>
        public void CasefullPopupSoundCurtains_Logo_OUT_Off()
        {
            _casefullPopupSoundCurtains_Logo_OUT.PostStateMachineEvent("off");
        }

        public void CasefullPopupSoundCurtains_Logo_OUT_Play()
        {
            _casefullPopupSoundCurtains_Logo_OUT.PostStateMachineEvent("play");
        }

        public void CasefullPopupSoundCurtains_Logo_IN_Off()
        {
            _casefullPopupSoundCurtains_Logo_IN.PostStateMachineEvent("off");
        }

        public void CasefullPopupSoundCurtains_Logo_IN_Play()
        {
            _casefullPopupSoundCurtains_Logo_IN.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _auctionWelcomeLogo = _sceneObject.FindById<ControlNode>("auctionWelcomeLogo");
            _casefullPopupSoundCurtains_Logo_OUT = _sceneObject.FindById<ControlNode>("casefullPopupSoundCurtains_Logo_OUT");
            _casefullPopupSoundCurtains_Logo_IN = _sceneObject.FindById<ControlNode>("casefullPopupSoundCurtains_Logo_IN");
            // Curtains are found under the logo rather than the scene root, and root is found
            // under curtains. Both lines must therefore follow the logo lookup.
            _curtains = _auctionWelcomeLogo.FindById<ControlNode>("curtains");
            _root = _curtains.FindById<ContainerNode>("root");
            // The id top_right is used twice: here for every skinner node with that id under the
            // curtains, and below for a single container under root.
            _curtainsleft = _curtains.FindAllById<TexturedSkinnerNode>("left");
            _curtainstop_shed_right = _curtains.FindAllById<TexturedMeshNode>("top_shed_right");
            _curtainstop_right = _curtains.FindAllById<TexturedSkinnerNode>("top_right");
            // On the right side, bone_RIGHT holds chains starting at bone2, bone6 and bone11, and
            // top_right holds top_right2 and top_right3. The left side has the same shape:
            // bone_LEFT holds bone51, bone55 and bone60, and top_left holds top_right5 and
            // top_right6.
            _bone_RIGHT = _root.FindById<ContainerNode>("bone_RIGHT");
            _top_right = _root.FindById<ContainerNode>("top_right");
            _bone_LEFT = _root.FindById<ContainerNode>("bone_LEFT");
            _top_left = _root.FindById<ContainerNode>("top_left");
            _bone2 = _bone_RIGHT.FindById<ContainerNode>("bone2");
            _bone6 = _bone_RIGHT.FindById<ContainerNode>("bone6");
            _bone11 = _bone_RIGHT.FindById<ContainerNode>("bone11");
            _top_right2 = _top_right.FindById<ContainerNode>("top_right2");
            _top_right3 = _top_right.FindById<ContainerNode>("top_right3");
            _bone51 = _bone_LEFT.FindById<ContainerNode>("bone51");
            _bone55 = _bone_LEFT.FindById<ContainerNode>("bone55");
            _bone60 = _bone_LEFT.FindById<ContainerNode>("bone60");
            _top_right5 = _top_left.FindById<ContainerNode>("top_right5");
            _top_right6 = _top_left.FindById<ContainerNode>("top_right6");
            // From here on, each bone is looked up under a parent found earlier. This gives the
            // chains 2 to 5, 6 to 10, 11 to 18, 51 to 54, 55 to 59 and 60 to 67. A line can only
            // be moved to a point after the line that assigns its parent.
            _bone3 = _bone2.FindById<ContainerNode>("bone3");
            _bone7 = _bone6.FindById<ContainerNode>("bone7");
            _bone12 = _bone11.FindById<ContainerNode>("bone12");
            _bone52 = _bone51.FindById<ContainerNode>("bone52");
            _bone56 = _bone55.FindById<ContainerNode>("bone56");
            _bone61 = _bone60.FindById<ContainerNode>("bone61");
            _bone4 = _bone3.FindById<ContainerNode>("bone4");
            _bone8 = _bone7.FindById<ContainerNode>("bone8");
            _bone13 = _bone12.FindById<ContainerNode>("bone13");
            _bone53 = _bone52.FindById<ContainerNode>("bone53");
            _bone57 = _bone56.FindById<ContainerNode>("bone57");
            _bone62 = _bone61.FindById<ContainerNode>("bone62");
            _bone5 = _bone4.FindById<ContainerNode>("bone5");
            _bone9 = _bone8.FindById<ContainerNode>("bone9");
            _bone14 = _bone13.FindById<ContainerNode>("bone14");
            _bone54 = _bone53.FindById<ContainerNode>("bone54");
            _bone58 = _bone57.FindById<ContainerNode>("bone58");
            _bone63 = _bone62.FindById<ContainerNode>("bone63");
            _bone10 = _bone9.FindById<ContainerNode>("bone10");
            _bone15 = _bone14.FindById<ContainerNode>("bone15");
            _bone59 = _bone58.FindById<ContainerNode>("bone59");
            _bone64 = _bone63.FindById<ContainerNode>("bone64");
            _bone16 = _bone15.FindById<ContainerNode>("bone16");
            _bone65 = _bone64.FindById<ContainerNode>("bone65");
            _bone17 = _bone16.FindById<ContainerNode>("bone17");
            _bone66 = _bone65.FindById<ContainerNode>("bone66");
            _bone18 = _bone17.FindById<ContainerNode>("bone18");
            _bone67 = _bone66.FindById<ContainerNode>("bone67");

            // Base initialization is called after all the lookups, so every field above is already
            // assigned when it runs.
            base.InitializeComponents();
        }

        #endregion Components Methods
    }
}
