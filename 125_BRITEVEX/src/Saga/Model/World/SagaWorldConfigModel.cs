namespace BRITEVEX.Saga.Model.World
{
	public class SagaWorldConfigModel
	{
		public readonly int Width;
		public readonly int Height;
		public readonly SagaWorldIslandConfigModel[] Islands;
		public readonly SagaWorldIslandPathModel[] Paths;

		public SagaWorldConfigModel(int width, int height,
			SagaWorldIslandConfigModel[] islands, SagaWorldIslandPathModel[] paths)
		{
			Width = width;
			Height = height;
			Islands = islands;
			Paths = paths;
		}

		/// <summary>
		/// Empty holds zero-length arrays, so the X-ordered lookups in
		/// SagaWorldConfigModelExtensions return SagaIslandPreviewModel.Empty for it.
		/// </summary>
		public static SagaWorldConfigModel Empty = new SagaWorldConfigModel(0, 0, new SagaWorldIslandConfigModel[0],
			new SagaWorldIslandPathModel[0]);
	}
}
