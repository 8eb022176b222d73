/*
 * Shows a scrolling table of mascot items and forwards each row's buy and analytics clicks out
 * through its own events. The scroll builder receives CreateMascotItem as its row factory, so
 * every row view it makes is wired to these events and kept in _listItems. SetDataModel measures a
 * sample row for the default cell size before binding the data. The tutorial steps scroll to a
 * model's row, find the row view bound to that model, and keep the table disabled until the step
 * that re-enables it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.ClansMascot.Character.ItemList.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
	[SceneResource( "ClansMascot/Items/sceneMascotItemList@.object", ScreenConstructor.Scene, SceneVersion.V3 )]
	public class ClansMascotItemsListView : UIControlV3, IClansMascotItemsListView, IClansMascotItemsListAnalyticEventsView
    {
		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event Action AnalyticsTryItOutButtonClicked = () => {};
		public event Action AnalyticsBasicItemClicked = () => {};
		public event Action< ClansMascotScrollItemModel > BuyButtonClicked = b => {};

		public AbstractNode GetView
		{
			get { return this; }
		}

        protected override void InitializeComponents()
        {
            _itemHolder = _sceneObject.FindById< WidgetNode >( "itemHolder" );
            base.InitializeComponents();
        }

        private readonly TableNode _tableNode;

		private readonly IUIFactory _uiFactory;

		private ClansMascotListItem _tutorialItem;

        private readonly List<ClansMascotListItem> _listItems;


        public WidgetNode _itemHolder;

        public ClansMascotItemsListView( ContainerNode rootNode, IHierarchicContentManager contentManager, IClansMascotItemsScrollBuilder scrollBuilder, IUIFactory uiFactory )
			: base( rootNode, contentManager )
		{
			_listItems = new List< ClansMascotListItem >();
			
            _uiFactory = uiFactory;

			// Relies on _itemHolder already being assigned when this body runs, because its
			// bounding size sets the table's size.
			_tableNode = scrollBuilder.Build( _itemHolder.BoundingRect.Size(), CreateMascotItem );
			_itemHolder.AddChild( _tableNode );
		}

		public void SetDataModel( IDataModel dataModel )
		{
			InitDefaultScrollItemSize();
			_tableNode.DataModel = dataModel;
		}

		private void InitDefaultScrollItemSize()
		{
			// Measures only while no row height is set. The temporary row is disposed once its
			// size has been read.
			if(_tableNode.DefaultRowHeight == 0)
			{
				using (ClansMascotListItem itemView = _uiFactory.CreateAndInitialize<ClansMascotListItem>())
				{
					if ( itemView != null )
					{
						var defSize = new Size(itemView.ItemSize.Width,itemView.ItemSize.Height);
						_tableNode.DefaultRowHeight = defSize.Height;
						_tableNode.DefaultColumnWidth = defSize.Width;
					}
				}
			}
		}

		public void Invalidate()
		{
			_tableNode.DataModel.Invalidate(0);
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DetachFromParent();
			}

			base.Dispose( disposing );
		}

		public void TryCenteringScrollByRowId( int itemRowId )
		{
			// Content that fits inside the viewport has nothing to scroll.
			if(_tableNode.ContentSize.Height <= _tableNode.ViewportSize.Height) 
				return;

			int firstVisibleRowId = GetFirstVisibleRowId(itemRowId);
			
			int offsetY = firstVisibleRowId * _tableNode.DefaultRowHeight;
			// Clamps to the scrollable range. For example, row 3 at height 100 gives 300, capped
			// at content height minus viewport height.
			offsetY = MathHelper.Clamp(offsetY, 0, _tableNode.ContentSize.Height - _tableNode.ViewportSize.Height);
			
			_tableNode.ContentOffset = new Vector2D( 0f, offsetY );
		}

		/// <summary>
		/// Returns the larger of 0 and the row minus half the visible count. With 10 visible, row 8
		/// gives 3 and row 3 gives 0. With fewer than 2 visible, the loop is skipped and the row
		/// itself is returned.
		/// </summary>
		private  int GetFirstVisibleRowId( int itemRowId )
		{
			int countVisible = _tableNode.CurrentVisibleItems.Count;
			int wantedVisibleCount = countVisible / 2;
			for ( int i = itemRowId - wantedVisibleCount; i < itemRowId; i++ )
			{
				if ( i >= 0 )
					return i;
			}
			return itemRowId;
		}

		public async Task ShowTryItBoughtTutorialFirstStep( CancellationToken disposeToken, ClansMascotScrollItemModel model,
			Action< ContainerNode > moveMascotToFadeAction )
		{
			PrepareTutorialItem(model);
			moveMascotToFadeAction(_tutorialItem.TutorialMascotHolder);
			
			await _tutorialItem.ShowBoughtTutorialTooltip(disposeToken);
			
			// After cancellation the table stays disabled.
			if ( disposeToken.IsCancellationRequested )
				return;

			_tableNode.Disabled = false;
		}

		/// <summary>
		/// The table stays disabled after this step.
		/// </summary>
		public async Task ShowTryItTutorialFistStep( CancellationToken disposeToken, ClansMascotScrollItemModel model ,
			Action< ContainerNode > moveMascotToFadeAction )
		{	
			PrepareTutorialItem(model);
			moveMascotToFadeAction( _tutorialItem.TutorialMascotHolder );
			
			await _tutorialItem.ShowFirstTutorialStep(disposeToken);
		}

		private void PrepareTutorialItem( ClansMascotScrollItemModel model )
		{
			// Scrolls so the model's row, by its Index, sits at the top.
			_tableNode.ContentOffset = new Vector2D( 0f, _tableNode.DefaultRowHeight * model.Index );
			
			// Throws if no created row view is bound to the model. Disabling stops scrolling
			// during the tutorial.
			_tutorialItem = _listItems.First(item => item.IsUseModel(model));
			_tableNode.Disabled = true;
		}

		public async Task ShowTryItTutorialSecondStep( ClansMascotScrollItemModel model, Action< ContainerNode > moveMascotToFadeAction )
		{
			PrepareTutorialItem(model);
			moveMascotToFadeAction( _tutorialItem.TutorialMascotHolder );
			await _tutorialItem.ShowSecondTutorialStep();
		}

		/// <summary>
		/// Uses the row chosen by an earlier step's PrepareTutorialItem and re-enables the table
		/// unless cancelled.
		/// </summary>
		public async Task< ClansMascotScrollItemModel > ShowTryItTutorialThirdStep( CancellationToken disposeToken )
		{
			var model = await _tutorialItem.ShowThirdTutorialStep(disposeToken);
			if(!disposeToken.IsCancellationRequested)
				_tableNode.Disabled = false;
			
			return model;
		}


		private ClansMascotListItem CreateMascotItem()
		{
			var itemView = _uiFactory.CreateAndInitialize< ClansMascotListItem >();

			itemView.AnalyticsBuyButtonClicked += OnBuyButtonClick;
			itemView.AnalyticsTryItOutButtonClicked += OnAnalyticsTryItOutButtonClicked;
			itemView.AnalyticsBasicItemClicked += () => AnalyticsBasicItemClicked();
			
			// Rows are only ever added, so _listItems holds every row view the table has
			// requested.
			_listItems.Add(itemView);
			return itemView;
		}
		
		private void OnBuyButtonClick( ClansMascotScrollItemModel itemModel )
		{
			BuyButtonClicked( itemModel );
		}
		
		private void OnAnalyticsTryItOutButtonClicked()
		{
			AnalyticsTryItOutButtonClicked();
		}
	}
}
