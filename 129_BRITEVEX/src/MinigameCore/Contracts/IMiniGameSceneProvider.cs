using ContentSystem.Scenes;
using Monosyne.Scene.V3;

namespace BRITEVEX.MinigameCore.Contracts
{
	public interface IMiniGameSceneProvider
	{
		/// <summary>
		/// Create or load game scene.
		/// </summary>
		ContainerNode GetScene(string path, ContainerNode minigameHolder, SceneFactory sceneFactory);

		/// <summary>
		/// Is resource read only or we can call dispose.
		/// </summary>
		bool ShouldDisposeResource { get; }
	}
}
