/*
 * Wipes saved progress after two confirmations in native alert dialogs. Each dialog handler
 * removes itself from the alert event before acting, so it runs once per dialog. On the final yes,
 * the first-play date and game count are kept, all prefs are deleted, the cloud state is saved and
 * the scene is reloaded.
 */
using System;
using UnityEngine;

public class iCloudResetButton : iCloudButton
{
    public override void Click() {
        base.Click();

        // The handler is added just before the alert opens and removed in the handler itself. The
        // answer is compared with the "Yes" label text.
        EtceteraAndroidManager.alertButtonClickedEvent += FirstQuestionResult;
        EtceteraAndroid.showAlert("You progress data", "Are you sure you want to delete the data?", 
				"Yes", "No");

    }


    public void FirstQuestionResult(string button)
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= FirstQuestionResult;

        if (button == "Yes")
        {
            EtceteraAndroidManager.alertButtonClickedEvent += SecondQuestionResult;
            EtceteraAndroid.showAlert("You progress data", "Are you REALLY sure you want to delete the data?", 
					"Yes", "No");
        }
    }

    public override void Show() {
        // Show hides the button instead, so it never appears when the panel shows.
        Hide();
    }

    public static void SecondQuestionResult(string button) {

		EtceteraAndroidManager.alertButtonClickedEvent -= SecondQuestionResult;

        if (button == "Yes") {

            // The activation flag is read before DeleteAll. If it was off, it is set off again
            // afterwards.
            bool oldState = Game_iCloudManager.GetInstance().IsActivated;
            string firstPlayString = PlayerPrefsWrapper.GetString("firstplaydate", string.Empty);
            // If no first-play date is saved yet, the current time is saved first, so a date
            // survives the wipe either way.
            if (firstPlayString == string.Empty)
            {
                firstPlayString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                PlayerPrefsWrapper.SetString("firstplaydate", firstPlayString);
            }

            int gamesCount = PlayerPrefsWrapper.GetInt("games_played", 0);

            PlayerPrefsWrapper.DeleteAll();

            PlayerPrefsWrapper.SetString("firstplaydate", firstPlayString);

            if (!oldState)
            {
                Game_iCloudManager.GetInstance().IsActivated = false;
            }

            MenuScreenManager.ReceiveNewPlayerId = true;

            // A game count of 0 is not written back.
            if (gamesCount > 0)
            {
                PlayerPrefsWrapper.SetInt("games_played", gamesCount);
            }

            // The state is saved before the scene reloads, and the social listener and high scores
            // are reset afterwards.
            Game_iCloudManager.GetInstance().SaveState();
            Application.LoadLevel(Application.loadedLevel);
            FacebookListener.TurnOff();
            HighscoresStorage.Refresh();
        }
    }
}
