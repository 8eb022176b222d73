/*
 * Drives one machine step on a saga island map. It binds named nodes from the machine scene,
 * reports button clicks as a step click with the step id, and offers methods that either set node
 * values directly or post named events to the state machines of its containers. Graphics come from
 * streams: CustomizeGraphicAssets puts the machine icon under a colour-correction node whose
 * saturation later switches between grey and colour, and the star customizers load star images and
 * switch from static to dynamic variants. Star counts are written to paired labels, so whichever
 * variant is visible shows the same number, either at once or through the text animator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Graphics.Effects;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.TextAnimator;
using SF.Common.View.Customization;
using BRITEVEX.Saga.View.Interface.Step;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.View.Island
{
	[MultiSceneResource(SceneVersion.V3,
		"Saga/Island/sceneMachine.object",
		"Saga/Island/sceneMachinePivot.object")]
	[SceneResource("Saga/Island/sceneMachine.object", ScreenConstructor.Modal)]
	public class SagaIslandMachineView : SagaIslandStepViewBase
	{
		/// <summary>
		/// Duration handed to every text animation started here, so all star counters run over the
		/// same span.
		/// </summary>
		private const Int32 ProgressAnimationDuration=264;

		/// <summary>
		/// Supplied by the caller and used only by the two Update...WithAnimation methods.
		/// </summary>
		private readonly ITextAnimator _textAnimator;
		/// <summary>
		/// Created in the constructor and never replaced; CustomizeGraphicAssets places it under
		/// _iconMachines, and the grey and colour methods change only its saturation.
		/// </summary>
		private readonly ColorCorrectionNode _colorNode;
		/// <summary>
		/// The node fields below are assigned in InitializeComponents by looking up ids in the
		/// loaded scene.
		/// </summary>
		public ControlNode _baseContainer;
		public ControlNode _iconMachines;
		public ControlNode _preloader;
		public ControlNode _starBarMachinesDynamic;
		public ControlNode _starBarMachinesStatic;
		public ControlNode _bigStarContainer;
		public ControlNode _gameManiaLogo;
		public ControlNode _shinyLootLogo;
		public ControlNode _aceLogo;
		public ButtonNode _btnMachine;
		public BitmapTextNode _machineId;
		public BitmapTextNode _preloaderTxtFinish;
		public ProgressBarNode _preloaderProgress;
		public ContainerNode _starHolder;
		public ContainerNode _starHolderBlue;
		public ContainerNode _regularIcon;
		public BitmapTextNode _regularStarTxt;
		public ContainerNode _completeIcon;
		public BitmapTextNode _completedStarTxt;
		public BitmapTextNode _starBarMachinesDynamictxtNumber;
		public BitmapTextNode _starBarMachinesStatictxtNumber;
		public BitmapTextNode _starBarMachinesDynamictxtNumberBlue;
		public BitmapTextNode _starBarMachinesStatictxtNumberBlue;
		public BitmapTextNode _preloaderTxt;
		public SpriteNode _regularIconiconStatic;
		public SpriteNode _completeIconiconStatic;
		public ContainerNode _regularIconiconDynamic;
		public ContainerNode _completeIconiconDynamic;

		/// <summary>
		/// The body subscribes to _btnMachine, so InitializeComponents must already have set the
		/// node fields when it runs. The colour node exists only from this body on, so
		/// CustomizeGraphicAssets and the grey and colour methods depend on construction having
		/// finished.
		/// </summary>
		public SagaIslandMachineView(ContainerNode rootNode, IHierarchicContentManager contentManager, ITextAnimator textAnimator) : base(rootNode, contentManager)
		{
			_textAnimator = textAnimator;
			_colorNode = new ColorCorrectionNode(Game);
			// Saturation 1 starts the icon in full colour.
			_colorNode.ColorCorrectionModel.Saturation = 1f;
			_btnMachine.Clicked += OnMachineClicked;
		}

		/// <summary>
		/// A new one-element array is built on each read, so changing a returned array has no
		/// effect on later reads.
		/// </summary>
		public override AbstractNode[] ClickableObjects
		{
			get { return new AbstractNode[] {_btnMachine}; }
		}

		public void ShowLoadFinishAnimation()
		{
			Preloader_ShowFinishAnimation();
		}

		public void ShowLoadStartAnimation()
		{
			Preloader_ShowStartAnimation();
		}

		/// <summary>
		/// The bar takes the raw value, while both percentage labels get it scaled by 100 and
		/// truncated: 0.999 shows 99, and 100 appears only once progress reaches 1. The value is
		/// not clamped.
		/// </summary>
		public void SetLoadProgress(float progress)
		{
			_preloaderProgress.Numeric.Value = progress;
			_preloaderTxt.TextLineRenderer.Number = _preloaderTxtFinish.TextLineRenderer.Number = (int) (progress * 100f);
		}

		/// <summary>
		/// Repeat calls do not stack nodes, because RemoveAllChildren drops the previously added
		/// colour node before it is added back. After the call _iconMachines holds that one child.
		/// </summary>
		public override void CustomizeGraphicAssets(Stream stream)
		{
			_iconMachines.RemoveAllChildren();
			_iconMachines.AddChild(_colorNode);
			// The colour node takes the container's bounds, so the streamed image fills the same
			// area as the icon it replaces.
			_colorNode.BoundingRect = _iconMachines.BoundingRect;
			stream.AddCustomImage(_colorNode);
			// The saturation effect must be attached before the grey and colour calls can have any
			// visible result. The saturation already set on the node is kept.
			_colorNode.RenderStates.Effect = new Saturation(_iconMachines.RenderSupport);
		}

		/// <summary>
		/// Grey and colour differ only in the saturation value on the same node, 0 versus 1. Either
		/// may be called before customization, because the stored value is what the effect later
		/// uses.
		/// </summary>
		public void SetMachineIconGray()
		{
			_colorNode.ColorCorrectionModel.Saturation = 0f;
		}

		public void SetMachineIconColor()
		{
			_colorNode.ColorCorrectionModel.Saturation = 1f;
		}

		/// <summary>
		/// Hides both small star bars together and moves the big star container to its
		/// StaticStarPoint state, so the big counter is left as the star display.
		/// </summary>
		public void DisableSmallStarsContainer()
		{
			_starBarMachinesDynamic.Hidden = _starBarMachinesStatic.Hidden = true;
			BigStarContainer_StaticStarPoint();
		}

		/// <summary>
		/// Whichever big icon receives the image, both dynamic icons are shown and both static
		/// sprites are hidden, so the regular and completed icons always switch variant together.
		/// CustomizeBigCompletedStar does the same with the completed icon as the target.
		/// </summary>
		public void CustomizeBigStar(Stream stream)
		{
			stream.AddCustomImage(_regularIconiconDynamic);
			_regularIconiconDynamic.Hidden = _completeIconiconDynamic.Hidden = false;
			_regularIconiconStatic.Hidden = _completeIconiconStatic.Hidden = true;
		}

		/// <summary>
		/// Loads into the regular holder of the dynamic bar, makes the dynamic bar the visible one
		/// and posts blueStarHideDynamic. CustomizeCompletedStar differs only in loading into the
		/// blue holder.
		/// </summary>
		public void CustomizeStar(Stream stream)
		{
			stream.AddCustomImage(_starHolder);
			_starBarMachinesDynamic.Hidden = false;
			_starBarMachinesStatic.Hidden = true;
			StarBarMachinesDynamic_BlueStarHideDynamic();
		}

		public void CustomizeBigCompletedStar(Stream stream)
		{
			stream.AddCustomImage(_completeIconiconDynamic);
			_regularIconiconDynamic.Hidden = _completeIconiconDynamic.Hidden = false;
			_regularIconiconStatic.Hidden = _completeIconiconStatic.Hidden = true;
		}

		public void CustomizeCompletedStar(Stream stream)
		{
			stream.AddCustomImage(_starHolderBlue);
			_starBarMachinesDynamic.Hidden = false;
			_starBarMachinesStatic.Hidden = true;
			StarBarMachinesDynamic_BlueStarHideDynamic();
		}

		/// <summary>
		/// Both big labels get the same text, so the regular and completed states show the same
		/// count whichever one the state machine displays.
		/// </summary>
		public void SetBigContainerStarProgress(String starsText)
		{
			_regularStarTxt.TextRenderer.Text = _completedStarTxt.TextRenderer.Text = starsText;
		}

		/// <summary>
		/// All four small labels, in both bars and both colours, receive the same text, so any
		/// visible combination shows one value.
		/// </summary>
		public void SetStarProgress(String starsText)
		{
			_starBarMachinesStatictxtNumber.TextRenderer.Text =
				_starBarMachinesDynamictxtNumber.TextRenderer.Text =
					_starBarMachinesStatictxtNumberBlue.TextRenderer.Text =
						_starBarMachinesDynamictxtNumberBlue.TextRenderer.Text = starsText;
		}

		/// <summary>
		/// Starts both label animations at once and returns a task that completes when both finish.
		/// Through Task.WhenAll, the task faults if either animation faults. For example, to = 12
		/// animates both labels toward 12 over ProgressAnimationDuration, formatted with template.
		/// </summary>
		public Task UpdateBigContainerStarProgressWithAnimation(String template, Int32 to)
		{
			var taskList = new List<Task>
			{
				_textAnimator.Animate(_regularStarTxt, to, ProgressAnimationDuration, template),
				_textAnimator.Animate(_completedStarTxt, to, ProgressAnimationDuration, template)
			};

			return Task.WhenAll(taskList);
		}

		/// <summary>
		/// Same pattern over the four small labels; the returned task ends only when the slowest of
		/// the four animations ends.
		/// </summary>
		public Task UpdateStarProgressWithAnimation(String template, Int32 to)
		{
			var taskList = new List<Task>
			{
				_textAnimator.Animate(_starBarMachinesDynamictxtNumber, to, ProgressAnimationDuration, template),
				_textAnimator.Animate(_starBarMachinesStatictxtNumber, to, ProgressAnimationDuration, template),
				_textAnimator.Animate(_starBarMachinesDynamictxtNumberBlue, to, ProgressAnimationDuration, template),
				_textAnimator.Animate(_starBarMachinesStatictxtNumberBlue, to, ProgressAnimationDuration, template)
			};

			return Task.WhenAll(taskList);
		}

		/// <summary>
		/// Posts the counter event to both bars, whichever one is currently hidden.
		/// </summary>
		public void ShowCounter()
		{
			StarBarMachinesDynamic_CounterStarDynamic();
			StarBarMachinesStatic_CounterStar();
		}

		public void ShowBigStarContainerFinishedCurrency()
		{
			BigStarContainer_CompleteStarPoint();
		}

		/// <summary>
		/// Switches both small bars to the blue star state; the big container has its own
		/// counterpart in ShowBigStarContainerFinishedCurrency.
		/// </summary>
		public void ShowFinishedCurrency()
		{
			StarBarMachinesDynamic_BlueStarDynamic();
			StarBarMachinesStatic_BlueStar();
		}

		public void SetMachineIndex(Int32 machineIndex)
		{
			// Shows the index exactly as given, with no offset, so index 0 displays 0.
			_machineId.TextRenderer.Text = machineIndex.ToString();
		}

		/// <summary>
		/// The Show...Badge methods only unhide one logo each, so call HideBadges first when
		/// exactly one badge should remain visible.
		/// </summary>
		public void HideBadges()
		{
			_gameManiaLogo.Hidden = true;
			_aceLogo.Hidden = true;
			_shinyLootLogo.Hidden = true;
		}

		public void ShowGameManiaBadge()
		{
			_gameManiaLogo.Hidden = false;
		}

		public void ShowAceMachineBadge()
		{
			_aceLogo.Hidden = false;
		}

		public void ShowShinyLootMachineBadge()
		{
			_shinyLootLogo.Hidden = false;
		}

		//Callbacks
		private void OnMachineClicked()
		{
			// _stepId comes from the base class; the click is reported with that id rather than
			// handled here.
			StepClicked(_stepId);
		}

		/// <summary>
		/// These wrappers post events by name. Each string must match an event of the target node's
		/// state machine in the scene file, with exact spelling and case; spellings such as
		/// yelowStar below are part of that match.
		/// </summary>
		public void BaseContainer_Default()
		{
			_baseContainer.PostStateMachineEvent("default");
		}

		public void BaseContainer_BlueIdle()
		{
			_baseContainer.PostStateMachineEvent("blueIdle");
		}

		public void BaseContainer_GreyIdle()
		{
			_baseContainer.PostStateMachineEvent("greyIdle");
		}

		public void BaseContainer_ShowGreen()
		{
			_baseContainer.PostStateMachineEvent("showGreen");
		}

		public void BaseContainer_GreenIdle()
		{
			_baseContainer.PostStateMachineEvent("greenIdle");
		}

		public void BaseContainer_BlueShow()
		{
			_baseContainer.PostStateMachineEvent("blueShow");
		}

		/// <summary>
		/// ShowLoadStartAnimation and ShowLoadFinishAnimation call into this group; ShowEmpty and
		/// ShowProgress have no wrapper in this class.
		/// </summary>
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

		public void StarBarMachinesDynamic_YelowStarDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("yelowStarDynamic");
		}

		public void StarBarMachinesDynamic_YelowStarIdleDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("yelowStarIdleDynamic");
		}

		public void StarBarMachinesDynamic_CounterStarDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("counterStarDynamic");
		}

		public void StarBarMachinesDynamic_BlueStarDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("blueStarDynamic");
		}

		public void StarBarMachinesDynamic_BlueStarIdleDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("blueStarIdleDynamic");
		}

		public void StarBarMachinesDynamic_BlueStarHideDynamic()
		{
			_starBarMachinesDynamic.PostStateMachineEvent("blueStarHideDynamic");
		}

		public void StarBarMachinesStatic_YelowStar()
		{
			_starBarMachinesStatic.PostStateMachineEvent("yelowStar");
		}

		public void StarBarMachinesStatic_StarYelowIdle()
		{
			_starBarMachinesStatic.PostStateMachineEvent("starYelowIdle");
		}

		public void StarBarMachinesStatic_CounterStar()
		{
			_starBarMachinesStatic.PostStateMachineEvent("counterStar");
		}

		public void StarBarMachinesStatic_BlueStar()
		{
			_starBarMachinesStatic.PostStateMachineEvent("blueStar");
		}

		public void StarBarMachinesStatic_StarBlueIdle()
		{
			_starBarMachinesStatic.PostStateMachineEvent("starBlueIdle");
		}

		/// <summary>
		/// DisableSmallStarsContainer posts StaticStarPoint and
		/// ShowBigStarContainerFinishedCurrency posts CompleteStarPoint; these event names begin
		/// with a capital letter, unlike the default event here.
		/// </summary>
		public void BigStarContainer_Default()
		{
			_bigStarContainer.PostStateMachineEvent("default");
		}

		public void BigStarContainer_StaticStarPoint()
		{
			_bigStarContainer.PostStateMachineEvent("StaticStarPoint");
		}

		public void BigStarContainer_CompleteStarPoint()
		{
			_bigStarContainer.PostStateMachineEvent("CompleteStarPoint");
		}

		public void BigStarContainer_CompleteStarPointIdle()
		{
			_bigStarContainer.PostStateMachineEvent("CompleteStarPointIdle");
		}

		public void BtnMachine_Up()
		{
			_btnMachine.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Lookups are scoped, so each parent field must be assigned before its children are
		/// searched. The same id, such as txtNumber or iconStatic, resolves to different nodes
		/// under different parents. _preloaderTxt is found inside the progress bar rather than
		/// directly under the preloader. base.InitializeComponents runs last, after every field
		/// here is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_baseContainer = _sceneObject.FindById<ControlNode>("baseContainer");
			_iconMachines = _sceneObject.FindById<ControlNode>("iconMachines");
			_preloader = _sceneObject.FindById<ControlNode>("Preloader");
			_starBarMachinesDynamic = _sceneObject.FindById<ControlNode>("starBarMachinesDynamic");
			_starBarMachinesStatic = _sceneObject.FindById<ControlNode>("starBarMachinesStatic");
			_bigStarContainer = _sceneObject.FindById<ControlNode>("bigStarContainer");
			_gameManiaLogo = _sceneObject.FindById<ControlNode>("GameManiaLogo");
			_shinyLootLogo = _sceneObject.FindById<ControlNode>("ShinyLootLogo");
			_aceLogo = _sceneObject.FindById<ControlNode>("AceLogo");
			_btnMachine = _sceneObject.FindById<ButtonNode>("btnMachine");
			_machineId = _baseContainer.FindById<BitmapTextNode>("machineId");
			_preloaderTxtFinish = _preloader.FindById<BitmapTextNode>("PreloaderTxtFinish");
			_preloaderProgress = _preloader.FindById<ProgressBarNode>("PreloaderProgress");
			_starHolder = _starBarMachinesDynamic.FindById<ContainerNode>("starHolder");
			_starHolderBlue = _starBarMachinesDynamic.FindById<ContainerNode>("starHolderBlue");
			_regularIcon = _bigStarContainer.FindById<ContainerNode>("regularIcon");
			_regularStarTxt = _bigStarContainer.FindById<BitmapTextNode>("regularStarTxt");
			_completeIcon = _bigStarContainer.FindById<ContainerNode>("completeIcon");
			_completedStarTxt = _bigStarContainer.FindById<BitmapTextNode>("completedStarTxt");
			_starBarMachinesDynamictxtNumber = _starBarMachinesDynamic.FindById<BitmapTextNode>("txtNumber");
			_starBarMachinesStatictxtNumber = _starBarMachinesStatic.FindById<BitmapTextNode>("txtNumber");
			_starBarMachinesDynamictxtNumberBlue = _starBarMachinesDynamic.FindById<BitmapTextNode>("txtNumberBlue");
			_starBarMachinesStatictxtNumberBlue = _starBarMachinesStatic.FindById<BitmapTextNode>("txtNumberBlue");
			_preloaderTxt = _preloaderProgress.FindById<BitmapTextNode>("PreloaderTxt");
			_regularIconiconStatic = _regularIcon.FindById<SpriteNode>("iconStatic");
			_completeIconiconStatic = _completeIcon.FindById<SpriteNode>("iconStatic");
			_regularIconiconDynamic = _regularIcon.FindById<ContainerNode>("iconDynamic");
			_completeIconiconDynamic = _completeIcon.FindById<ContainerNode>("iconDynamic");
			base.InitializeComponents();
		}
	}
}
