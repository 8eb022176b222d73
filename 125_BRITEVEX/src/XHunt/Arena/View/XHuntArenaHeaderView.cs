/*
 * Fills the arena header with title and hunt icon sprites, a progress string, and an expiry or
 * timer string, and plays either an animated or a static appearance. The constructor passes the
 * texts container and the day template to the plural text resolver and keeps the resolver it gets
 * back, which ITimerView exposes as TimerTextResolver. The PluralDay*Text properties read the day
 * strings for each plural form from the nodes under that container. InitializeComponents has to
 * have filled _texts before the constructor uses it.
 */
using Monosyne;
using Monosyne.Sprite;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Timer.View;

using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.XHunt.Arena.View
{
	[SceneResource("XHunt/Arena/sceneXHuntArenaHeader.object", ScreenConstructor.UI, SceneVersion.Indep)]
	public class XHuntArenaHeaderView : UIControlV3, IXHuntArenaHeaderView, ITimerView
	{
		private readonly IPluralTextResolver _textResolver;

		/// <summary>
		/// The template's prefix matches the ids plural_day_zero through plural_day_other of the
		/// nodes under _texts.
		/// </summary>
		private const string PluralDayTemplate = "plural_day_{0}";

		public IPluralTextResolver TimerTextResolver
		{
			get
			{
				return _textResolver;
			}
		}

		public XHuntArenaHeaderView(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver) : base(rootNode, contentManager)
		{
			// The resolver returned by InitFromArt is stored, not the one passed in.
			_textResolver = textResolver.InitFromArt(_texts, PluralDayTemplate);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DetachFromParent();
			}
			base.Dispose(disposing);
		}

		public void SetTitle(SpriteFrameSheet sprite)
		{
			// Clearing first means each call replaces the title instead of stacking a second node,
			// and a new reference node is built every time.
			_dynamicTitlePlaceholder.RemoveAllChildren();
			SpriteFrameSheetReferenceNode content = new SpriteFrameSheetReferenceNode(Game);
			content.SetSpriteFrameSheet(sprite);
			_dynamicTitlePlaceholder.AddChild(content);
		}

		public void SetExpiration(string expirationStr)
		{
			_xhuntTimerTxt.TextRenderer.Text = expirationStr;
		}

		/// <summary>
		/// Passing true plays the headerShow transition; passing false goes straight to
		/// headerStatic.
		/// </summary>
		public void SetAppearBehaviour(bool withAnimation)
		{
			if (withAnimation)
			{
				ArenaHeader_HeaderShow();
			}
			else
			{
				ArenaHeader_HeaderStatic();
			}
		}

		public void SetProgress(string progressStr)
		{
			_xHuntProgressTxt.TextRenderer.Text = progressStr;
		}

		/// <summary>
		/// The timer and the expiry share the xhuntTimerTxt node, so whichever of SetTimer and
		/// SetExpiration runs last sets the visible text.
		/// </summary>
		public void SetTimer(string timerStr)
		{
			SetExpiration(timerStr);
		}

		public void SetHuntIcon(SpriteFrameSheet sprite)
		{
			// Like SetTitle, this clears the placeholder and then adds a fresh node, so only the
			// latest icon remains.
			_huntIconPlaceholder.RemoveAllChildren();
			SpriteFrameSheetReferenceNode content = new SpriteFrameSheetReferenceNode(Game);
			content.SetSpriteFrameSheet(sprite);
			_huntIconPlaceholder.AddChild(content);
		}

		public void SetActive(bool active)
		{
			// Unlike the bottom panel, this hides the whole control rather than a single child
			// node.
			Hidden = !active;
		}
		public ControlNode _arenaHeader;
		public ContainerNode _huntIconPlaceholder;
		public BitmapTextNode _xHuntProgressTxt;
		public ContainerNode _texts;
		public BitmapTextNode _xhuntTimerTxt;
		public ContainerNode _dynamicTitlePlaceholder;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;
		/////////////////////////////////////////
		// AUTO-GENERATED CODE BEYOUND THIS POINT!
		/////////////////////////////////////////
		public void ArenaHeader_HeaderShow()
		{
			_arenaHeader.PostStateMachineEvent("headerShow");
		}
		public void ArenaHeader_HeaderStatic()
		{
			_arenaHeader.PostStateMachineEvent("headerStatic");
		}
		public void ArenaHeader_HeaderHide()
		{
			_arenaHeader.PostStateMachineEvent("headerHide");
		}
		protected override void InitializeComponents()
		{
			// ArenaHeader is resolved first and texts next, because the nodes after them are
			// searched for beneath those two.
			_arenaHeader = _sceneObject.FindById<ControlNode>("ArenaHeader");
			_huntIconPlaceholder = _arenaHeader.FindById<ContainerNode>("huntIconPlaceholder");
			_xHuntProgressTxt = _arenaHeader.FindById<BitmapTextNode>("XHuntProgressTxt");
			_texts = _arenaHeader.FindById<ContainerNode>("texts");
			_xhuntTimerTxt = _arenaHeader.FindById<BitmapTextNode>("xhuntTimerTxt");
			_dynamicTitlePlaceholder = _arenaHeader.FindById<ContainerNode>("dynamicTitlePlaceholder");
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
			base.InitializeComponents();
		}
		public string PluralDayZeroText
		{
			get
			{
				// Each of these properties reads the text as set in the art for one plural form,
				// fresh on every access.
				return _plural_day_zero.GetVisualText();
			}
		}
		public string PluralDayOneText
		{
			get
			{
				return _plural_day_one.GetVisualText();
			}
		}
		public string PluralDayTwoText
		{
			get
			{
				return _plural_day_two.GetVisualText();
			}
		}
		public string PluralDayFewText
		{
			get
			{
				return _plural_day_few.GetVisualText();
			}
		}
		public string PluralDayManyText
		{
			get
			{
				return _plural_day_many.GetVisualText();
			}
		}
		public string PluralDayOtherText
		{
			get
			{
				return _plural_day_other.GetVisualText();
			}
		}
	}
}
