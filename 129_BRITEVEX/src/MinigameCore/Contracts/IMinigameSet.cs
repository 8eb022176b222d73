/*
 * Gathers what one mini-game type needs: its id, resource paths and id-to-ObjectPath mapping, plus
 * the data builder, action builder and input processor, which share the same model type
 * parameters.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Contracts
{
	/// <summary>
	/// Byndle with all nessesary info to create new minigame.
	/// </summary>
	public interface IMinigameSet<TStartResponse, TClickResponse, TStartModel, TClickModel>
			where TStartModel : IMiniGameStartModel
			where TClickModel : IMiniGameClickModel
	{
		int MiniGameId { get; }
		string[] ResourcePaths { get; }
		/// <summary>
		/// The mapping has the same type that IActionFactoryContainerProvider takes with the
		/// resource providers.
		/// </summary>
		Dictionary<string, ObjectPath> ResourceIdMapping { get; }
		IMinigameDataBuilder<TStartResponse, TClickResponse, TStartModel, TClickModel> DataBuilder { get; }
		IMinigameActionBuilder<TStartModel, TClickModel> ActionBuilder { get; }
		IInputProcessor<TStartModel, TClickModel> InputProcessor { get; }
	}
}
