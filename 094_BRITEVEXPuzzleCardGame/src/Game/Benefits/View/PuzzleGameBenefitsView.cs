/*
 * Builds a row of reward slots inside a linear layout group, optionally with spacers between them,
 * and lets callers fetch the slots later to animate them. InitializeSkin must run before
 * SetBenefits, since each slot is created with the skin's benefits index. Every SetBenefits call
 * discards the previous row. It then creates each slot hidden and already filled with its data,
 * recording slots by reward type and spacers by position.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;

namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
	[SceneResource("MiniGame/Slotocity/Benefits/Container/scenePlaceBenefits.object", ScreenConstructor.UpperLevel, SceneVersion.V3)]
	[MultiSceneResource(SceneVersion.V3, "MiniGame/Slotocity/Benefits/Container/scenePlaceBenefits.object")]
	public class PuzzleGameBenefitsView : UIControlV3 
	{
		private IPuzzleGameSkin _gameSkin;
		private readonly IUIFactory _uiFactory;

		private readonly Dictionary<PuzzleGameRewardType, PuzzleGameBenefitView> _benefitViewsMap;
		/// <summary>
		/// Spacers in row order; index 0 is the one between the first and second benefit.
		/// </summary>
		private List<PuzzleGameBenefitSeparatorView> _cache = new List<PuzzleGameBenefitSeparatorView>();
		
		public LinearLayoutGroupNode _placeBenefitsItem;
		
		public PuzzleGameBenefitsView( ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory ) : base( rootNode, contentManager )
		{
			_uiFactory = uiFactory;
			_benefitViewsMap = new Dictionary<PuzzleGameRewardType,PuzzleGameBenefitView>();
		}

		public void SetBenefits( PuzzleGameBenefitViewData[] benefits, bool withSeparator = false  )
		{
			Reset();

			for ( var i = 0 ; i < benefits.Length ; i++ )
			{
				var data = benefits[ i ];
				var view = _uiFactory.Create< PuzzleGameBenefitView >( true, _gameSkin.BenefitsIndex );
				view.InitializeSkin( _gameSkin.BenefitsIndex );
				_placeBenefitsItem.AddLayoutElementAsChild( view );
				view.SetActive( false );
				view.SetData( data );
				// With duplicate reward types, every slot stays in the layout, but only the last
				// one can be fetched by type.
				_benefitViewsMap[ data.Type ] = view;

				// A spacer follows every item except the last: three benefits yield spacers after
				// items 0 and 1, stored at cache indices 0 and 1, while a single benefit gets
				// none.
				if ( withSeparator && benefits.Length > 1 && i != benefits.Length - 1 )
				{
					var separatorView = _uiFactory.Create< PuzzleGameBenefitSeparatorView >();
					_placeBenefitsItem.AddLayoutElementAsChild( separatorView );
					separatorView.SetActive( false );
					_cache.Add( separatorView );
				}
			}
		}
		
		public IPuzzleGameBenefitView GetBenefitView( PuzzleGameRewardType type )
		{
			// A missing type leaves view null, so callers get null rather than an exception.
			_benefitViewsMap.TryGetValue( type, out var view );
			return view;
		}

		public IPuzzleGameBenefitSeparatorView GetSeparator( int index )
		{
			// Out-of-range indices return null, including any index when the row was built without
			// spacers.
			if ( index < 0 || index >= _cache.Count )
			{
				return null;
			}

			return _cache[ index ];
		}

		private void Reset()
		{
			// An empty benefits array still clears the row, leaving the layout group with no
			// children.
			_benefitViewsMap.Clear();
			_cache.Clear();
			_placeBenefitsItem.RemoveAllChildren();
		}
		public void InitializeSkin( IPuzzleGameSkin gameSkin )
		{
			_gameSkin = gameSkin;
		}

		protected override void InitializeComponents()
		{
			_placeBenefitsItem = _sceneObject.FindById< LinearLayoutGroupNode >("placeBenefitsItem");
			base.InitializeComponents();
		}
	}
}
