/*
 * Button handler that replaces the credits scene with the start screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsScreenLogic : MonoBehaviour {

    public void goBack()
    {
        SceneManager.LoadScene("Starting screen", LoadSceneMode.Single);
    }
}
