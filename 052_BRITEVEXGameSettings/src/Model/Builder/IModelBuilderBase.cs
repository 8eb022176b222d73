/*
 * Converts the untyped values payload of a settings response into a typed model.
 */
namespace BRITEVEX.GameSettings.Model.Builder
{
  public interface IModelBuilderBase<T>
  {
    T Build(object data);
  }
}
