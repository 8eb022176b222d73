/*
 * Contract for one automation API endpoint, matched by path.
 */
namespace ArtEngine.Platform.AutomationApi {
public interface IAutomationApiHandler {
    bool IsMatched(string path);
    string HandleRequestData(string data);
}
}
