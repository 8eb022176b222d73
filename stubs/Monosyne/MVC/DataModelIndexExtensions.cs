// Stand-in for the Monosyne engine's data model indexes (Monosyne.MVC): a cell of a data model by its table index (a
// System.Index of its row, see TableIndexExtensions), whether the model has it, its item, and its invalidation.
using System;

namespace Monosyne.MVC
{
    public static class DataModelIndexExtensions
    {
        public static bool HasIndex(this IDataModel model, int row, int column = 0) =>
            row >= 0 && row < model.RowsCount && column >= 0 && column < model.ColumnsCount;

        public static Index Index(this IDataModel model, int row, int column = 0) => new Index(row);

        public static object Data(this IDataModel model, Index index) => model.Data(index.Row, index.Column);

        /// <summary>The item of the index's row changed.</summary>
        public static void Invalidate(this IDataModel model, Index index) => model.Invalidate(index.Row);
    }
}
