using UnityEngine;
using System.Collections;

/// <summary>
/// Heart-based health display: each heart holds healthPerHeart points and shows a texture picked
/// from heartImages by how full it is.
/// </summary>
public class Health : MonoBehaviour 
{

    public int startHealth;             // Health at the start.
    public int healthPerHeart;          // Health added to maxHealth, for each new heart.

    private int maxHealth = 0;          // Maximum health of the player.
    private int currentHealth = 0;      // Current health of the player.

    public Texture[] heartImages;       // Textures representing full Hearts.
    public GUITexture heartGUI;         // GUITexture representing a heart.
    public float maxHeartsOnRow;        // Maximal amount of hearts displayed on a row.

    private float spacingX;             // The horisontal space available for hearts on a row.
    private float spacingY;             // The vertical space available between rows.

	private ArrayList hearts = new ArrayList();
	
    // Use this for initialization.
    void Start () 
    {
        spacingX = heartGUI.pixelInset.width; // Calculates horisontal space available between hearts.
        spacingY = -heartGUI.pixelInset.height; // Calculates vertical space available between rows.
		
        // Integer division drops any remainder, e.g. startHealth 60 with healthPerHeart 25 gives 2
        // hearts; healthPerHeart must not be zero.
        AddHearts(startHealth/healthPerHeart); // Adds amount of hearts corresponding to the start health to the player.
	}
	
    // Method for adding hearts to the GUI, with 'n' being the amount of hearts to add.
	public void AddHearts(int n) 
    {
        for( int i = 0; i < n; i ++) 
        {
            Transform newHeart = Instantiate(heartGUI.gameObject, transform.position, Quaternion.identity).transform; // Creates a new GUITexture for each new heart.
            newHeart.parent = transform; // Sets the health component to be newHearts parent.

            // Rows grow downward because spacingY is the negative heart height.
            int gridY = Mathf.FloorToInt(hearts.Count/maxHeartsOnRow); // Gets the current row in which to place a new heart. (Example: When hearts.Count = 5, and maxHeartsOnRow = 2 then gridY = 2).
            int gridX = (int)(hearts.Count - gridY * maxHeartsOnRow);  // Gets the current column in which to place a new heart. (Example: When hearts.Count = 5, and maxHeartsOnRow = 2 then gridX = 5 - 2 * 2 = 1).

            newHeart.GetComponent<GUITexture>().pixelInset = new Rect(gridX * spacingX, gridY * spacingY, 58, 58); // Positions the new heart on the correct position on the GUI.
            newHeart.GetComponent<GUITexture>().texture = heartImages[0]; // Sets the texture for the new heart to be an empty shell. 
			
            hearts.Add(newHeart); // Adds the GUITexture to arrayList hearts.
        }
		
        // Adding hearts always refills health to the new maximum.
        maxHealth += n * healthPerHeart; // Updates maxHealth. (Example: maxHealth + 1 * 25).
        currentHealth = maxHealth; // Updates currentHealth to be equal to maximum health.
        UpdateHearts(); // Updates the texture of all hearts.
	}

    // Method for modifying health. 
	public void modifyHealth(int amount)
    {
        currentHealth += amount; // Updates currentHealth by the amount.

        // Clamping keeps currentHealth in 0..maxHealth, so overhealing or heavy damage never
        // leaves the heart range.
        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth); // Clamps the values of currentHealth between 0 and MaxHealth.

        UpdateHearts(); // Updates the textures of all hearts.
    }

    // Method for updating all hearts..
    private void UpdateHearts() 
    {
        // Once the first partly filled heart is drawn, every later heart is shown empty.
        bool updatedLastHeart = false; // Just for the necessary checks.

        int i = 0; // To keep track of index of the loop.
        foreach(Transform heart in hearts) // Loops through every heart container in the array.
		{
            if(updatedLastHeart) // If last heart was updated..
			{
                heart.GetComponent<GUITexture>().texture = heartImages[0]; // Set current hearts texture = empty.
            }
            else // Else
            {
                i++; // Update current iteration.

                if(currentHealth >= i * healthPerHeart) // If currentHealth >= i * 25 (Example: there are 3 hearts, so i can be 1,2 or 3, and each heart (i) is worth 25 hp.)
                {
                    heart.GetComponent<GUITexture>().texture = heartImages[heartImages.Length-1]; // Then set current hearts image equal to full.
                }
                else
                {
                    // Equals currentHealth minus the health of the full hearts before it, e.g.
                    // currentHealth 60, healthPerHeart 25, i 3 gives 25 - (75 - 60) = 10.
                    int currentHeartHealth = healthPerHeart - (healthPerHeart*i-currentHealth); // Calculating the current hearts health.

                    // With 25 health per heart and 5 images this is 5; integer division means
                    // healthPerHeart must be at least heartImages.Length or the next division
                    // fails.
                    int healthPerImage = healthPerHeart / heartImages.Length;  // Calculating the corresponding health for each textures.

                    // E.g. 10 / 5 = 2; values stay below heartImages.Length because a full heart
                    // is handled above.
                    int imageIndex = currentHeartHealth/healthPerImage; // Used to pick the correct sprite for the heart.

                    if(imageIndex == 0 && currentHeartHealth > 0) // To ensure the empty shell doesn't show until heart is really empty.
                    {
                        imageIndex = 1;
                    }
					
                    heart.GetComponent<GUITexture>().texture = heartImages[imageIndex]; // Set the correct texture from the heartImages array to the current heart.
					
                    updatedLastHeart = true;
                }
            }
        }
    }
}
