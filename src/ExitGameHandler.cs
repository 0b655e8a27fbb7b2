using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Escape goes back to the start screen from any scene holding this.
/// </summary>
public class ExitGameHandler : MonoBehaviour
{

    // Update is called once per frame
    void Update ()
    {
	    if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("Starting screen", LoadSceneMode.Single);
        }
	}
}
