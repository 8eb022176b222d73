/*
 * Drives the auction case-full popup and its curtain animation by posting named state machine
 * events to nodes found in the scene. InitializeComponents resolves every node by id. It works
 * top-down from the scene object to the popup, the curtains and their root, then through chains of
 * bone containers, and only then calls the base implementation. The Task-returning methods (Show,
 * Hide, the Play...Sound methods and HidePromoted) let a caller await each step in order. The void
 * methods post the same kind of event without waiting. The Disposing event lets listeners react
 * when the screen is disposed.
 */
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Services.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using ContentSystem.Scenes;


namespace BRITEVEX.Auctions.View.Popup
{
/// <summary>
/// Binds the class to its V3 scene resource, which is the scene that _sceneObject searches in
/// InitializeComponents.
/// </summary>
[SceneResource("Auction/Popups/CaseFull/sceneAuctionCaseFull@.object", ScreenConstructor.Class, SceneVersion.V3)]
public class AuctionsCurtainsScreen : UIControlV3, IAuctionsCurtainsScreen
{    
    /// <summary>
    /// These node fields have no initializer, so they stay null until InitializeComponents assigns
    /// them.
    /// </summary>
    public ControlNode _auctionCaseFullPopup;
    public ControlNode _casefullPopupSound_ReadySetAuction;
    public ControlNode _casefullPopupSoundCurtains_OUT;
    public ControlNode _casefullPopupSoundCurtains_IN;
    public ControlNode _curtains;
    public BitmapTextNode _prizeTxt;
    public ControlNode _containerPromoted;
    public BitmapTextNode _titleTxt;
    public ContainerNode _root;
    public BitmapTextNode _promotedTxt;
    /// <summary>
    /// The three collection fields hold every node under _curtains with the matching id, because
    /// FindAllById returns a collection rather than a single node.
    /// </summary>
    public IReadOnlyCollection<TexturedSkinnerNode> _curtainsleft;
    public IReadOnlyCollection<TexturedMeshNode> _curtainstop_shed_right;
    public IReadOnlyCollection<TexturedSkinnerNode> _curtainstop_right;
    /// <summary>
    /// The bone and top containers form nested chains that follow the hierarchy under _root. For
    /// example, _bone_RIGHT holds _bone2, which holds _bone3, and so on down to _bone5.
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
	/// Starts with an empty handler so Dispose can raise it without a null check, even when nothing
	/// has subscribed.
	/// </summary>
	public event Action Disposing = () => { };

	public AuctionsCurtainsScreen(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
	{
	    // Id is the runtime type name, so a subclass gets its own name rather than
	    // AuctionsCurtainsScreen.
	    Id = GetType().Name;
	}

    public void SetEstimatedValue(double coins)
    {
        // Formats the value with the ToCommaSeparatedString extension and replaces the prize
        // label's whole text.
        _prizeTxt.TextRenderer.Text = coins.ToCommaSeparatedString();
    }

    public Task PlayStartingSound()
    {
        // The task comes from the sound node's state machine, so awaiting it lets the caller put
        // this sound before the next step.
        return _casefullPopupSoundCurtains_IN.PostStateMachineEventAsync("play");
    }
    
    public Task PlayReadySetAuctionSound()
    {
        return _casefullPopupSound_ReadySetAuction.PostStateMachineEventAsync("play");
    }

    public Task PlayFinishSound()
    {
        return _casefullPopupSoundCurtains_OUT.PostStateMachineEventAsync("play");
    }

    public Task Show()
    {
        // Both events are posted before either task is awaited, so the popup's show state and the
        // curtains' Curtains_IN state start together.
        var t0 = _auctionCaseFullPopup.PostStateMachineEventAsync("show");
        var t1 = _curtains.PostStateMachineEventAsync("Curtains_IN");
        // The combined task finishes only after both posted events' tasks have finished.
        return Task.WhenAll(t0, t1);
    }

    public Task Hide()
    {
        // Only the popup node gets the hide event; the curtains state machine is not sent anything
        // here.
        return _auctionCaseFullPopup.PostStateMachineEventAsync("hide");
    }

    /// <summary>
    /// Unlike HidePromoted, this posts without returning a task, so a caller cannot wait for the
    /// promoted container's show state.
    /// </summary>
    public void ShowPromoted()
    {
        ContainerPromoted_ShowPromoted();
    }

    public Task HidePromoted()
    {
        return _containerPromoted.PostStateMachineEventAsync("hidePromoted");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Listeners run only on explicit disposal (disposing is true). They run before
            // base.Dispose, so the base disposal has not happened yet when they are called.
            Disposing();
        }
    
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// From here on, each void method posts one event to one node's state machine and returns at
    /// once.
    /// </summary>
    public void AuctionCaseFullPopup_Default()
    {
        _auctionCaseFullPopup.PostStateMachineEvent("default");
    }
    
    public void AuctionCaseFullPopup_Show()
    {
        _auctionCaseFullPopup.PostStateMachineEvent("show");
    }
    
    public void AuctionCaseFullPopup_Idle()
    {
        _auctionCaseFullPopup.PostStateMachineEvent("idle");
    }
    
    public void AuctionCaseFullPopup_Hide()
    {
        _auctionCaseFullPopup.PostStateMachineEvent("hide");
    }
    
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
    
    /// <summary>
    /// Posts the same event that Show sends to the curtains, but without the popup's show event and
    /// with nothing to await.
    /// </summary>
    public void Curtains_CurtainsIN()
    {
        _curtains.PostStateMachineEvent("Curtains_IN");
    }
    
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
    
    public void ContainerPromoted_EmptyPromoted()
    {
        _containerPromoted.PostStateMachineEvent("emptyPromoted");
    }
    
    public void ContainerPromoted_ShowPromoted()
    {
        _containerPromoted.PostStateMachineEvent("showPromoted");
    }
    
    public void ContainerPromoted_IdlePromoted()
    {
        _containerPromoted.PostStateMachineEvent("idlePromoted");
    }
    
    public void ContainerPromoted_HidePromoted()
    {
        _containerPromoted.PostStateMachineEvent("hidePromoted");
    }
    
    /// <summary>
    /// Sound nodes take play and off events. Off is only reachable through these void methods,
    /// never through the Task-returning ones.
    /// </summary>
    public void CasefullPopupSound_ReadySetAuction_Off()
    {
        _casefullPopupSound_ReadySetAuction.PostStateMachineEvent("off");
    }
    
    public void CasefullPopupSound_ReadySetAuction_Play()
    {
        _casefullPopupSound_ReadySetAuction.PostStateMachineEvent("play");
    }
    
    public void CasefullPopupSoundCurtains_OUT_Off()
    {
        _casefullPopupSoundCurtains_OUT.PostStateMachineEvent("off");
    }
    
    public void CasefullPopupSoundCurtains_OUT_Play()
    {
        _casefullPopupSoundCurtains_OUT.PostStateMachineEvent("play");
    }
    
    public void CasefullPopupSoundCurtains_IN_Off()
    {
        _casefullPopupSoundCurtains_IN.PostStateMachineEvent("off");
    }
    
    public void CasefullPopupSoundCurtains_IN_Play()
    {
        _casefullPopupSoundCurtains_IN.PostStateMachineEvent("play");
    }

    /// <summary>
    /// Lookups run parent-first: each node is searched under a node assigned earlier in this
    /// method. Moving a line above its parent's lookup would make it search from a null field.
    /// </summary>
    protected override void InitializeComponents()
    {
        _auctionCaseFullPopup = _sceneObject.FindById<ControlNode>("auctionCaseFullPopup");
        _casefullPopupSound_ReadySetAuction = _sceneObject.FindById<ControlNode>("casefullPopupSound_ReadySetAuction");
        _casefullPopupSoundCurtains_OUT = _sceneObject.FindById<ControlNode>("casefullPopupSoundCurtains_OUT");
        _casefullPopupSoundCurtains_IN = _sceneObject.FindById<ControlNode>("casefullPopupSoundCurtains_IN");
        _curtains = _auctionCaseFullPopup.FindById<ControlNode>("curtains");
        _prizeTxt = _auctionCaseFullPopup.FindById<BitmapTextNode>("prizeTxt");
        _containerPromoted = _auctionCaseFullPopup.FindById<ControlNode>("containerPromoted");
        _titleTxt = _auctionCaseFullPopup.FindById<BitmapTextNode>("titleTxt");
        // _root is found under _curtains, and every bone and top container is then found under
        // _root.
        _root = _curtains.FindById<ContainerNode>("root");
        _promotedTxt = _containerPromoted.FindById<BitmapTextNode>("promotedTxt");
        // These lookups also search within _curtains, but they gather every match instead of one
        // node.
        _curtainsleft = _curtains.FindAllById<TexturedSkinnerNode>("left");
        _curtainstop_shed_right = _curtains.FindAllById<TexturedMeshNode>("top_shed_right");
        _curtainstop_right = _curtains.FindAllById<TexturedSkinnerNode>("top_right");
        _bone_RIGHT = _root.FindById<ContainerNode>("bone_RIGHT");
        _top_right = _root.FindById<ContainerNode>("top_right");
        _bone_LEFT = _root.FindById<ContainerNode>("bone_LEFT");
        _top_left = _root.FindById<ContainerNode>("top_left");
        // Second level: the first bone of each chain under its side container, plus the
        // top_right2/3 pair under _top_right and the top_right5/6 pair under _top_left.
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
        // Each line from here steps one level deeper along six bone chains. The right-side chains
        // end at _bone5, _bone10 and _bone18, and the left-side chains end at _bone54, _bone59 and
        // _bone67.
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

		// The base implementation is called only after every field here has been assigned.
		base.InitializeComponents();
    }
}
}
