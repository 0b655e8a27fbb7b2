/*
 * Scales the four speakers' firing levels with the static score: one diagonal pair starts at level
 * 1, then all four reach level 1 at score 3 and level 2 at score 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DifficultyMaster : MonoBehaviour
{
    public Speaker leftTopSpeaker, rightTopSpeaker, 
                  leftDownSpeaker, rightDownSpeaker;

    private int currentScore;

    private bool firstTimeUpdateRun;
	// Update is called once per frame
	void Update ()
    {
        // Deferred to the first Update so it runs after each Speaker.Start, which resets its
        // speaker to level 0.
        if(!firstTimeUpdateRun)
        {
            firstTimeUpdateRun = true;
            leftTopSpeaker.setLevel(1);
            rightDownSpeaker.setLevel(1);
            leftDownSpeaker.setLevel(0);
            rightTopSpeaker.setLevel(0);
        }

        // The score only rises by one per delivery, so the equality checks at 3 and 6 each fire
        // once.
        if(currentScore < GameOverScreenLogic.score)
        {
            currentScore = GameOverScreenLogic.score;
            if(currentScore == 3)
            {
                leftTopSpeaker.setLevel(1);
                rightTopSpeaker.setLevel(1);
                leftDownSpeaker.setLevel(1);
                rightDownSpeaker.setLevel(1);
            }
            if(currentScore == 6)
            {
                leftTopSpeaker.setLevel(2);
                rightTopSpeaker.setLevel(2);
                leftDownSpeaker.setLevel(2);
                rightDownSpeaker.setLevel(2);
            }
        }
    }
}
