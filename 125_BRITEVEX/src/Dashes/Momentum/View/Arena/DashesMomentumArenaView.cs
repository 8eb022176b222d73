/*
 * Binds the momentum indication scene object to a button node and a bitmap text node inside that
 * button. It exposes calls that set the text and post hover or up events to the button's state
 * machine. InitializeComponents must run before any other member is used, because both fields stay
 * null until it looks them up.
 */
using Monosyne.Content;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;
using ContentSystem.Scenes;

namespace BRITEVEX.Dashes.Momentum.View.Arena {
	[SceneResource("Dashes/Arena/sceneMomentumIndication.object")]
	public class DashesMomentumArenaView : DashesViewBase, IDashesMomentumArenaView {
		public ButtonNode _momentumBtn;
		public BitmapTextNode _momentumIndicationTxt;

		public DashesMomentumArenaView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
		}
		
		public void SetProgress(string progress) {
			_momentumIndicationTxt.TextRenderer.Text = progress;
		}
		public void MomentumBtn_NoSoundHover() {
			_momentumBtn.PostStateMachineEvent("noSoundHover");
		}

		public void MomentumBtn_YesSoundHover() {
			_momentumBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void MomentumBtn_Up() {
			_momentumBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents() {
			_momentumBtn = _sceneObject.FindById<ButtonNode>("momentumBtn");
			// The text node is searched under the button, not the whole scene, so it must be a
			// descendant of momentumBtn or the lookup fails.
			_momentumIndicationTxt = _momentumBtn.FindById<BitmapTextNode>("momentumIndicationTxt");
			
			base.InitializeComponents();
		}

	}
}
