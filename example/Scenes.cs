// The host's part: the scenes that the scripts load by name, standing where Unity's scene files
// would, with only the objects, names, tags and field values that the scripts look up.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["Starting screen"] = () => Make("Canvas").AddComponent<StartScreenLogic>();
        SceneManager.scenes["Credits screen"] = () =>
        {
            var canvas = Make("Canvas");
            canvas.AddComponent<CreditsScreenLogic>();
            canvas.AddComponent<ExitGameHandler>();
        };
        SceneManager.scenes["Game over screen"] = () =>
        {
            Make("Canvas").AddComponent<GameOverScreenLogic>();
            Make("ScoreText").AddComponent<Text>();
        };
        SceneManager.scenes["Room"] = Room;
    }

    static GameObject Make(string name, string tag = "Untagged", Vector3 position = default, Transform parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    static void Room()
    {
        Make("Exit").AddComponent<ExitGameHandler>();
    }
}
