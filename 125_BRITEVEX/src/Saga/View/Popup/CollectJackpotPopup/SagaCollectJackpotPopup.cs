/*
 * Scene-backed popup for collecting a jackpot, with a progress bar of stars. InitializeComponents
 * resolves the named scene nodes into the public fields. The constructor subscribes to
 * _btnGetStars and _spinBtn, so those fields must already be assigned when its body runs. Each
 * button unsubscribes both buttons and raises StartClosing with its own result, so only the first
 * click counts. The remaining methods post named events to the nodes' state machines.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.Enum;
using static Monosyne.Ext.NodeExtensions;

namespace BRITEVEX.Saga.View.Popup.CollectJackpotPopup
{
/// <summary>
/// Binds this class to its scene object file, loaded as a V3 scene with node and content manager.
/// </summary>
[SceneResource("Saga/CollectJackPotPopup/sceneJackPotPopup.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
public class SagaCollectJackpotPopup : SagaPopupBase, ISagaCollectJackpotPopup
{
    /// <summary>
    /// Assigned by id in InitializeComponents, not in the constructor.
    /// </summary>
    public ControlNode _popup;
    public ControlNode _openSound;
    public ControlNode _getStarsSound;
    public ControlNode _closingSound;
    public RenderTargetNode _confetyRT;
    public ControlNode _jpContainer;
    public ButtonNode _spinBtn;
    public ControlNode _progressContainer;
    public ButtonNode _btnGetStars;
    public ControlNode _confetyAnim;
    public BitmapTextNode _spinTxtBig;
    public ProgressBarNode _progressBar;
    public BitmapTextNode _jpStarAmount;
    public BitmapTextNode _txtBtnStay;
    
    public SagaCollectJackpotPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
    {
        // btnGetStars closes with Nothing and spinBtn with Success.
        _btnGetStars.Clicked += OnClosingWithNothing;
        _spinBtn.Clicked += OnClosingWithSuccess;
    }

    /// <summary>
    /// Must have a subscriber before either button is clicked, because it is raised without a null
    /// check.
    /// </summary>
    public event Action<SagaPopupResult> StartClosing;

    /// <summary>
    /// Puts the jackpot container in "minor" and the progress container in "majorProgress";
    /// SetMajorJpPopup pairs "major" with "grandProgress".
    /// </summary>
    public void SetMinorJpPopup()
    {
        JpContainer_Minor();
        ProgressContainer_MajorProgress();
    }

    public void SetMajorJpPopup()
    {
        JpContainer_Major();
        ProgressContainer_GrandProgress();
    }

    public void SetProgressbarPoints(string progressText, float progressFillPercent)
    {
        // Expects a fraction; the presenter passes current points divided by the next milestone's
        // points.
        _progressBar.Numeric.Value = progressFillPercent;
        _jpStarAmount.TextRenderer.Text = progressText;
    }

    /// <summary>
    /// Awaitable form of Popup_Hide; the presenter waits on it before calling ClosePopup.
    /// </summary>
    public Task ShowClosingAnimation() => _popup.PostStateMachineEventAsync("hide");
    
    public void ClosePopup(SagaPopupResult result) => DoClose(result);
    
    private void OnClosingWithNothing()
    {
        // Unsubscribes first, so a second click on either button cannot raise StartClosing again.
        Unsubscribe();
        StartClosing(SagaPopupResult.Nothing);
    }
    
    private void OnClosingWithSuccess()
    {
        Unsubscribe();
        StartClosing(SagaPopupResult.Success);
    }

    private void Unsubscribe()
    {
        _btnGetStars.Clicked -= OnClosingWithNothing;
        _spinBtn.Clicked -= OnClosingWithSuccess;
    }

    #region sceneState functions

    /// <summary>
    /// Each state function posts one event whose name must match an event in that node's scene
    /// state machine.
    /// </summary>
    public void Popup_Show()
    {
        _popup.PostStateMachineEvent("show");
    }
    
    public void Popup_Idle()
    {
        _popup.PostStateMachineEvent("idle");
    }

    public void Popup_Hide()
    {
        _popup.PostStateMachineEvent("hide");
    }
    
    public void Popup_Default()
    {
        _popup.PostStateMachineEvent("default");
    }
    
    public void ConfetyAnim_HideConfety()
    {
        _confetyAnim.PostStateMachineEvent("hideConfety");
    }
    
    public void ConfetyAnim_ShowConfety()
    {
        _confetyAnim.PostStateMachineEvent("showConfety");
    }
    
    public void JpContainer_Minor()
    {
        _jpContainer.PostStateMachineEvent("minor");
    }
    
    public void JpContainer_Major()
    {
        _jpContainer.PostStateMachineEvent("major");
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
    
    public void ProgressContainer_MajorProgress()
    {
        _progressContainer.PostStateMachineEvent("majorProgress");
    }
    
    public void ProgressContainer_GrandProgress()
    {
        _progressContainer.PostStateMachineEvent("grandProgress");
    }

    public void BtnGetStars_Up()
    {
        _btnGetStars.PostStateMachineEvent("up");
    }

    public void OpenSound_Off()
    {
        _openSound.PostStateMachineEvent("off");
    }
    
    public void OpenSound_Play()
    {
        _openSound.PostStateMachineEvent("play");
    }
    
    public void GetStarsSound_Off()
    {
        _getStarsSound.PostStateMachineEvent("off");
    }

    public void GetStarsSound_Play()
    {
        _getStarsSound.PostStateMachineEvent("play");
    }
    
    public void ClosingSound_Off()
    {
        _closingSound.PostStateMachineEvent("off");
    }
    
    public void ClosingSound_Play()
    {
        _closingSound.PostStateMachineEvent("play");
    }

    protected override void InitializeComponents()
    {
        //init named nodes:
        _popup = _sceneObject.FindById<ControlNode>("Popup");
        // Sound nodes are looked up from the scene root, and the rest under their parent nodes.
        // Parents must therefore be resolved first: _popup before its children, _confetyRT before
        // _confetyAnim.
        _openSound = _sceneObject.FindById<ControlNode>("openSound");
		_getStarsSound = _sceneObject.FindById<ControlNode>("getStarsSound");
		_closingSound = _sceneObject.FindById<ControlNode>("closingSound");
        _confetyRT = _popup.FindById<RenderTargetNode>("confetyRT");
        _jpContainer = _popup.FindById<ControlNode>("jpContainer");
        _spinBtn = _popup.FindById<ButtonNode>("spinBtn");
        _progressContainer = _popup.FindById<ControlNode>("progressContainer");
        _btnGetStars = _popup.FindById<ButtonNode>("btnGetStars");
        _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
        _spinTxtBig = _spinBtn.FindById<BitmapTextNode>("spinTxtBig");
        _progressBar = _progressContainer.FindById<ProgressBarNode>("ProgressBar");
        _jpStarAmount = _progressContainer.FindById<BitmapTextNode>("jpStarAmount");
        _txtBtnStay = _btnGetStars.FindById<BitmapTextNode>("txtBtnStay");
        // Runs after the named fields are assigned, so base initialization sees them set.
        base.InitializeComponents();
    }

    #endregion
}
}
