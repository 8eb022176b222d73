namespace BRITEVEX.Machines.UI {
  using ContentSystem.Scenes;

  using SF.Common.UI;

  /// <summary>
  /// Specifies information about the Scene to load
  /// </summary>
  public class MachinesSceneResourceAttribute : ResourcePathAttribute {
    public readonly string SceneObjectResourcePath;
    private readonly SceneVersion _version;

    /// <summary>
    /// Specifies information about the Scene to load
    /// </summary>
    public MachinesSceneResourceAttribute() : this(string.Empty) {
    }

    /// <summary>
    /// Specifies information about the Scene to load with specific version
    /// </summary>
    public MachinesSceneResourceAttribute(SceneVersion version) : this(string.Empty) {
      _version = version;
    }

    /// <summary>
    /// Specifies information about the Scene to load with specific path
    /// </summary>
    public MachinesSceneResourceAttribute(string sceneObjectResourcePath, SceneVersion version = SceneVersion.Default) {
      SceneObjectResourcePath = sceneObjectResourcePath;
      _version = version;
    }

    /// <summary>
    /// The tag is ignored, so every use returns the same path.
    /// </summary>
    public override string GetPath(object tag) {
      return SceneObjectResourcePath;
    }

    /// <summary>
    /// Indicates the version of the resource.
    /// </summary>
    public override SceneVersion Version {
      get {
        return _version;
      }
    }
  }
}
