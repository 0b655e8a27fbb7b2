/*
 * Debug on-screen buttons, two thirds across the screen, that heal 10, deal 3 damage or add a
 * heart on a linked Health.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public Health health;

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width / 1.5f, (Screen.height / 4), 100, 25), "Regain Health"))
        {
            health.modifyHealth(10); //Regenerate 10 hp.
        }

        // Each button sits a tenth of the screen height below the previous one.
        if (GUI.Button(new Rect(Screen.width / 1.5f, (Screen.height / 4) + (Screen.height / 10), 100, 25), "Take Damage"))
        {
            health.modifyHealth(-3); // Do 3 dmg.
        }
        if (GUI.Button(new Rect(Screen.width / 1.5f, (Screen.height / 4) + (Screen.height / 10) * 2, 100, 25), "Add Heart"))
        {
            health.AddHearts(1); // Adds another heart.
        }
    }
}
