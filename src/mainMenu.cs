/*
 * Drives the main menu. Start restores normal game speed, keeps the screen awake and shows a
 * banner. A static mute flag sets both the sound button sprite and the global audio volume. The
 * other buttons load the next scene, quit, or open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
    {
        public Button soundBtn;
        public Sprite soundOn, soundOff;
        /// <summary>
        /// Static, so it survives scene loads but is not saved across app restarts.
        /// </summary>
        public static bool isMuted;


    void Start()
        {
            // Time.timeScale persists across scene loads, so it is reset to 1 here.
            Time.timeScale = 1;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Requests a banner ad at placement index 0.
        ConsoliAds.Instance.ShowBanner(0);
             // When isMuted is true the button shows the off sprite and volume is 0.
             if (isMuted)
            {
                soundBtn.image.sprite = soundOff;
                AudioListener.volume = 0;
            }
            else
            {
                soundBtn.image.sprite = soundOn;
                AudioListener.volume = 1;
            }

        }

        void Update()
        {

        }



        public void Play()
        {
            Application.LoadLevel(2);

            
               
        }


    public void Quit()
        {
            // Application.Quit does nothing in the editor.
            Application.Quit();

        }


    public void More()
    {
        // Opens the external store page in a browser or the store app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void More1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.game.one");
    }

    public void More2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.game.two");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.game.three");
    }


        public void ChangeSound()
        {
            // The flag is static, so the new state also applies when the menu reloads later in the
            // same session.
            isMuted = !isMuted;
            if (isMuted)
            {
                soundBtn.image.sprite = soundOff;
                AudioListener.volume = 0;
            }
            else
            {
                soundBtn.image.sprite = soundOn;

                AudioListener.volume = 1;
            }

        }

    }
