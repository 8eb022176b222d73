/*
 * Wraps the daily-challenges tooltip scene. InitializeComponents looks up the TutorialTooltips
 * node, the constructor attaches a filter that turns that node's StepEnded event into
 * StepCompleted, and Dispose detaches the filter again. Each public method posts one named
 * state-machine event to the node to show or fade a tooltip.
 */
using SF.Common;
using SF.Common.UI;
using Monosyne.Scene.V3;
using System;
using Monosyne.Ext;
using Monosyne.Content;

namespace BRITEVEX.Tutorial.View.Challenges
{
	[SceneResource("DailyChallenges/Tooltips/sceneDailyChallengesTooltips.object", ScreenConstructor.Sync)]
	public class ChallengesTutorialTooltips : UIControlV3
	{
		private const string StepEndedEvent = "StepEnded";
		/// <summary>
		/// Assigned only in InitializeComponents, yet the constructor body dereferences it, so it
		/// must already be set when that body runs.
		/// </summary>
		public ControlNode _tutorialTooltips;

		/// <summary>
		/// Starts with an empty handler, so the filter callback can raise it without a null check.
		/// </summary>
		public event Action StepCompleted = delegate { };

		private readonly EventFilterByEventName _stepCompletedEventFilter;


		public ChallengesTutorialTooltips(ContainerNode rootNode,  
			IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_stepCompletedEventFilter = new EventFilterByEventName(StepEndedEvent, () => 
				{ StepCompleted(); });
			_tutorialTooltips.EventFilters.Add(_stepCompletedEventFilter);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the same filter instance the constructor added, so the node stops
				// calling back into a disposed control.
				_tutorialTooltips.EventFilters.Remove(_stepCompletedEventFilter);
			}

			base.Dispose(disposing);
		}
		
		//Hide
		public void TutorialTooltips_Hide() { _tutorialTooltips.PostStateMachineEvent("Hide");}
		
		
		//ShowNewTooltip
		public void TutorialTooltips_ShowNewTooltip() { _tutorialTooltips.PostStateMachineEvent("ShowNewTooltip");}
		
		
		//FadeoutNewTooltip
		public void TutorialTooltips_FadeoutNewTooltip() { _tutorialTooltips.PostStateMachineEvent("FadeoutNewTooltip");}
		
		
		//ShowComplitedTooltip
		public void TutorialTooltips_ShowComplitedTooltip() { _tutorialTooltips.PostStateMachineEvent("ShowComplitedTooltip");}
		
		
		//FadeoutComplitedTooltip
		public void TutorialTooltips_FadeoutComplitedTooltip() { _tutorialTooltips.PostStateMachineEvent("FadeoutComplitedTooltip");}
		
		
		//ShowAllComplitedTooltip
		public void TutorialTooltips_ShowAllComplitedTooltip() { _tutorialTooltips.PostStateMachineEvent("ShowAllComplitedTooltip");}
		
		
		//FadeoutAllComplitedTooltip
		public void TutorialTooltips_FadeoutAllComplitedTooltip() { _tutorialTooltips.PostStateMachineEvent("FadeoutAllComplitedTooltip");}
		
		
		protected override void InitializeComponents()
		{
			_tutorialTooltips = _sceneObject.FindById<ControlNode>("TutorialTooltips");
			
			base.InitializeComponents();
		}
	}
}
