/*
 * Drives the event-island button on the saga map. A touch release on the button raises
 * EventIslandClicked. Callers switch between the static ship sprite and a dynamic icon container,
 * set the timer label, and read plural day texts from the scene. Scene nodes are resolved by id in
 * InitializeComponents, and the constructor relies on them already being set when it subscribes to
 * the button. Disposal unhooks that handler before raising Disposing.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneEventIsland.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldEventIslandView : UIControlV3, ISagaWorldEventIslandView
	{
		public event Action Disposing = delegate { };
		public event Action EventIslandClicked = delegate { };

		public ControlNode _eventIsland;
		public ButtonNode _eventIslandeventIsland;
		public ContainerNode _shipDynamic;
		public SpriteNode _shipStatic;
		public ContainerNode _texts;
		public BitmapTextNode _timerEventIsland;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;

		public SagaWorldEventIslandView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_eventIslandeventIsland.TouchEvent += OnEventIslandTouch;
		}

		public void SetDefaultIconHidden(bool value)
		{
			_shipStatic.Hidden = value;
		}

		public void SetDynamicIconHidden(bool value)
		{
			_shipDynamic.Hidden = value;
		}

		public void SetIcon(ImageStreamNode icon)
		{
			// Disposes whatever icon the container already holds, so it keeps at most the newest
			// one. The node added here is disposed in turn by the next SetIcon or
			// RemoveDynamicIcon.
			RemoveDynamicIcon();
			_shipDynamic.AddChild(icon);
		}

		public void RemoveDynamicIcon()
		{
			_shipDynamic.RemoveAllChildren(ComponentRemoveMode.Dispose);
		}

		public void SetTimerText(string timerText)
		{
			_timerEventIsland.TextRenderer.Text = timerText;
		}

		private void OnEventIslandTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			// Only a touch release raises the click, and the event is accepted before the click is
			// raised.
			if (e is Monosyne.Events.UpEvent)
			{
				e.Accept();
				EventIslandClicked();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detached first, so the button no longer calls into this view once subscribers
				// hear Disposing.
				_eventIslandeventIsland.TouchEvent -= OnEventIslandTouch;
				Disposing();
			}
			base.Dispose(disposing);
		}

		public void EventIslandeventIsland_Up()
		{
			_eventIslandeventIsland.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			_eventIsland = _sceneObject.FindById<ControlNode>("eventIsland");
			_eventIslandeventIsland = _eventIsland.FindById<ButtonNode>("eventIsland");
			_shipDynamic = _eventIslandeventIsland.FindById<ContainerNode>("shipDynamic");
			_shipStatic = _eventIslandeventIsland.FindById<SpriteNode>("shipStatic");
			_texts = _eventIslandeventIsland.FindById<ContainerNode>("texts");
			_timerEventIsland = _eventIslandeventIsland.FindById<BitmapTextNode>("timerEventIsland");
			// The plural day labels sit under texts rather than the button, so _texts must be
			// found first.
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
			base.InitializeComponents();
		}

		/// <summary>
		/// Each plural getter returns the scene's current text for one category (zero, one, two,
		/// few, many, other). The view never picks among them itself.
		/// </summary>
		public string PluralDayZeroText
		{
			get { return _plural_day_zero.GetVisualText(); }
		}

		public string PluralDayOneText
		{
			get { return _plural_day_one.GetVisualText(); }
		}

		public string PluralDayTwoText
		{
			get { return _plural_day_two.GetVisualText(); }
		}

		public string PluralDayFewText
		{
			get { return _plural_day_few.GetVisualText(); }
		}

		public string PluralDayManyText
		{
			get { return _plural_day_many.GetVisualText(); }
		}

		public string PluralDayOtherText
		{
			get { return _plural_day_other.GetVisualText(); }
		}
	}
}
