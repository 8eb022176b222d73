/*
 * Builds the timed super-stack effect. A popup scene chosen by icon id is loaded, placed at the
 * stack's grid position scaled by the reel symbol size, and attached under the holder node found
 * at initialization. A series action then plays the icon's sound and the popup's show and hide
 * animations, and finally detaches the popup. The popup is created as soon as GetAnimation is
 * called, before the returned action runs. Only the latest popup is kept in the field that the
 * removal step reads.
 */
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using System.Linq;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack
{
	internal class LegendOfElementsSuperStackActionSourceComponent : SlotComponentBase
	{
		private LegendOfElementsSuperStackPopupBase _superStack;
		private ContainerNode _popupHolder;
		private GameComponent _adapter;

		protected override void OnInitialize()
		{
			base.OnInitialize();
			Init();
		}

		private void Init()
		{
			_popupHolder = GameEnvironment.RootScene.FindById<ContainerNode>(LegendOfElementsConstants.SuperStackHolderId);
			SetViewContext(GameViewContext);
		}

		public AbstractIntervalAction GetAnimation(SuperStackDescription superStackDescription)
		{
			var superStackPath = string.Format(LegendOfElementsConstants.SuperStackPath, superStackDescription.IconId);
			// Converts a grid cell to pixels: position (2, 1) with a symbol size of 100 by 120
			// gives (200, 120).
			var superStackPosition = new Vector2D(
				GameEnvironment.ReelEngine.InternalConfig.SymbolSize.X * superStackDescription.Position.X,
				GameEnvironment.ReelEngine.InternalConfig.SymbolSize.Y * superStackDescription.Position.Y);
			var superStackSizeString = string.Format(LegendOfElementsConstants.SuperStackSize, superStackDescription.Size.Height, superStackDescription.Size.Width);

			CreatePopup(superStackPath, superStackPosition);

			return new SeriesAction(
				CreateSound(superStackDescription.IconId),
				CreateAnimation(superStackSizeString),
				new FuncIntervalAction(RemovePopup, true));
		}

		private void CreatePopup(string path, Vector2D position)
		{
			_superStack = MachinesUIFactory.CreateAndInitialize<LegendOfElementsSuperStackPopupBase>(path, ContentSystem.Scenes.SceneVersion.Gui);
			_superStack.TransformModel.Position = position;
			_popupHolder.AddChild(_superStack);
		}

		private AbstractIntervalAction CreateAnimation(string superStackSize)
		{
			var show = _superStack.GetShowAnimationActions(superStackSize);
			var hide = _superStack.GetHideAnimationActions();

			return new SeriesAction(show, hide);
		}

		private AbstractIntervalAction CreateSound(int soundIconIndex)
		{
			var iconSuperStackSound = GameEnvironment.Sounds.BfSearch<ContainerNode>(string.Format("icon_{0}", soundIconIndex));
			var superStackSound = iconSuperStackSound?.FindByType<SoundPlayerNode>().FirstOrDefault();
			// A missing sound node is logged and replaced by an empty action, so the rest of the
			// series still plays.
			if (superStackSound == null)
			{
				Log.Debug(string.Format("SuperStackSound is NULL. soundIconIndex {0}", soundIconIndex));
				return new EmptyIntervalAction();
			}

			return new PlaySoundOnceAction(() => superStackSound);
		}

		private void RemovePopup()
		{
			// Skips removal when the popup no longer has a parent.
			if (_superStack.Parent != null)
			{
				((ContainerNode)_superStack.Parent).RemoveChild(_superStack);
			}
		}
	}
}
