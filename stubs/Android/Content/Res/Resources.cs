// Stand-in for Android.Content.Res.Resources (declared in Context.cs): the app's resource table.
namespace Android.Content.Res
{
    /// <summary>The app's resource table. The APK's drawables, layouts and ids are not in the tree, so no name is found (0).</summary>
    public partial class Resources : Java.Lang.Object
    {
        public virtual int GetIdentifier(string name, string defType, string defPackage) => 0;
    }
}
