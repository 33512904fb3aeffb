/*
 * Enables each level button whose "UnlockLevel" flag in PlayerPrefs is 1, with level 0 always
 * unlocked. It unlocks the following level when the rewarded-video clear event fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public Button[] LevelButtons;
    private void OnEnable()
    {
      // The handler is attached only while enabled and is removed in OnDisable.
      RewardedVideoHelper.onClearLevel += ClearLevel;
    }
    private void OnDisable()
    {
        RewardedVideoHelper.onClearLevel -= ClearLevel;
       
    }


	void Start ()
	{
		
		PlayerPrefs.SetInt ("UnlockLevel" + 0 , 1  );
		for (int i = 0; i < LevelButtons.Length; i++) 
		{
			if (PlayerPrefs.GetInt ("UnlockLevel" + i) == 1) 
			{
				LevelButtons [i].GetComponent <Button> ().interactable = true;
			} 
			else 
			{
				LevelButtons [i].GetComponent <Button> ().interactable = false;
			}
			}

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void BackButton()
	{ 
		Application.LoadLevel(2);
		AdManager.VideoAds ();
	}
	public void OpenLevel(int number)
	{
		// Button numbers start at 1 and are stored starting at 0, so button 1 stores 0.
		PlayerPrefs.SetInt ("SelectedLevel", number - 1);
		Application.LoadLevel (4);

	}


    private void ClearLevel()
    {
        // With SelectedLevel 2, this sets UnlockLevel3 to 1, unlocking the next button.
        PlayerPrefs.SetInt("UnlockLevel" + (PlayerPrefs.GetInt("SelectedLevel") + 1 ), 1);
        Application.LoadLevel(3);
    }
}
