/*
 * Scene-backed popup that implements the panel, progress and character view contracts for stories
 * missions. The public node fields are found by id along a fixed parent chain in
 * InitializeComponents. Optional nodes are found by name in the constructor and checked for null
 * before use. Almost every visual change is a state machine event posted to one of a few control
 * nodes, so the event names must match those defined in the scene. Web images in the watermark and
 * character containers are removed and disposed before being replaced and when the view is
 * disposed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Facebook.Common;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.StoriesMissions.Presenter.ViewContract;

namespace BRITEVEX.StoriesMissions.View
{
    [SceneResource(
        "StoriesMissions/ProgressPanel_0/sceneMissionPanel.object",
        ScreenConstructor.Auto,
        SceneVersion.V3)]
    [SceneResourcePathPattern("StoriesMissions/ProgressPanel_{0}/sceneMissionPanel.object")]
    public class StoriesMissionProgressPanel : PopupV3<Unit>, IStoriesMissionPanelView, IStoriesMissionProgressView, IStoriesMissionCharacterView
    {
        /// <summary>
        /// Root control of the panel: the MissionPanel_ methods and HidePanel post their events to
        /// it, and every other id-looked-up field is found beneath it.
        /// </summary>
        public ControlNode _missionPanel;

        /// <summary>
        /// Optional nodes that a scene may lack, which is why the methods using them check for null
        /// first.
        /// </summary>
        private readonly MultilineBitmapTextNode _flamesTxt;
        private readonly MultilineBitmapTextNode _chapterIndexTxt;
        private readonly ControlNode _greatChoice;
        private readonly ControlNode _chapterIndex;

        public ControlNode _panelType;

        public ProgressBarNode _progress;

        public BitmapTextNode _txtProgressMission;

        public ControlNode _characterTxtPlace;

        public ContainerNode _placeCharacterIcon;

        public ControlNode _watermarkAnim;

        public MultilineBitmapTextNode _txtCharacterArea;

        public MultilineBitmapTextNode _txtCharacter;

        public ColorCorrectionNode _icon_watermark;

        public ContainerNode _icon_watermark_fly_target;

        /// <summary>
        /// Raised from Dispose before the web images are cleared, and starts with an empty handler
        /// so it needs no null check.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// Set only when SetPanelBackground found a place for the background; ShowPanel then also
        /// plays the background transition.
        /// </summary>
        private bool _isCustomBackground;

        public StoriesMissionProgressPanel(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _flamesTxt = BfSearch<MultilineBitmapTextNode>("txtChoice");
            _chapterIndexTxt = BfSearch<MultilineBitmapTextNode>("txtChapter");
            _greatChoice = BfSearch<ControlNode>("greatChoice");
            _chapterIndex = BfSearch<ControlNode>("chapter_txt");
        }

        public void SetWatermarkIcon(AbstractNode watermarkIcon)
        {
            // Clearing first stops repeated calls from stacking icons; only WebImageNode children
            // are removed.
            ClearWatermark();

            _icon_watermark.AddChild(watermarkIcon);
        }

        public void ShowPanel()
        {
            MissionPanel_Show();

            if (_isCustomBackground)
            {
                // Looked up on every call, and a scene without this node simply skips the
                // transition.
                ControlNode transition = BfSearch<ControlNode>("bgTransition");
                transition?.PostStateMachineEvent("show");
            }
        }

        public void ShowPanelWithFlamesUpdate(int flames)
        {
            ShowPanel();
            // Passing true selects the "anim" state instead of "show" for a nonzero flame count.
            SetFlamesAmount(flames, true);
        }

        public Task HidePanel(CancellationToken cancellationToken)
        {
            // Unlike MissionPanel_Hide, this returns the asynchronous post so callers can wait for
            // the hide and cancel through the token.
            return _missionPanel.PostStateMachineEventAsync("hide", cancellationToken);
        }

        public void ShowCollectionAnimation()
        {
            WatermarkAnim_ShowOneIcon();
        }

        /// <summary>
        /// The line renderer is cast to ITextRenderer, and a renderer of any other type makes this
        /// throw InvalidCastException.
        /// </summary>
        public void SetProgressText(string text)
        {
            ((ITextRenderer)_txtProgressMission.TextLineRenderer).Text = text;
        }

        public void SetProgressValue(float progress)
        {
            _progress.Numeric.Value = progress;
        }

        /// <summary>
        /// Writes into the txtCharacterArea node, which sits under characterTxtPlace.
        /// </summary>
        public void SetCharacterText(string text)
        {
            _txtCharacterArea.TextBlockRenderer.Text = text;
        }

        public void SetTextIsCentered(bool isCentered)
        {
            if (isCentered)
            {
                CharacterTxtPlace_CenteredTxt();
                return;
            }

            CharacterTxtPlace_RegularTxt();
        }

        public void SetCharacterIcon(AbstractNode characterIcon)
        {
            ClearCharacter();

            _placeCharacterIcon.AddChild(characterIcon);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Subscribers are notified before the images are disposed, and only on explicit
                // disposal, not on the finalizer path.
                Disposing();
                ClearWatermark();
                ClearCharacter();
            }

            base.Dispose(disposing);
        }

        private void ClearWatermark()
        {
            ClearChildWebImages(_icon_watermark);
        }

        public void ClearCharacter()
        {
            ClearChildWebImages(_placeCharacterIcon);
        }

        /// <summary>
        /// Shows the empty state through the fault panel layout; the character presenter calls this
        /// from its constructor and SetInActiveMission.
        /// </summary>
        public void SetEmpty()
        {
            PanelType_FaultPanel();
        }

        public void TurnFreeSpinsOn()
        {
            PanelType_FsPanel();
        }

        public void TurnFreeSpinsOff()
        {
            PanelType_RegularPanel();
        }

        public void SetFlamesAmount(int flames, bool isWithUpdate)
        {
            if (_flamesTxt != null)
            {
                // Zero flames resets greatChoice to "default" and blanks the number instead of
                // showing 0.
                if (flames == 0)
                {
                    _greatChoice.PostStateMachineEvent("default");
                    _flamesTxt.TextRenderer.Text = string.Empty;
                    return;
                }

                _greatChoice.PostStateMachineEvent(isWithUpdate ? "anim" : "show");
                _flamesTxt.TextRenderer.Text = flames.ToString();
            }
        }

        public void SetPanelBackground(AbstractNode backgroundNode)
        {
            ContainerNode bgPlace = BfSearch<ContainerNode>("bgPlace");

            // Without a bgPlace node the background is not added and the custom transition stays
            // off.
            if (bgPlace != null)
            {
                bgPlace.AddChild(backgroundNode);
                _isCustomBackground = true;
            }
        }

        public void SetChapterIndex(int index)
        {
            if (_chapterIndexTxt != null)
            {
                // Index 0 turns the chapter label "off" and blanks it; any other value switches it
                // "on" and shows the number.
                if (index == 0)
                {
                    _chapterIndex.PostStateMachineEvent("off");
                    _chapterIndexTxt.TextRenderer.Text = string.Empty;
                    return;
                }

                _chapterIndex.PostStateMachineEvent("on");
                _chapterIndexTxt.TextRenderer.Text = index.ToString();
            }
        }

        private void ClearChildWebImages(ContainerNode parent)
        {
            foreach (var child in parent.FindByType<WebImageNode>())
            {
                // Dispose mode means removed images are disposed as well, not just detached.
                parent.RemoveChild(child, ComponentRemoveMode.Dispose);
            }
        }

        public void MissionPanel_Empty()
        {
            _missionPanel.PostStateMachineEvent("empty");
        }

        public void MissionPanel_Show()
        {
            _missionPanel.PostStateMachineEvent("show");
        }

        public void MissionPanel_Static()
        {
            _missionPanel.PostStateMachineEvent("static");
        }

        public void MissionPanel_Hide()
        {
            _missionPanel.PostStateMachineEvent("hide");
        }

        public void PanelType_RegularPanel()
        {
            _panelType.PostStateMachineEvent("regularPanel");
        }

        public void PanelType_FaultPanel()
        {
            _panelType.PostStateMachineEvent("faultPanel");
        }

        public void PanelType_FsPanel()
        {
            _panelType.PostStateMachineEvent("fsPanel");
        }

        public void CharacterTxtPlace_RegularTxt()
        {
            _characterTxtPlace.PostStateMachineEvent("regularTxt");
        }

        public void CharacterTxtPlace_CenteredTxt()
        {
            _characterTxtPlace.PostStateMachineEvent("centeredTxt");
        }

        public void WatermarkAnim_StaticIcon()
        {
            _watermarkAnim.PostStateMachineEvent("staticIcon");
        }

        public void WatermarkAnim_ShowOneIcon()
        {
            _watermarkAnim.PostStateMachineEvent("showOneIcon");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches under the node found just before it, so a renamed or moved node
            // in the scene also breaks every lookup nested under it; base initialization runs only
            // after all these fields are set.
            _missionPanel = _sceneObject.FindById<ControlNode>("missionPanel");
            _panelType = _missionPanel.FindById<ControlNode>("panelType");
            _progress = _panelType.FindById<ProgressBarNode>("progress");
            _txtProgressMission = _panelType.FindById<BitmapTextNode>("txtProgressMission");
            _characterTxtPlace = _panelType.FindById<ControlNode>("characterTxtPlace");
            _placeCharacterIcon = _panelType.FindById<ContainerNode>("placeCharacterIcon");
            _watermarkAnim = _panelType.FindById<ControlNode>("watermarkAnim");
            _txtCharacterArea = _characterTxtPlace.FindById<MultilineBitmapTextNode>("txtCharacterArea");
            _txtCharacter = _characterTxtPlace.FindById<MultilineBitmapTextNode>("txtCharacter");
            _icon_watermark = _watermarkAnim.FindById<ColorCorrectionNode>("icon_watermark");
            _icon_watermark_fly_target = _icon_watermark.FindById<ContainerNode>("icon_watermark_fly_target");

            base.InitializeComponents();
        }
    }
}
