/*
 * Handles "/sound" on the game thread and reports sound players that are playing or paused. A
 * first pass scans the scene and adds each such player to a remembered set. After a separator, a
 * second pass lists every remembered player still playing or paused. Each line is also logged, and
 * the reply ends with a success marker.
 */
using System.Collections.Generic;
using Monosyne.AudioPlayers;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common.View.Communication;
using XLog;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiSoundReporter : IAutomationApiHandler {
    private static readonly Logger Log = LogManager.Default.GetLogger("AutomationApiSoundReporter");
    private readonly IObservableViewContext _viewContext;
    /// <summary>
    /// Grows across calls and is never cleared, so players found earlier are still listed after
    /// leaving the scene while they keep playing or pausing.
    /// </summary>
    private readonly HashSet<SoundPlayerNode> _collection = new HashSet<SoundPlayerNode>();

    public AutomationApiSoundReporter(IObservableViewContext viewContext) {
        _viewContext = viewContext;
    }

    public bool IsMatched(string path) {
        return path == "/sound";
    }

    public string HandleRequestData(string data) {
        // Checks that it runs on the game thread, which the orchestrator's marshaling provides.
        Guard.EnsureThread(Guard.ThreadType.Game);
        const string separator = "--------------------------------- \n";
        string result = string.Empty;
        foreach (var soundPlayerNode in _viewContext.ViewContext.View.Root.FindByType<SoundPlayerNode>()) {
            if (soundPlayerNode.Player.State == PlayerState.Paused || soundPlayerNode.Player.State == PlayerState.Play) {
                _collection.Add(soundPlayerNode);
                var pathName = GetPathName(soundPlayerNode);
                var state = soundPlayerNode.Player.State == PlayerState.Paused ? "pause" : "play";
                var log = $"sound({state}) id: {soundPlayerNode.Id} parent: {pathName}";
                Log.Info(log);
                result += log + "\n";
            }
        }

        // The separator is appended to the text built by the first loop, followed by the remembered set.
        result += separator;
        foreach (var soundPlayerNode in _collection) {
            if (soundPlayerNode.Player.State == PlayerState.Paused || soundPlayerNode.Player.State == PlayerState.Play) {
                var pathName = GetPathName(soundPlayerNode);
                var state = soundPlayerNode.Player.State == PlayerState.Paused ? "pause" : "play";
                var log = $"sound({state}): {soundPlayerNode.Id} parent: {pathName}";
                Log.Info(log);
                result += log + "\n";
            }
        }

        // True when neither loop reported a player.
        if (result == separator) {
            result = "sound(pause) is empty \n";
        }

        return $"{result}\nSuccessful!!!";
    }

    /// <summary>
    /// Walks from the node up to the root, appending each Id, or "[" plus the node's ToString when
    /// Id is null, then a dot. For example, "btn" under "panel" under a root with Id "scene" gives
    /// "btn.panel.scene.". The node must not be null.
    /// </summary>
    public string GetPathName(AbstractNode node) {
        string result = string.Empty;

        do {
            result += node.Id == null ? $"[{node}]" : node.Id;
            result += ".";
            node = node.Parent;
        }
        while (node != null);

        return result;
    }
}
}
