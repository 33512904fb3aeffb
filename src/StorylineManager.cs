/*
 * Shows an intro story only on first launch, typing it into a UI Text character by character, then
 * marks it seen in PlayerPrefs and loads MainMenu when closed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class StorylineManager : MonoBehaviour
{
    public Text storylineText;
    public string storylineStatements;
    public char[] storyLineCharArray;
    void Start()
    {
        // GetInt yields 0 for a missing key, so a fresh install sees the story; values other than
        // 0 or 1 leave the scene idle.
        if (PlayerPrefs.GetInt("firstplay") == 0)
        {
            Invoke("InitStoryline", 1f);
        }
        else if (PlayerPrefs.GetInt("firstplay") == 1)
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
    public void CloseStoryLine()
    {
        PlayerPrefs.SetInt("firstplay", 1);
        SceneManager.LoadScene("MainMenu");
    }
    void InitStoryline()
    {

        storyLineCharArray = storylineStatements.ToCharArray();
        storylineText.text = string.Empty;
        StartCoroutine(StartTypeWritter());

    }
    IEnumerator StartTypeWritter()
    {
        for (int i = 0; i <= storyLineCharArray.Length - 1; i++)
        {
            storylineText.text += storyLineCharArray[i];
            // Breaking on the last character skips a trailing wait, so 100 characters take 99
            // waits, about 7.92 s.
            if (i == storyLineCharArray.Length - 1)
            {
                break;
            }
            yield return new WaitForSeconds(0.08f);
        }
    }
}
