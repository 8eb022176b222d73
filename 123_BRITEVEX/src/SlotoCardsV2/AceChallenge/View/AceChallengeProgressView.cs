/*
 * Binds the nodes of a V3 popup scene by id, relays its three buttons as two events, writes
 * caller-formatted strings and a progress value into text and bar nodes, and switches node looks
 * by sending named events to their state machines. InitializeComponents fills the node fields by
 * searching inside earlier-found nodes, and every other method reads those fields. OnInitialize
 * hooks the buttons and puts the spin counter in its inactive state; OnDeinitialize undoes the
 * hooks and removes the nodes handed in through SetBackground and SetHolder. Milestone and
 * indicator state can be set either by index (SetMilestoneIndicationState, FillIndicator) or by
 * the per-node helper methods, and both paths send the same state strings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Content;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.Utils;
using BRITEVEX.Viper.Extensions;
using Timer = BRITEVEX.Utils.Timer;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.View
{
	/// <summary>
	/// The attribute names the scene file whose node tree InitializeComponents searches, so every
	/// id string used in this class has to exist in that scene.
	/// </summary>
	[SceneResource( "SlotoCardsVer2/Popups/AceChallengeComplete/sceneAceChallengeProgressPopup@.object",
		ScreenConstructor.FullScren, ContentSystem.Scenes.SceneVersion.V3 )]
	public class AceChallengeProgressView : PopupV3<Unit>, IAceChallengeProgressView
	{
		/// <summary>
		/// Holds the node last passed to SetBackground so that OnDeinitialize can remove that same
		/// instance from _background.
		/// </summary>
		private AbstractNode _bgNode;
		/// <summary>
		/// Holds the node last passed to SetHolder so that OnDeinitialize can remove it from
		/// _spinCountHolder.
		/// </summary>
		private AbstractNode _holderNode;

		/// <summary>
		/// These public node fields are all assigned in InitializeComponents from scene ids that
		/// match their names, and the methods below use them without null checks.
		/// </summary>
		public ControlNode _popup ;
		public ContainerNode _background ;
		public ButtonNode _collectBtn ;
		public ButtonNode _keepPlayingBtn ;
		public ProgressBarNode _progressBar ;
		public ControlNode _indicator_0 ;
		public ControlNode _indicator_1 ;
		public ControlNode _indicator_2 ;
		public ControlNode _indicator_3 ;
		public BitmapTextNode _aceChallengeProgressTxt ;
		public ContainerNode _milestone_0 ;
		public ContainerNode _milestone_1 ;
		public ContainerNode _milestone_2 ;
		public ContainerNode _milestone_3 ;
		public ButtonNode _closeBtn ;
		public ControlNode _popupText ;
		public ControlNode _spinCounter ;
		public ControlNode _recompletionIndication ;
		public ControlNode _effect ;
		public ContainerNode _spinCountHolder ;
		public ContainerNode _texts ;
		public BitmapTextNode _spinCounterTxt ;
		public ContainerNode _spinAmountTxt_texts ;
		public BitmapTextNode _recompletionIndicationTxt ;
		public ControlNode _complitionTxt ;
		public ControlNode _milestone_0num ;
		public ControlNode _milestone_1num ;
		public ControlNode _milestone_2num ;
		public ControlNode _milestone_3num ;
		public ControlNode _milestone_0spinsTxt ;
		public ControlNode _milestone_1spinsTxt ;
		public ControlNode _milestone_2spinsTxt ;
		public ControlNode _milestone_3spinsTxt ;
		public BitmapTextNode _spinCounterTxt_plural_spin_zero ;
		public BitmapTextNode _spinCounterTxt_plural_spin_one ;
		public BitmapTextNode _spinCounterTxt_plural_spin_two ;
		public BitmapTextNode _spinCounterTxt_plural_spin_few ;
		public BitmapTextNode _spinCounterTxt_plural_spin_many ;
		public BitmapTextNode _spinCounterTxt_plural_spin_other ;
		public ContainerNode _spinAmountTxt_textstexts ;
		public BitmapTextNode _spinAmountTxt ;
		public BitmapTextNode _milestone_0nummilestone_txt ;
		public BitmapTextNode _milestone_1nummilestone_txt ;
		public BitmapTextNode _milestone_2nummilestone_txt ;
		public BitmapTextNode _milestone_3nummilestone_txt ;
		public BitmapTextNode _spinAmountTxt_plural_spin_zero ;
		public BitmapTextNode _spinAmountTxt_plural_spin_one ;
		public BitmapTextNode _spinAmountTxt_plural_spin_two ;
		public BitmapTextNode _spinAmountTxt_plural_spin_few ;
		public BitmapTextNode _spinAmountTxt_plural_spin_many ;
		public BitmapTextNode _spinAmountTxt_plural_spin_other ;

		/// <summary>
		/// Both events start with an empty delegate, so Invoke works even when nobody has
		/// subscribed.
		/// </summary>
		public event Action OpenMachineClicked = delegate { };
		public event Action KeepPlayingClicked = delegate { };
		
		public AceChallengeProgressView( [NotNull] ContainerNode node, [NotNull] IHierarchicContentManager contentManager ) : base( node, contentManager )
		{
		}

		/// <summary>
		/// The close and keep-playing buttons both raise KeepPlayingClicked, while collect raises
		/// OpenMachineClicked; the spin counter starts inactive until SetVisible(true) sends
		/// "active".
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			SpinCounter_Inactive();
			_closeBtn.Clicked += OnKeepPlayingClicked;
			_keepPlayingBtn.Clicked += OnKeepPlayingClicked;
			_collectBtn.Clicked += OnOpenMachineClicked;
		}

		/// <summary>
		/// Unhooks exactly the handlers added in OnInitialize and takes the injected background and
		/// holder nodes back out before the base teardown runs.
		/// </summary>
		protected override void OnDeinitialize()
		{
			_closeBtn.Clicked -= OnKeepPlayingClicked;
			_keepPlayingBtn.Clicked -= OnKeepPlayingClicked;
			_collectBtn.Clicked -= OnOpenMachineClicked;
			_background.RemoveChild( _bgNode );
			_spinCountHolder.RemoveChild( _holderNode );
			
			base.OnDeinitialize();
		}

		/// <summary>
		/// The view detaches itself from its parent only on an explicit dispose, not when called
		/// with disposing false.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DetachFromParent();
			}
			base.Dispose( disposing );
		}

		private void OnOpenMachineClicked()
		{
			OpenMachineClicked.Invoke();
		}
		
		private void OnKeepPlayingClicked()
		{
			KeepPlayingClicked.Invoke();
		}

		/// <summary>
		/// Only the node from the latest call is remembered, so a second call adds another child
		/// but OnDeinitialize removes only the last one.
		/// </summary>
		public void SetBackground( AbstractNode node )
		{
			_bgNode = node;
			_background.AddChild( node );
		}

		/// <summary>
		/// Same pattern as SetBackground, but the node goes into the holder inside the spin
		/// counter.
		/// </summary>
		public void SetHolder( AbstractNode node )
		{
			_holderNode = node;
			_spinCountHolder.AddChild( node );
		}

		/// <summary>
		/// Exactly one of the two action buttons is visible: true shows keep playing and hides
		/// collect, and false does the reverse.
		/// </summary>
		public void SetKeepPlaying( bool enabled )
		{
			_keepPlayingBtn.Visible = enabled;
			_collectBtn.Visible = !enabled;
		}

		public void UpdateCardsInfo( string progressTxt )
		{
			_aceChallengeProgressTxt.TextRenderer.Text = progressTxt;
		}

		/// <summary>
		/// The value is written to the bar's numeric unchanged; no clamping or scaling happens
		/// here.
		/// </summary>
		public void UpdateProgress( float progress )
		{
			_progressBar.Numeric.Value = progress;
		}

		/// <summary>
		/// Raises the same event as pressing close or keep playing. There is no await, so the event
		/// fires synchronously within the call.
		/// </summary>
		public async void AutoClose()
		{
			KeepPlayingClicked.Invoke();
		}

		/// <summary>
		/// Index i is mapped to the container with id milestone_i, found afresh on each pass rather
		/// than taken from the cached fields. For example, a list whose entries have Spins 10 and
		/// 25 sets milestone_0 to "10" and milestone_1 to "25", and leaves milestone_2 and
		/// milestone_3 as they were.
		/// </summary>
		public void UpdateMilestoneData( List< AceMilestoneRewardModel > milestoneRewardModels )
		{
			for ( int i = 0; i < milestoneRewardModels.Count; i++ )
			{
				var numContainer = _popup.FindById< ContainerNode >( string.Format( "milestone_{0}", i ) );
				var controlNode = numContainer.FindById< ControlNode >( "num");
				var bitmapText = controlNode.FindById<BitmapTextNode>( "milestone_txt" );
				bitmapText.TextRenderer.Text = milestoneRewardModels[ i ].Spins.ToString();
			}
		}

		/// <summary>
		/// The enum is turned into the state string first, so an unknown value throws before any
		/// node is touched. SemiActive maps to "semiInactive", the same string that the
		/// Milestone_N*_SemiInactive helpers post.
		/// </summary>
		public void SetMilestoneIndicationState( int indicator, IndicatorState state )
		{
			string stateStr;
			switch(state)
			{
				case IndicatorState.NotActive:
					stateStr = "inactive";
					break;
				case IndicatorState.SemiActive:
					stateStr = "semiInactive";
					break;
				case IndicatorState.Active:
					stateStr = "active";
					break;
				default:
					throw new ArgumentOutOfRangeException( nameof( state ), state, null );
			}
			// These lookups reach the same "num" and "spinsTxt" nodes that the cached
			// _milestone_Nnum and _milestone_NspinsTxt fields hold. For example, indicator 2 with
			// Active sends "active" to both children of milestone_2.
			var numContainer = _popup.FindById< ContainerNode >( string.Format( "milestone_{0}", indicator ) );
			var spinsOut = numContainer.FindById< ControlNode >( "spinsTxt" );
			//numbers
			var numOut = numContainer.FindById< ControlNode >( "num" );
			// Both nodes get the same state string, which keeps a milestone's number and its label
			// in the same look.
			spinsOut.StateMachine.SendEvent(new ParamEvent<string>(stateStr));
			numOut.StateMachine.SendEvent(new ParamEvent<string>(stateStr));
		}

		/// <summary>
		/// This is the index form of the Indicator_N_Filled and Indicator_N_Empty helpers: filled
		/// true sends "filled" to indicator_N, and false sends "empty".
		/// </summary>
		public void FillIndicator( int indicator, bool filled )
		{
			string stateSteing = filled ? "filled" : "empty";
			var indicatorNode = _popup.FindById< ControlNode >( string.Format( "indicator_{0}", indicator ) );
			indicatorNode.StateMachine.SendEvent(new ParamEvent<string>(stateSteing));
		}

		/// <summary>
		/// Starts the effect node under the progress bar by sending it "animation"; StopEffect
		/// returns it to "static".
		/// </summary>
		public void PlayEffect()
		{
			Effect_Animation();
		}

		public void StopEffect()
		{
			Effect_Static();
		}

		/// <summary>
		/// The caller passes a ready-made string, and it is written as is into the total-spins text
		/// inside the spin counter.
		/// </summary>
		public void SetTotalSpinsCount( string amount )
		{
			_spinAmountTxt.TextRenderer.Text = amount;
		}

		/// <summary>
		/// Writes the caller-formatted delta string into the spin counter's own text node.
		/// </summary>
		public void SetDeltaSpinAmount( string amount )
		{
			_spinCounterTxt.TextRenderer.Text = amount;
		}

		/// <summary>
		/// Only switches the spin counter between its "active" and "inactive" states. The token is
		/// not read and the returned task is already complete, so awaiting it does not wait for any
		/// transition.
		/// </summary>
		public Task SetVisible( bool visible, CancellationToken token )
		{
			if ( visible )
			{
				SpinCounter_Active();
			}
			else
			{
				SpinCounter_Inactive();
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Completes at once without touching any node, whatever the token.
		/// </summary>
		public Task ShowAceAnimation( CancellationToken token )
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Returns the container that holds the spin counter's plural text variants, so the caller
		/// can work with that group directly.
		/// </summary>
		public ContainerNode GetSpinCounterPluralTexts()
		{
			return _texts;
		}

		/// <summary>
		/// Returns the container of the total-spins texts. Its own "texts" child, not this
		/// container, holds the plural variants.
		/// </summary>
		public ContainerNode GetTotalSpinsPluralTexts()
		{
			return _spinAmountTxt_texts;
		}

		/// <summary>
		/// Enabled shows the recompletion indication with popup text type2, and disabled falls back
		/// to type1 and hides the indication.
		/// </summary>
		public void SetRecompletionEnabled( bool enabled )
		{
			if(enabled)
			{
				RecompletionIndication_Show();
				PopupText_Type2();
			}
			else
			{
				PopupText_Type1();
				RecompletionIndication_Hide();
			}
		}

		/// <summary>
		/// The iteration text goes through TextLineRenderer, unlike the other texts here. single
		/// picks the "complition" state of the completion label, and false picks "complitions".
		/// </summary>
		public void SetRecompletionState( string iterationStr, bool single )
		{
			_recompletionIndicationTxt.TextLineRenderer.Text = iterationStr;
			if (single)
			{
				ComplitionTxt_Complition();
			}
			else
			{
				ComplitionTxt_Complitions();
			}
		}

		/// <summary>
		/// Sends "type3" to the same popup text node that SetRecompletionEnabled drives, so
		/// whichever of the two runs last decides the text shown.
		/// </summary>
		public void ShowMementosText()
		{
			PopupText_Type3();
		}

		/// <summary>
		/// Each method from here to InitializeComponents posts one fixed event name to one node's
		/// state machine, following the pattern Node_Event.
		/// </summary>
		public void Popup_ShowFadeIn()
		{
			_popup.PostStateMachineEvent( "ShowFadeIn" );
		}

		public void Popup_ShowFadeOut()
		{
			_popup.PostStateMachineEvent( "ShowFadeOut" );
		}

		/// <summary>
		/// Each button gets its hover and release events from the methods below. The names differ
		/// only in the string posted.
		/// </summary>
		public void CollectBtn_NoSoundHover()
		{
			_collectBtn.PostStateMachineEvent( "noSoundHover" );
		}

		public void CollectBtn_YesSoundHover()
		{
			_collectBtn.PostStateMachineEvent( "yesSoundHover" );
		}

		public void CollectBtn_Up()
		{
			_collectBtn.PostStateMachineEvent( "up" );
		}

		public void KeepPlayingBtn_NoSoundHover()
		{
			_keepPlayingBtn.PostStateMachineEvent( "noSoundHover" );
		}

		public void KeepPlayingBtn_YesSoundHover()
		{
			_keepPlayingBtn.PostStateMachineEvent( "yesSoundHover" );
		}

		public void KeepPlayingBtn_Up()
		{
			_keepPlayingBtn.PostStateMachineEvent( "up" );
		}

		public void Effect_Static()
		{
			_effect.PostStateMachineEvent( "static" );
		}

		public void Effect_Animation()
		{
			_effect.PostStateMachineEvent( "animation" );
		}

		/// <summary>
		/// Four indicator nodes have one empty/filled pair each; FillIndicator reaches the same
		/// nodes by index.
		/// </summary>
		public void Indicator_0_Empty()
		{
			_indicator_0.PostStateMachineEvent( "empty" );
		}

		public void Indicator_0_Filled()
		{
			_indicator_0.PostStateMachineEvent( "filled" );
		}

		public void Indicator_1_Empty()
		{
			_indicator_1.PostStateMachineEvent( "empty" );
		}

		public void Indicator_1_Filled()
		{
			_indicator_1.PostStateMachineEvent( "filled" );
		}

		public void Indicator_2_Empty()
		{
			_indicator_2.PostStateMachineEvent( "empty" );
		}

		public void Indicator_2_Filled()
		{
			_indicator_2.PostStateMachineEvent( "filled" );
		}

		public void Indicator_3_Empty()
		{
			_indicator_3.PostStateMachineEvent( "empty" );
		}

		public void Indicator_3_Filled()
		{
			_indicator_3.PostStateMachineEvent( "filled" );
		}

		/// <summary>
		/// Each milestone has a number node and a label node, and each takes "inactive",
		/// "semiInactive" or "active", the strings SetMilestoneIndicationState sends.
		/// </summary>
		public void Milestone_0num_Inactive()
		{
			_milestone_0num.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_0num_SemiInactive()
		{
			_milestone_0num.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_0num_Active()
		{
			_milestone_0num.PostStateMachineEvent( "active" );
		}

		public void Milestone_0spinsTxt_Inactive()
		{
			_milestone_0spinsTxt.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_0spinsTxt_SemiInactive()
		{
			_milestone_0spinsTxt.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_0spinsTxt_Active()
		{
			_milestone_0spinsTxt.PostStateMachineEvent( "active" );
		}

		public void Milestone_1num_Inactive()
		{
			_milestone_1num.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_1num_SemiInactive()
		{
			_milestone_1num.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_1num_Active()
		{
			_milestone_1num.PostStateMachineEvent( "active" );
		}

		public void Milestone_1spinsTxt_Inactive()
		{
			_milestone_1spinsTxt.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_1spinsTxt_SemiInactive()
		{
			_milestone_1spinsTxt.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_1spinsTxt_Active()
		{
			_milestone_1spinsTxt.PostStateMachineEvent( "active" );
		}

		public void Milestone_2num_Inactive()
		{
			_milestone_2num.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_2num_SemiInactive()
		{
			_milestone_2num.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_2num_Active()
		{
			_milestone_2num.PostStateMachineEvent( "active" );
		}

		public void Milestone_2spinsTxt_Inactive()
		{
			_milestone_2spinsTxt.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_2spinsTxt_SemiInactive()
		{
			_milestone_2spinsTxt.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_2spinsTxt_Active()
		{
			_milestone_2spinsTxt.PostStateMachineEvent( "active" );
		}

		public void Milestone_3num_Inactive()
		{
			_milestone_3num.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_3num_SemiInactive()
		{
			_milestone_3num.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_3num_Active()
		{
			_milestone_3num.PostStateMachineEvent( "active" );
		}

		public void Milestone_3spinsTxt_Inactive()
		{
			_milestone_3spinsTxt.PostStateMachineEvent( "inactive" );
		}

		public void Milestone_3spinsTxt_SemiInactive()
		{
			_milestone_3spinsTxt.PostStateMachineEvent( "semiInactive" );
		}

		public void Milestone_3spinsTxt_Active()
		{
			_milestone_3spinsTxt.PostStateMachineEvent( "active" );
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent( "noSoundHover" );
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent( "yesSoundHover" );
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent( "up" );
		}

		/// <summary>
		/// The three popup text types are selected by SetRecompletionEnabled (type1 or type2) and
		/// ShowMementosText (type3).
		/// </summary>
		public void PopupText_Type1()
		{
			_popupText.PostStateMachineEvent( "type1" );
		}

		public void PopupText_Type2()
		{
			_popupText.PostStateMachineEvent( "type2" );
		}

		public void PopupText_Type3()
		{
			_popupText.PostStateMachineEvent( "type3" );
		}

		/// <summary>
		/// OnInitialize and SetVisible(false) call this one, and SetVisible(true) calls
		/// SpinCounter_Active.
		/// </summary>
		public void SpinCounter_Inactive()
		{
			_spinCounter.PostStateMachineEvent( "inactive" );
		}

		public void SpinCounter_Active()
		{
			_spinCounter.PostStateMachineEvent( "active" );
		}

		public void RecompletionIndication_Hide()
		{
			_recompletionIndication.PostStateMachineEvent( "hide" );
		}

		public void RecompletionIndication_Show()
		{
			_recompletionIndication.PostStateMachineEvent( "show" );
		}

		public void ComplitionTxt_Complition()
		{
			_complitionTxt.PostStateMachineEvent( "complition" );
		}

		public void ComplitionTxt_Complitions()
		{
			_complitionTxt.PostStateMachineEvent( "complitions" );
		}

		/// <summary>
		/// The order of the lookups matters, because later ones search inside nodes found earlier.
		/// For example, _effect is searched under _progressBar and _spinCountHolder under
		/// _spinCounter. Ids such as "num", "spinsTxt", "milestone_txt" and "texts" repeat across
		/// the tree, so each must be scoped to the right parent. The base call comes last, after
		/// the fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popup = _sceneObject.FindById< ControlNode >( "Popup" );
			_background = _popup.FindById< ContainerNode >( "background" );
			_collectBtn = _popup.FindById< ButtonNode >( "collectBtn" );
			_keepPlayingBtn = _popup.FindById< ButtonNode >( "keepPlayingBtn" );
			_progressBar = _popup.FindById< ProgressBarNode >( "progressBar" );
			_indicator_0 = _popup.FindById< ControlNode >( "indicator_0" );
			_indicator_1 = _popup.FindById< ControlNode >( "indicator_1" );
			_indicator_2 = _popup.FindById< ControlNode >( "indicator_2" );
			_indicator_3 = _popup.FindById< ControlNode >( "indicator_3" );
			_aceChallengeProgressTxt = _popup.FindById< BitmapTextNode >( "aceChallengeProgressTxt" );
			_milestone_0 = _popup.FindById< ContainerNode >( "milestone_0" );
			_milestone_1 = _popup.FindById< ContainerNode >( "milestone_1" );
			_milestone_2 = _popup.FindById< ContainerNode >( "milestone_2" );
			_milestone_3 = _popup.FindById< ContainerNode >( "milestone_3" );
			_closeBtn = _popup.FindById< ButtonNode >( "CloseBtn" );
			_popupText = _popup.FindById< ControlNode >( "popupText" );
			_spinCounter = _popup.FindById< ControlNode >( "spinCounter" );
			_recompletionIndication = _popup.FindById< ControlNode >( "recompletionIndication" );
			_effect = _progressBar.FindById< ControlNode >( "effect" );
			_spinCountHolder = _spinCounter.FindById< ContainerNode >( "spinCountHolder" );
			_texts = _spinCounter.FindById< ContainerNode >( "texts" );
			_spinCounterTxt = _spinCounter.FindById< BitmapTextNode >( "spinCounterTxt" );
			// The total-spins container sits inside the spin counter, so the spin counter states
			// also govern the total-spins text.
			_spinAmountTxt_texts = _spinCounter.FindById< ContainerNode >( "spinAmountTxt_texts" );
			_recompletionIndicationTxt = _recompletionIndication.FindById< BitmapTextNode >( "recompletionIndicationTxt" );
			_complitionTxt = _recompletionIndication.FindById< ControlNode >( "ComplitionTxt" );
			_milestone_0num = _milestone_0.FindById< ControlNode >( "num" );
			_milestone_1num = _milestone_1.FindById< ControlNode >( "num" );
			_milestone_2num = _milestone_2.FindById< ControlNode >( "num" );
			_milestone_3num = _milestone_3.FindById< ControlNode >( "num" );
			_milestone_0spinsTxt = _milestone_0.FindById< ControlNode >( "spinsTxt" );
			_milestone_1spinsTxt = _milestone_1.FindById< ControlNode >( "spinsTxt" );
			_milestone_2spinsTxt = _milestone_2.FindById< ControlNode >( "spinsTxt" );
			_milestone_3spinsTxt = _milestone_3.FindById< ControlNode >( "spinsTxt" );
			_spinCounterTxt_plural_spin_zero = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_zero" );
			_spinCounterTxt_plural_spin_one = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_one" );
			_spinCounterTxt_plural_spin_two = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_two" );
			_spinCounterTxt_plural_spin_few = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_few" );
			_spinCounterTxt_plural_spin_many = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_many" );
			_spinCounterTxt_plural_spin_other = _texts.FindById< BitmapTextNode >( "spinCounterTxt_plural_spin_other" );
			// This "texts" is the one nested in the total-spins container, not the spin counter's
			// _texts found above.
			_spinAmountTxt_textstexts = _spinAmountTxt_texts.FindById< ContainerNode >( "texts" );
			_spinAmountTxt = _spinAmountTxt_texts.FindById< BitmapTextNode >( "spinAmountTxt" );
			_milestone_0nummilestone_txt = _milestone_0num.FindById< BitmapTextNode >( "milestone_txt" );
			_milestone_1nummilestone_txt = _milestone_1num.FindById< BitmapTextNode >( "milestone_txt" );
			_milestone_2nummilestone_txt = _milestone_2num.FindById< BitmapTextNode >( "milestone_txt" );
			_milestone_3nummilestone_txt = _milestone_3num.FindById< BitmapTextNode >( "milestone_txt" );
			_spinAmountTxt_plural_spin_zero = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_zero" );
			_spinAmountTxt_plural_spin_one = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_one" );
			_spinAmountTxt_plural_spin_two = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_two" );
			_spinAmountTxt_plural_spin_few = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_few" );
			_spinAmountTxt_plural_spin_many = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_many" );
			_spinAmountTxt_plural_spin_other = _spinAmountTxt_textstexts.FindById< BitmapTextNode >( "spinAmountTxt_plural_spin_other" );

			base.InitializeComponents();
		}
		#region Helpers

		/// <summary>
		/// Each property below returns the text currently displayed by one plural variant node,
		/// through GetVisualText. This lets a caller read the scene's text for a plural form before
		/// writing into the counters.
		/// </summary>
		public string SpinCounterTxtPluralSpinZeroText
		{
			get
			{
				return _spinCounterTxt_plural_spin_zero.GetVisualText();
			}
		}

		public string SpinCounterTxtPluralSpinOneText
		{
			get
			{
				return _spinCounterTxt_plural_spin_one.GetVisualText();
			}
		}

		public string SpinCounterTxtPluralSpinTwoText
		{
			get
			{
				return _spinCounterTxt_plural_spin_two.GetVisualText();
			}
		}

		public string SpinCounterTxtPluralSpinFewText
		{
			get
			{
				return _spinCounterTxt_plural_spin_few.GetVisualText();
			}
		}

		public string SpinCounterTxtPluralSpinManyText
		{
			get
			{
				return _spinCounterTxt_plural_spin_many.GetVisualText();
			}
		}

		public string SpinCounterTxtPluralSpinOtherText
		{
			get
			{
				return _spinCounterTxt_plural_spin_other.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinZeroText
		{
			get
			{
				return _spinAmountTxt_plural_spin_zero.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinOneText
		{
			get
			{
				return _spinAmountTxt_plural_spin_one.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinTwoText
		{
			get
			{
				return _spinAmountTxt_plural_spin_two.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinFewText
		{
			get
			{
				return _spinAmountTxt_plural_spin_few.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinManyText
		{
			get
			{
				return _spinAmountTxt_plural_spin_many.GetVisualText();
			}
		}

		public string SpinAmountTxtPluralSpinOtherText
		{
			get
			{
				return _spinAmountTxt_plural_spin_other.GetVisualText();
			}
		}
		#endregion
	}
}
