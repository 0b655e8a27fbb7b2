/*
 * Start-screen button handlers that load the game room or the credits scene, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScreenLogic : MonoBehaviour {
	
	public void startGame()
    {
        SceneManager.LoadScene("Room", LoadSceneMode.Single);
    }

    public void goToCredits()
    {
        SceneManager.LoadScene("Credits screen", LoadSceneMode.Single);
    }

    public void exitGame()
    {
        Application.Quit();
        Debug.Log("Application quits");
    }
}
