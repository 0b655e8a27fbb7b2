/*
 * Shows the static score, which PlayerScript raises per delivery, and resets it to zero when
 * returning to the start screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverScreenLogic : MonoBehaviour
{
    public static int score = 0;

    public void Start()
    {
        GameObject.Find("ScoreText").GetComponent<Text>().text = "Score\n" + score;
    }
	
	public void toStartScreen()
    {
        SceneManager.LoadScene("Starting screen", LoadSceneMode.Single);
        score = 0;
    }
}
