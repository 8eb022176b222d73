// Stand-in written from the program's callers: ArtEngine.Base.ArtEngine.Charts.Model.ModelExtensions is used here but not held by this program.

namespace ArtEngine.Base.ArtEngine.Charts.Model
{
    public static partial class ModelExtensions
    {
        public static global::JsonParser.Contract.IJsonObject GetJObject(this object self) => default;
    }
}
