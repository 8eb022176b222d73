/*
 * Shows the star-streak info popup, with a star balance and six reward slots, each an icon holder
 * paired with a star-count label. The constructor builds two parallel six-element arrays from the
 * slot fields, so slot i pairs iconHolder_i with txtStar_i. It also registers btnLeft with the
 * base HandleCloseButton. Callers fill slots through AddReward and set the balance through
 * SetStarsAmount.
 */
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.Popup
{
	[SceneResource("Saga/StarStreak/InfoPopup/sceneStarStreakInfoPopup@.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaStreakInfoPopup : SagaPopupBase, ISagaStreakInfoPopup
	{
		private ContainerNode[] _rewardNodes;
		private BitmapTextNode[] _starAmountNodes;
		public ControlNode _containerAnimation;
		public BitmapTextNode _txtStarBalance;
		public BitmapTextNode _txtTitle;
		public BitmapTextNode _txtStar_0;
		public ContainerNode _iconHolder_0;
		public BitmapTextNode _txtStar_1;
		public ContainerNode _iconHolder_1;
		public BitmapTextNode _txtStar_2;
		public ContainerNode _iconHolder_2;
		public BitmapTextNode _txtStar_3;
		public ContainerNode _iconHolder_3;
		public BitmapTextNode _txtStar_4;
		public ContainerNode _iconHolder_4;
		public BitmapTextNode _txtStar_5;
		public ContainerNode _iconHolder_5;
		public BitmapTextNode _starFromThisIslandOnly;
		public BitmapTextNode _theBarCanBeFilledWith;
		public ButtonNode _btnLeft;

		public SagaStreakInfoPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The arrays copy the field references as they are at this point, so the fields must
			// already be set by InitializeComponents; reassigning a field later would not change
			// the array.
			_rewardNodes = new ContainerNode[6] { _iconHolder_0, _iconHolder_1, _iconHolder_2, _iconHolder_3, _iconHolder_4, _iconHolder_5 };
			_starAmountNodes = new BitmapTextNode[6] { _txtStar_0, _txtStar_1, _txtStar_2, _txtStar_3, _txtStar_4, _txtStar_5 };
			HandleCloseButton(_btnLeft);
		}

		/// <summary>
		/// Replaces whatever sits in the slot, disposing the old children, then adds node and
		/// writes points as text. For example, AddReward(2, 15, icon) fills iconHolder_2 and shows
		/// 15 in txtStar_2, while any index of 6 or more returns false and changes nothing. A
		/// negative index is not caught and throws IndexOutOfRangeException.
		/// </summary>
		public bool AddReward(int index, int points, AbstractNode node)
		{
			if (index >= _rewardNodes.Length)
			{
				return false;
			}
			_rewardNodes[index].RemoveAllChildren(ComponentRemoveMode.Dispose);
			_rewardNodes[index].AddChild(node);
			_starAmountNodes[index].TextRenderer.Text = points.ToString();
			return true;
		}

		/// <summary>
		/// The amount is shown in its plain int ToString form, with no group separators.
		/// </summary>
		public void SetStarsAmount(int amount)
		{
			_txtStarBalance.TextRenderer.Text = amount.ToString();
		}

		public void ContainerAnimation_Show()
		{
			_containerAnimation.PostStateMachineEvent("show");
		}

		public void ContainerAnimation_Hide()
		{
			_containerAnimation.PostStateMachineEvent("hide");
		}

		public void BtnLeft_Up()
		{
			_btnLeft.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Every node here is looked up directly under containerAnimation, so only that lookup has
		/// to come first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
			_txtStarBalance = _containerAnimation.FindById<BitmapTextNode>("txtStarBalance");
			_txtTitle = _containerAnimation.FindById<BitmapTextNode>("txtTitle");
			_txtStar_0 = _containerAnimation.FindById<BitmapTextNode>("txtStar_0");
			_iconHolder_0 = _containerAnimation.FindById<ContainerNode>("iconHolder_0");
			_txtStar_1 = _containerAnimation.FindById<BitmapTextNode>("txtStar_1");
			_iconHolder_1 = _containerAnimation.FindById<ContainerNode>("iconHolder_1");
			_txtStar_2 = _containerAnimation.FindById<BitmapTextNode>("txtStar_2");
			_iconHolder_2 = _containerAnimation.FindById<ContainerNode>("iconHolder_2");
			_txtStar_3 = _containerAnimation.FindById<BitmapTextNode>("txtStar_3");
			_iconHolder_3 = _containerAnimation.FindById<ContainerNode>("iconHolder_3");
			_txtStar_4 = _containerAnimation.FindById<BitmapTextNode>("txtStar_4");
			_iconHolder_4 = _containerAnimation.FindById<ContainerNode>("iconHolder_4");
			_txtStar_5 = _containerAnimation.FindById<BitmapTextNode>("txtStar_5");
			_iconHolder_5 = _containerAnimation.FindById<ContainerNode>("iconHolder_5");
			_starFromThisIslandOnly = _containerAnimation.FindById<BitmapTextNode>("starFromThisIslandOnly");
			_theBarCanBeFilledWith = _containerAnimation.FindById<BitmapTextNode>("theBarCanBeFilledWith");
			_btnLeft = _containerAnimation.FindById<ButtonNode>("btnLeft");
			base.InitializeComponents();
		}
	}
}
