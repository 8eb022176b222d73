/*
 * Builds the scrolling table of reward SKUs. Execute copies the given models into plain SkuModel
 * objects and sets up their icons under the "dashes_dynamic_skus" tag. Only when that setup
 * reports true does it build a table node with a binding, a data model and layout taken from the
 * parameters. Execute stores the parameters and the copied SKUs in fields that the private helpers
 * read, so each instance reflects only its latest Execute call.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI.ModelView;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Rewards.View.ScrollRewards;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Dashes.Rewards.Command
{
	public class DashesPrepareRewardsTableNodeCommand : IDashesPrepareRewardsTableNodeCommand
	{
		public const string TableId = "DashRewards";

		private readonly IScrollSkuIconFactory _skuIconFactory;
		private readonly ITableNodeFactory _tableNodeFactory;
		private DashesRewardsParams _parameters;

		private SkuModel[] _filteredSkus;

		public DashesPrepareRewardsTableNodeCommand(IScrollSkuIconFactory skuIconFactory, ITableNodeFactory tableNodeFactory)
		{
			_skuIconFactory = skuIconFactory;
			_tableNodeFactory = tableNodeFactory;
		}

		public Task<TableNode> Execute<TModel>(TModel[] skuModels, DashesRewardsParams parameters,
			CancellationToken token)
			where TModel : SkuModel
		{
			_parameters = parameters;
			// Each model is rebuilt as a base SkuModel from SkuId and Data, so the table works
			// with one model type whatever TModel is.
			_filteredSkus = skuModels.Select(r => new SkuModel(r.SkuId, r.Data)).ToArray();

			// CreateTable runs only when icon setup returns true.
			return SetupIcons(token)
				.ThenIfTrue(() => Task.FromResult(CreateTable()), null, token);
		}

		private Task<bool> SetupIcons(CancellationToken token)
		{
			return _skuIconFactory.Setup(_filteredSkus, "dashes_dynamic_skus", token);
		}

		private TableNode CreateTable()
		{
			var binding = CreateBinding();
			var tableNode = CreateTableNode(binding);
			// The list model gets the same array and its length, so the row count equals the
			// number of SKUs.
			tableNode.DataModel = new WrappedListModel<SkuModel>(_filteredSkus, _filteredSkus.Length);

			return tableNode;
		}

		private DataViewResizableBindingEx CreateBinding()
		{
			var binding = new DataViewResizableBindingEx();
			binding.Bind<SkuModel, DashesRewardScrollItemView>();
			binding.RegisterViewFactory(CreateRewardView);
			// Creates five item views ahead of time so the first rows need not be built while
			// scrolling.
			binding.PreCacheItem<DashesRewardScrollItemView>(5);

			return binding;
		}

		private TableNode CreateTableNode(DataViewResizableBindingEx binding)
		{
			var tableNode = _tableNodeFactory.Create(binding, _parameters.Size);
			tableNode.Id = TableId;
			tableNode.TransformModel.Position = _parameters.Position;
			tableNode.ViewportSize = new Size(_parameters.Size.Width, _parameters.Size.Height);
			tableNode.DefaultColumnResizeMode = ResizeMode.None;
			// The touch area starts at minus Position. For example, Position (20, 40) with Size
			// 300x200 gives a 300x200 rectangle starting at (-20, -40).
			tableNode.TouchableArea = new Rectangle(Vector2D.Zero - _parameters.Position, _parameters.Size);
			tableNode.Initialize();

			return tableNode;
		}

		/// <summary>
		/// The binding calls this for each new row, so the views come from the icon factory rather
		/// than a plain constructor.
		/// </summary>
		private DashesRewardScrollItemView CreateRewardView()
		{
			return _skuIconFactory.Create<DashesRewardScrollItemView>();
		}
	}
}
