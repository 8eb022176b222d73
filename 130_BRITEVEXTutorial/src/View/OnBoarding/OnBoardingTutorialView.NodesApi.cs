/*
 * Exposes one parameterless method per state-machine event so that callers can trigger transitions
 * on seven node fields by name. Each method only passes a fixed string literal to that field's
 * PostStateMachineEvent. The methods keep no state and return nothing, so the order of steps is
 * set by whoever calls them and by the receiving state machines.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;


namespace BRITEVEX.Tutorial.View.OnBoarding
{
	public partial class OnBoardingTutorialView : PopupV3<Unit>, ITutorialStepActivator
	{
		#region Nodes Api
		/// <summary>
		/// The literal, not the method name, is what gets posted, so editing a literal changes the
		/// event sent while every caller still compiles.
		/// </summary>
		public void Steps_Step1() { _steps.PostStateMachineEvent("step1"); }
		public void Steps_Step1Out() { _steps.PostStateMachineEvent("step1Out"); }
		public void Steps_Step2() { _steps.PostStateMachineEvent("step2"); }
		public void Steps_Step2Next() { _steps.PostStateMachineEvent("step2Next"); }
		public void Steps_Step3Out() { _steps.PostStateMachineEvent("step3Out"); }
		public void Steps_Step3() { _steps.PostStateMachineEvent("step3"); }
		public void Steps_Step3Next() { _steps.PostStateMachineEvent("step3Next"); }
		public void Steps_Step4() { _steps.PostStateMachineEvent("step4"); }
		public void Steps_Step4Next() { _steps.PostStateMachineEvent("step4Next"); }
		/// <summary>
		/// Each _stepslucy event has a "_repeat" counterpart, and the two are posted as distinct
		/// strings.
		/// </summary>
		public void Stepslucy_Appearance() { _stepslucy.PostStateMachineEvent("appearance"); }
		public void Stepslucy_Default() { _stepslucy.PostStateMachineEvent("default"); }
		public void Stepslucy_Drop() { _stepslucy.PostStateMachineEvent("drop"); }
		public void Stepslucy_Idle() { _stepslucy.PostStateMachineEvent("idle"); }
		public void Stepslucy_Lipsing() { _stepslucy.PostStateMachineEvent("lipsing"); }
		public void Stepslucy_AppearanceRepeat() { _stepslucy.PostStateMachineEvent("appearance_repeat"); }
		public void Stepslucy_DropRepeat() { _stepslucy.PostStateMachineEvent("drop_repeat"); }
		public void Stepslucy_IdleRepeat() { _stepslucy.PostStateMachineEvent("idle_repeat"); }
		public void Stepslucy_LipsingRepeat() { _stepslucy.PostStateMachineEvent("lipsing_repeat"); }
		/// <summary>
		/// TouchZone_On and TouchZone_Up send different events to one field, while YesBtn_Up,
		/// NoBtn_Up and GameBtn_Up all send "up", so only the target field tells those three apart.
		/// </summary>
		public void TouchZone_On() { _touchZone.PostStateMachineEvent("on"); }
		public void TouchZone_Up() { _touchZone.PostStateMachineEvent("up"); }
		public void YesBtn_Up() { _yesBtn.PostStateMachineEvent("up"); }
		public void NoBtn_Up() { _noBtn.PostStateMachineEvent("up"); }
		/// <summary>
		/// Method names drop underscores and change letter case relative to the literals, e.g.
		/// LucyAnim_EnterTachineTutorialOut posts "EnterTachineTutorial_out", so trace events by
		/// literal.
		/// </summary>
		public void LucyAnim_EnterTachineTutorialIntro() { _lucyAnim.PostStateMachineEvent("EnterTachineTutorial_Intro"); }
		public void LucyAnim_EnterTachineTutoriaLipsing() { _lucyAnim.PostStateMachineEvent("EnterTachineTutoria_Lipsing"); }
		public void LucyAnim_EnterTachineTutoriaIdle() { _lucyAnim.PostStateMachineEvent("EnterTachineTutoria_Idle"); }
		public void LucyAnim_EnterTachineTutorialOut() { _lucyAnim.PostStateMachineEvent("EnterTachineTutorial_out"); }
		/// <summary>
		/// Posts the same "default" string as Stepslucy_Default, but to _lucyAnim.
		/// </summary>
		public void LucyAnim_Default() { _lucyAnim.PostStateMachineEvent("default"); }
		public void LucyAnim_EnterTachineTutoriaIdleRepeat() { _lucyAnim.PostStateMachineEvent("EnterTachineTutoria_Idle_repeat"); }
		public void LucyAnim_EnterTachineTutoriaLipsingRepeat() { _lucyAnim.PostStateMachineEvent("EnterTachineTutoria_Lipsing_repeat"); }
		public void LucyAnim_EnterTachineTutorialIntroRepeat() { _lucyAnim.PostStateMachineEvent("EnterTachineTutorial_Intro_repeat"); }
		public void LucyAnim_EnterTachineTutorialOutRepeat() { _lucyAnim.PostStateMachineEvent("EnterTachineTutorial_out_repeat"); }
		public void GameBtn_Up() { _gameBtn.PostStateMachineEvent("up"); }
		#endregion
	}
}
