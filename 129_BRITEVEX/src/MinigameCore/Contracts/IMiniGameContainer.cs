/*
 * One mini-game's whole lifecycle behind a single contract: it starts in a holder ContainerNode
 * with a SceneFactory, takes start and click responses, and hands out animations for start,
 * restore, click and click response. It also exposes its start and click models and an
 * asynchronous wait for user input, and stops on request.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Contracts
{
	/// <summary>
	/// Byndle of all data, scenes, logic for minigame.
	/// </summary>
	public interface IMiniGameContainer<TStartResponse, TClickResponse>
	{
		void Start(ContainerNode minigameHolder, SceneFactory sceneFactory);
		void ProcessStartResponse(TStartResponse response);
		void ProcessClickResponse(TClickResponse response);
		IMiniGameStartModel StartModel { get; }
		IMiniGameClickModel ClickModel { get; }
		/// <summary>
		/// Only the click animation takes an argument, the UserActionResult; the other three
		/// getters take none.
		/// </summary>
		AbstractIntervalAction GetStartAnimation();
		AbstractIntervalAction GetRestoreAnimation();
		AbstractIntervalAction GetClickAnimation(UserActionResult userChoice);
		AbstractIntervalAction GetClickResponseAnimation();
		int MiniGameId { get; }

		/// <summary>
		/// The cancellation token is the only input here, unlike IInputProcessor's
		/// WaitForUserInput, which is also handed the resource provider and both models.
		/// </summary>
		Task<UserActionResult> WaitForUserInput(CancellationToken token);

		void Stop();
		void SetActionFactoryContainerProvider(IActionFactoryContainerProvider actionFactoryContainerProvider);
	}
}
