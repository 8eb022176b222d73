using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The board's sounds scene: its background music is played while the board is open and stopped when it closes.
	/// </summary>
	public abstract class BoardSounds : UIControlV3
	{
		protected BoardSounds(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public abstract void BackgroundSoundPlay();

		public abstract void BackgroundSoundOff();
	}
}
