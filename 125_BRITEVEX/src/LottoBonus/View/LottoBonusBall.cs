/*
 * UI control for a single lotto bonus ball, bound to a scene resource whose nodes are looked up by
 * id in InitializeComponents. Init first resets to pink, then sends the matching color event to
 * both the ball base and text color state machines. It then writes the multiplier, prefixed with
 * "x", into two text nodes. The animation methods only post named events to the text animation
 * node, and the scene's state machines decide what each event does. Init relies on the node fields
 * that InitializeComponents fills, so those lookups must have run first.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.LottoBonus.View
{
	/// <summary>
	/// Ties the control to this scene file; every id looked up in InitializeComponents has to exist
	/// in it, with the same nesting.
	/// </summary>
	[SceneResource("LottoBonus/LottoBonusBall/sceneBallAnim.object")]
	public class LottoBonusBall : UIControlV3
	{
		//Nodes
		public ControlNode _textAnimation;		
		public ControlNode _ballBase;			
		public ControlNode _textColors;         
		public BitmapTextNode _ballValue;		
		public BitmapTextNode _ballValueYellow; 

		public LottoBonusBall(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager) {}

		/// <summary>
		/// Members have explicit numeric values, so an integer cast to this enum maps by number,
		/// not by declaration order; for example 6 gives Gold and 1 gives Pink.
		/// </summary>
		public enum Colors
		{
			Gold = 6,
			Green = 3,
			Pink = 1,
			Purple = 8,
			PaleGreen = 9,
			Blue = 5,
			BlueViolet = 2,
			White = 7,
			Lava = 10
		}

		/// <summary>
		/// Returns the same instance so a caller can configure a ball and use it in one expression.
		/// </summary>
		public LottoBonusBall Init(Colors color, double multiplier)
		{
			Reset();
			// There is no default branch, so a value outside the listed members keeps the pink
			// colors that Reset just set.
			switch (color)
			{
				case Colors.Gold:
					BallBase_ShowGold();
					TextColors_ShowGold();
					break;
				case Colors.Green:
					BallBase_ShowGreen();
					TextColors_ShowGreen();
					break;
				case Colors.Pink:
					BallBase_ShowPink();
					TextColors_ShowPink();
					break;
				case Colors.Purple:
					BallBase_ShowPurple();
					TextColors_ShowPurple();
					break;
				case Colors.PaleGreen:
					BallBase_ShowPaleGreen();
					TextColors_ShowPaleGreen();
					break;
				case Colors.Blue:
					BallBase_ShowBlue();
					TextColors_ShowBlue();
					break;
				case Colors.BlueViolet:
					BallBase_ShowBlueViolet();
					TextColors_ShowBlueViolet();
					break;
				case Colors.White:
					BallBase_ShowWhite();
					TextColors_ShowWhite();
					break;
				case Colors.Lava:
					BallBase_ShowLava();
					TextColors_ShowLava();
					break;
			}

			// The same string goes to both the plain and the yellow text node, so the two always
			// match.
			var text = "x" + multiplier.ToShorthandStringWithFractional(3, 3);

				_ballValue.TextLineRenderer.Text = text;
				_ballValueYellow.TextLineRenderer.Text = text;
			return this;
		}
		/// <summary>
		/// Brings both state machines back to pink before Init picks a color; for Pink, the
		/// ShowPink events are therefore posted twice.
		/// </summary>
		private void Reset()
		{
			BallBase_ShowPink();
			TextColors_ShowPink();
		}

		/// <summary>
		/// Родительский FSM. Определяет в какое состояние перейдёт шарик: анимацию движения или анимацию выигрыша
		/// </summary>
		public void TextAnimation_ShowStatic()  { _textAnimation.PostStateMachineEvent("ShowStatic"); }
		public void TextAnimation_ShowDynamic() { _textAnimation.PostStateMachineEvent("ShowDynamic"); }
		public void TextAnimation_ShowWin()     { _textAnimation.PostStateMachineEvent("ShowWin"); }
		public void TextAnimation_ShowFinish()  { _textAnimation.PostStateMachineEvent("ShowFinish"); }

		/// <summary>
		/// Цвет, в котором будет показан текст
		/// </summary>
		public void BallBase_ShowPink()         { _ballBase.PostStateMachineEvent("ShowPink"); }
		public void BallBase_ShowGold()         { _ballBase.PostStateMachineEvent("ShowGold"); }
		public void BallBase_ShowBlue()         { _ballBase.PostStateMachineEvent("ShowBlue"); }
		public void BallBase_ShowGreen()        { _ballBase.PostStateMachineEvent("ShowGreen"); }
		public void BallBase_ShowPurple()       { _ballBase.PostStateMachineEvent("ShowPurple"); }
		public void BallBase_ShowBlueViolet()   { _ballBase.PostStateMachineEvent("ShowBlueViolet"); }
		public void BallBase_ShowPaleGreen()    { _ballBase.PostStateMachineEvent("ShowPaleGreen"); }
		public void BallBase_ShowLava()         { _ballBase.PostStateMachineEvent("ShowLava"); }
		public void BallBase_ShowWhite()        { _ballBase.PostStateMachineEvent("ShowWhite"); }

		/// <summary>
		/// Цвет, которым будет подсвечен круг под текстом
		/// </summary>
		public void TextColors_ShowPink()       { _textColors.PostStateMachineEvent("ShowPink"); }
		public void TextColors_ShowGold()       { _textColors.PostStateMachineEvent("ShowGold"); }
		public void TextColors_ShowBlue()       { _textColors.PostStateMachineEvent("ShowBlue"); }
		public void TextColors_ShowGreen()      { _textColors.PostStateMachineEvent("ShowGreen"); }
		public void TextColors_ShowPurple()     { _textColors.PostStateMachineEvent("ShowPurple"); }
		public void TextColors_ShowBlueViolet() { _textColors.PostStateMachineEvent("ShowBlueViolet"); }
		public void TextColors_ShowPaleGreen()  { _textColors.PostStateMachineEvent("ShowPaleGreen"); }
		public void TextColors_ShowLava()		{ _textColors.PostStateMachineEvent("ShowLava"); }
		public void TextColors_ShowWhite()		{ _textColors.PostStateMachineEvent("ShowWhite"); }

		/// <summary>
		/// BallBase and TextColors are searched under TextAnimation, and both text nodes under
		/// TextColors, not under the scene root, so moving a node elsewhere in the scene breaks
		/// these lookups.
		/// </summary>
		protected override void InitializeComponents()
		{
			_textAnimation = _sceneObject.FindById<ControlNode>("TextAnimation");
			_ballBase = _textAnimation.FindById<ControlNode>("BallBase");
			_textColors = _textAnimation.FindById<ControlNode>("TextColors");

			_ballValue = _textColors.FindById<BitmapTextNode>("BallValue");
			_ballValueYellow = _textColors.FindById<BitmapTextNode>("BallValueYellow");

			base.InitializeComponents();
		}
	}
}
