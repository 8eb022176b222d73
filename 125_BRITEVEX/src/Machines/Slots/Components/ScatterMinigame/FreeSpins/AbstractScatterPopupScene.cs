using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.Infra;

namespace BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins
{
	/// <summary>
	/// Abstract base for scatter popup's scene.
	/// </summary>
	public abstract class AbstractScatterPopupScene
	{
		/// <summary>
		/// Filled by SetPopup; entries are null until a popup is set.
		/// </summary>
		protected readonly WidgetNode[] Buttons;
		private readonly string _btnTemplate;
		
		protected AbstractNode PopupScene;

		/// <summary>
		/// Player selected an item.
		/// </summary>
		public event Action<int> ItemSelected;

		/// <summary>
		/// Scatter ended.
		/// </summary>
		public event Action ScatterEnded;

		/// <param name="buttonsCount">Count of items for choosing feature.</param>
		/// <param name="btnTemplate">Template for searching buttons in prefab. You must use '{0}' for item id (index must be placed in it).</param>
		protected AbstractScatterPopupScene(int buttonsCount, string btnTemplate = "item_{0}")
		{
			_btnTemplate = btnTemplate;
			Buttons = new WidgetNode[buttonsCount];
		}
		
		public void SetPopup(UIControlV3 popupScene)
		{
			SetPopup(popupScene.Scene);
		}

		/// <summary>
		/// Every button named by the template for indices 0..buttonsCount-1 must exist in the
		/// scene, otherwise the loop fails on a null button.
		/// </summary>
		public void SetPopup(AbstractNode popupScene)
		{
			PopupScene = popupScene;

			for (int i = 0; i < Buttons.Length; i++)
			{
				var button = PopupScene.FindById<WidgetNode>(string.Format(_btnTemplate, i));
				button.TouchEvent += ButtonOnTouch;
				button.Disabled = false;
				Buttons[i] = button;
			}
		}

		/// <summary>
		/// Shows feature's result for the selected item.
		/// </summary>
		/// <param name="index">Selected item.</param>
		/// <param name="resultIDs">Features from server to show accordingly the selected item.</param>
		public abstract Task ShowResultAsync(int index, ScatterFeature[] resultIDs);

		private void ButtonOnTouch(AbstractNode button, Monosyne.Events.AbstractTouchEvent e)
		{
			// Only touch-up counts as a selection; the first one disables and unhooks all buttons
			// so a single item can be chosen.
			if (e is Monosyne.Events.UpEvent)
			{
				// The index reported to ItemSelected is the button's position, matching the number
				// substituted into the template.
				int selected = Array.IndexOf(Buttons, button);

				foreach (var b in Buttons)
				{
					b.Disabled = true;
					b.TouchEvent -= ButtonOnTouch;
				}

				if (ItemSelected != null) ItemSelected(selected);

				e.Accept();
			}
		}

		protected void EndScatter()
		{
			if (ScatterEnded != null) ScatterEnded();
		}

		protected static void SetObjectChildTexts(AbstractNode obj, string textName, string value)
		{
			foreach (var text in obj.FindAllById<BitmapTextNode>(textName))
			{
				text.TextLineRenderer.Text = value;
			}
		}
	}
}
