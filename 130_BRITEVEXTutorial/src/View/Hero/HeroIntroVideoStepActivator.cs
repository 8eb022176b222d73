/*
 * Plays the hero intro video as a tutorial step. ActivateStep reads the video name and folder from
 * dynamic config and runs the feature-info video command with the view context and cancellation
 * token. It reports activation and completion around that command.
 */
using DynamicConfig;
using BRITEVEX.Tutorial.Api.Model;
using System;
using System.Threading;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Tutorial.View.Hero
{
	public class HeroIntroVideoStepActivator : ITutorialStepActivator
	{
		public delegate HeroIntroVideoStepActivator Factory(IViewContext context, CancellationToken token);

		private readonly IViewContext _context;
		private readonly CancellationToken _token;
		private readonly GenericCommandProxy _commandProxy;
		private readonly IDynamicConfig _dynamicConfig;

		public event Action<TutorialStepModel> StepActionActivated = _ => {};
		public event Action<TutorialStepModel> StepCompleted = _ => {};

		public HeroIntroVideoStepActivator(IViewContext context, CancellationToken token, 
			GenericCommandProxy commandProxy, IDynamicConfig dynamicConfig)
		{
			_context = context;
			_token = token;
			_commandProxy = commandProxy;
			_dynamicConfig = dynamicConfig;
		}

		public async void ActivateStep(TutorialStepModel stepData)
		{
			string videoName = _dynamicConfig.Get<string>("other:hero_intro_tutorial_name");
			
			// The path is the folder and name joined with no separator, so the configured folder
			// must end with its own separator; folder "videos/" and name "intro" give
			// "videos/intro".
			var command = new ShowFeatureInfoParams(
				_dynamicConfig.Get<string>("stage_data:heroes_videos_path") + videoName, true,
				_token, _context);
			
			var task = _commandProxy.Execute("FeatureInfo", "ShowFeatureInfoVideo", command);
			
			// Activation is reported as soon as the command has started, before the video ends;
			// completion waits for the task.
			StepActionActivated(stepData);
			await task;
			StepCompleted(stepData);
		}

		public void Remove()
		{}
	}
}
