/*
 * Popup view for a finished album, built from a scene resource. InitializeComponents looks up each
 * node by id, mostly under the Album node. The presenter drives the view through
 * IAlbumCompletedPopupView: logo, reward text, collect button visibility and counter sound. The
 * collect button, the close button and the back button all raise the same CollectClicked event, so
 * the presenter sees only one kind of request. The remaining helpers each post one named event to
 * a node's state machine.
 */
using SF.Common.UI.ModelView;
using System;
using Monosyne;
using Monosyne.Components;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Network;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.Navigation;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View
{
    /// <summary>
    /// The scene resource path that the popup's nodes are loaded from.
    /// </summary>
    [SceneResource("EvteriaCardsVer2/Album/Popups/FinishAlbum/sceneSCPopupsFinishAlbum@.object")]
    public class AlbumCompletedPopupView : PopupV3<Unit>, IAlbumCompletedPopupView
    {
#pragma warning disable 0649
        /// <summary>
        /// These fields are assigned in InitializeComponents rather than at declaration, which is
        /// why the unassigned-field warning is suppressed around them.
        /// </summary>
        public ControlNode _album;
        public ControlNode _soundAlbum;
        public ControlNode _soundBackground;
        public ControlNode _soundCounter;
        public ControlNode _soundFireworks;
        public ContainerNode _dynamicAlbum;
        public BitmapTextNode _win;
        public ControlNode _bottomInfoCon;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        public CheckBoxNode _ckx_share;
        public MultilineBitmapTextNode _checkboxText;
        public BitmapTextNode _bottomText_coinsAlreadyAdded;
        public ControlNode _btnTxt;
        public BitmapTextNode _btnText_collectNow;
        public BitmapTextNode _btnText_awesome;
#pragma warning restore 0649
        /// <summary>
        /// The empty default handler lets Invoke run with no subscribers, without a null check.
        /// </summary>
        public event Action CollectClicked = () => { };

        /// <summary>
        /// Subscribing here needs _collectBtn and _closeBtn to be set by InitializeComponents
        /// before this body runs.
        /// </summary>
        public AlbumCompletedPopupView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            :base(node, contentManager)
        {
            _collectBtn.Clicked += OnCollectClicked;
            _closeBtn.Clicked += OnCloseClicked;
        }

        /// <summary>
        /// Exposes the popup's game so callers can build nodes for it and drive animations from its
        /// frame pulse.
        /// </summary>
        public Monosyne.Game SceneGame => Game;
        /// <summary>
        /// The coins bounds container, which the presenter passes to the collect presenter as its
        /// coins target.
        /// </summary>
        public ContainerNode CoinsTarget => _coinsBounds;
        public CheckBoxNode CheckBox => _ckx_share;

        /// <summary>
        /// Removes the button handlers added in the constructor, before base deinitialization runs.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _collectBtn.Clicked -= OnCollectClicked;
            _closeBtn.Clicked -= OnCloseClicked;
            base.OnDeinitialize();
        }

        /// <summary>
        /// Back is treated like Collect, so the presenter runs the collect flow rather than simply
        /// closing.
        /// </summary>
        protected override void OnBackButton()
        {
            CollectClicked.Invoke();
        }

        /// <summary>
        /// Only moves the album node into its static-show state through the ShowStatic event.
        /// </summary>
        public void StartAnimation()
        {
            Album_ShowStatic();
        }

        /// <summary>
        /// The web image node is added as a child of the dynamic album container, so it is placed
        /// wherever that container is.
        /// </summary>
        public void SetLogo(SF.Common.UI.Controls.V3.WebImageNode node)
        {
            _dynamicAlbum.AddChild(node);
        }

        /// <summary>
        /// Inactive hides the button rather than disabling it.
        /// </summary>
        public void SetCollectButtonActive(bool active)
        {
            _collectBtn.Hidden = !active;
        }

        /// <summary>
        /// Replaces the whole win line text; the animator calls this on every counter step.
        /// </summary>
        public void SetRewardCoins(string valueStr)
        {
            _win.TextLineRenderer.Text = valueStr;
        }

        /// <summary>
        /// Maps the flag onto the counter sound node's play and off events.
        /// </summary>
        public void SetCounterSoundActive(bool active)
        {
            if (active)
                SoundCounter_Play();
            else
                SoundCounter_Off();
        }

        private void OnCollectClicked()
        {
            CollectClicked.Invoke();
        }

        /// <summary>
        /// Closing also raises CollectClicked, so dismissing the popup still goes through the
        /// collect flow.
        /// </summary>
        private void OnCloseClicked()
        {
            CollectClicked.Invoke();
        }
        
        /// <summary>
        /// Each helper from here on posts one fixed event name to its node's state machine and does
        /// nothing else.
        /// </summary>
        public void Album_Hide()
        {
            this._album.PostStateMachineEvent("Hide");
        }

        public void Album_ShowStatic()
        {
            this._album.PostStateMachineEvent("ShowStatic");
        }

        public void Album_ShowFadeOut()
        {
            this._album.PostStateMachineEvent("ShowFadeOut");
        }

        public void BottomInfoCon_CheckBox()
        {
            this._bottomInfoCon.PostStateMachineEvent("checkBox");
        }

        public void BottomInfoCon_CoinsAdded()
        {
            this._bottomInfoCon.PostStateMachineEvent("coinsAdded");
        }

        public void Ckx_share_NoSoundHover()
        {
            this._ckx_share.PostStateMachineEvent("noSoundHover");
        }

        public void Ckx_share_YesSoundHover()
        {
            this._ckx_share.PostStateMachineEvent("yesSoundHover");
        }

        public void Ckx_share_Up()
        {
            this._ckx_share.PostStateMachineEvent("up");
        }

        public void CollectBtn_NoSoundHover()
        {
            this._collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            this._collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            this._collectBtn.PostStateMachineEvent("up");
        }

        public void BtnTxt_CollectNow()
        {
            this._btnTxt.PostStateMachineEvent("collectNow");
        }

        public void BtnTxt_Txt2()
        {
            this._btnTxt.PostStateMachineEvent("Txt2");
        }

        public void CloseBtn_NoSoundHover()
        {
            this._closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            this._closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            this._closeBtn.PostStateMachineEvent("up");
        }

        public void SoundAlbum_Default()
        {
            this._soundAlbum.PostStateMachineEvent("default");
        }

        public void SoundAlbum_Start()
        {
            this._soundAlbum.PostStateMachineEvent("start");
        }

        public void SoundAlbum_SoundClose()
        {
            this._soundAlbum.PostStateMachineEvent("sound_close");
        }

        public void SoundAlbum_SoundWin()
        {
            this._soundAlbum.PostStateMachineEvent("sound_win");
        }

        public void SoundAlbum_SoundGoodjob()
        {
            this._soundAlbum.PostStateMachineEvent("sound_goodjob");
        }

        public void SoundAlbum_SoundRibbon()
        {
            this._soundAlbum.PostStateMachineEvent("sound_ribbon");
        }

        public void SoundBackground_Off()
        {
            this._soundBackground.PostStateMachineEvent("off");
        }

        public void SoundBackground_Play()
        {
            this._soundBackground.PostStateMachineEvent("play");
        }

        public void SoundCounter_Off()
        {
            this._soundCounter.PostStateMachineEvent("off");
        }

        public void SoundCounter_Play()
        {
            this._soundCounter.PostStateMachineEvent("play");
        }

        public void SoundFireworks_Off()
        {
            this._soundFireworks.PostStateMachineEvent("off");
        }

        public void SoundFireworks_Play()
        {
            this._soundFireworks.PostStateMachineEvent("play");
        }

        public void SoundFireworks_FireWorks2()
        {
            this._soundFireworks.PostStateMachineEvent("fire_works2");
        }

        public void SoundFireworks_FireWorks1()
        {
            this._soundFireworks.PostStateMachineEvent("fire_works1");
        }

        public void SoundFireworks_FireWorks3()
        {
            this._soundFireworks.PostStateMachineEvent("fire_works3");
        }


        /// <summary>
        /// Lookups go top-down: Album and the sound nodes come from the scene object, then children
        /// come from Album, bottomInfoCon, collectBtn and btnTxt. A parent must therefore be found
        /// before its children, and base initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _album = _sceneObject.FindById<ControlNode>("Album");
            _soundAlbum = _sceneObject.FindById<ControlNode>("SoundAlbum");
            _soundBackground = _sceneObject.FindById<ControlNode>("SoundBackground");
            _soundCounter = _sceneObject.FindById<ControlNode>("SoundCounter");
            _soundFireworks = _sceneObject.FindById<ControlNode>("SoundFireworks");
            _dynamicAlbum = _album.FindById<ContainerNode>("dynamicAlbum");
            _win = _album.FindById<BitmapTextNode>("win");
            _bottomInfoCon = _album.FindById<ControlNode>("bottomInfoCon");
            _collectBtn = _album.FindById<ButtonNode>("collectBtn");
            _closeBtn = _album.FindById<ButtonNode>("CloseBtn");
            _coinsBounds = _album.FindById<ContainerNode>("CoinsBounds");
            // The share checkbox and its texts sit under bottomInfoCon, not directly under Album.
            _ckx_share = _bottomInfoCon.FindById<CheckBoxNode>("ckx_share");
            _checkboxText = _bottomInfoCon.FindById<MultilineBitmapTextNode>("checkboxText");
            _bottomText_coinsAlreadyAdded = _bottomInfoCon.FindById<BitmapTextNode>("bottomText_coinsAlreadyAdded");
            // The button caption nodes are looked up under the collect button itself.
            _btnTxt = _collectBtn.FindById<ControlNode>("btnTxt");
            _btnText_collectNow = _btnTxt.FindById<BitmapTextNode>("btnText_collectNow");
            _btnText_awesome = _btnTxt.FindById<BitmapTextNode>("btnText_awesome");
            base.InitializeComponents();
        }
    }
}
