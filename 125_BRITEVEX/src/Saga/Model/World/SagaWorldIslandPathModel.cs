/*
 * Shows a path in the content scroll at its start point, truncating From's coordinates to int, so
 * 3.9 becomes 3; Data returns the path config.
 */
using SF.Common.UI.ContentScroll;

namespace BRITEVEX.Saga.Model.World
{
	public class SagaWorldIslandPathModel : IContentScrollData
	{
		private readonly SagaWorldPathConfigModel _pathConfig;

		public SagaWorldIslandPathModel(SagaWorldPathConfigModel pathConfig)
		{
			_pathConfig = pathConfig;
		}

		public int X => (int)_pathConfig.From.X;
		public int Y => (int)_pathConfig.From.Y;

		public object Data => _pathConfig;
	}
}
