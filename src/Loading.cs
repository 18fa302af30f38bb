using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes to a scene through the loading scene: LoadScene remembers the scene and opens the loading
/// scene, whose Loading component then loads the remembered one. A pause does not outlive the scene.
/// </summary>
public class Loading : MonoBehaviour
{
    static string nextScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        TimeManager.scale = 1f;
        SceneManager.LoadScene(loadingScene);
    }

    void Start()
    {
        if (!string.IsNullOrEmpty(nextScene))
        {
            SceneManager.LoadScene(nextScene);
        }
    }
}
