/*
 * Runs at startup to force portrait orientation, check connectivity and compare the app version
 * against the server's. If the app is up to date, or the server does not answer with status 1,
 * LoginScene loads. If the app is outdated an update popup is shown, and a network failure shows
 * the no-internet popup. The popup buttons call Download or Quit.
 */
using SimpleJSON;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

    [SerializeField]
    private GameObject updateRequiredPopup;
    [SerializeField]
    private GameObject noInternetPopup;
    [SerializeField]
    private GameObject Loader;
    [SerializeField]
    private Text LoaderText;

    private void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        CheckForUpdates(false);
    }

    /// <summary>
    /// When enableLoader is true, a loader shows progress text through the connectivity and update
    /// checks. Start passes false, so the first check shows no loader.
    /// </summary>
    public void CheckForUpdates(bool enableLoader)
    {

        if (enableLoader)
        {
            LoaderText.text = "Checking internet connectivity";
            Loader.SetActive(true);
        }
        InternetConnection.Instance.CheckAvailability((available) =>
        {
            if (available)
            {
                if (enableLoader)
                {
                    LoaderText.text = "Checking for updates";
                    Loader.SetActive(true);
                }
                // Started by name, so the coroutine can also be stopped by name with
                // StopCoroutine.
                StartCoroutine("_CheckForUpdates");
            }
            else
            {
                noInternetPopup.SetActive(true);
            }
        });
    }

    IEnumerator _CheckForUpdates()
    {
        WWWForm form = new WWWForm();
        // The device type is always sent as android, whatever platform is running.
        form.AddField("device_type", "android");
        Debug.Log("Sending request");
        WWW checkUpdatesRequest = new WWW(ServiceURL.BaseURL + "getversion", form);
        yield return checkUpdatesRequest;

        Debug.Log(checkUpdatesRequest.text);

        if (checkUpdatesRequest.error == null)
        {
            JSONNode checkUpdatesResponse = JSON.Parse(checkUpdatesRequest.text);
            // A status other than 1 is treated as no update needed and goes straight to login.
            if (checkUpdatesResponse["status"].AsInt == 1)
            {
                // Compared part by part, e.g. 1.10 is newer than 1.9 and 1.0.1 newer than 1.0.
                var currentVersion = new System.Version(Application.version);
                // System.Version throws on a string that is not dotted numbers, which ends the
                // coroutine before any scene change.
                var latestVersion = new System.Version(checkUpdatesResponse["app_version"].Value);
                Debug.Log("Current Version : " + currentVersion);
                Debug.Log("Latest Version : " + latestVersion);
                if (currentVersion < latestVersion)
                {
                    updateRequiredPopup.SetActive(true);
                }
                else
                {
                    SceneManager.LoadScene("LoginScene");
                }
            }
            else
            {
                SceneManager.LoadScene("LoginScene");
            }
        }
        else
        {
            noInternetPopup.SetActive(true);
        }
        checkUpdatesRequest.Dispose();
    }

    public void Download()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorridor.primetexas");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
