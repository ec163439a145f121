/*
 * Handles a settings panel of toggles for sound, vibration, screenshots and chat blocking. Each
 * toggle handler copies the toggle's state into its effect, swaps the toggle's image between
 * onSprite and offSprite, and saves 1 or 0 under a PlayerPrefs key. Vibration, screenshot and
 * chat-block states are kept in static fields behind static properties, so other code can read
 * them without an instance. Until they are set, they default to on, on and off.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SettingBtnPopUp : MonoBehaviour {

    public Sprite onSprite;
    public Sprite offSprite;
    public Toggle SoundBtn;
    public Toggle VibrationBtn;
    public Toggle ScreenShotBtn;
    public Toggle BlockChatBtn;
    public List<GameObject> chatButtons;


    private static bool IsVibrationOn = true;
    private static bool IsScreenShotOn = true;
    private static bool IsBlockChatOn = false;

    void Start()
    {
    }

    void InitializeButton()
    {
        try
        {
            GameObject soundHandler = GameObject.Find("SoundHandler");
            if (PlayerPrefs.GetInt("SetSound", 1) == 1)
            {
                if (soundHandler != null)
                {
                    AudioSource audioSource = soundHandler.GetComponent<AudioSource>();
                    bool isOn = true;
                    SoundBtn.GetComponent<Toggle>().isOn = isOn;
                    audioSource.enabled = isOn;
                }
            }
            else
            {
                if (soundHandler != null)
                {
                    AudioSource audioSource = soundHandler.GetComponent<AudioSource>();
                    bool isOn = false;
                    SoundBtn.GetComponent<Toggle>().isOn = isOn;
                    audioSource.enabled = isOn;
                }
            }
            if (PlayerPrefs.GetInt("Vibration", 1) == 1)
            {
                bool isOn = true;
                VibrationBtn.GetComponent<Toggle>().isOn = isOn;
                IsVibrationEnable = isOn;
            }
            else
            {
                bool isOn = false;
                VibrationBtn.GetComponent<Toggle>().isOn = isOn;
                IsVibrationEnable = isOn;
            }
            if (PlayerPrefs.GetInt("ScreenShot", 1) == 1)
            {
                bool isOn = true;
                ScreenShotBtn.GetComponent<Toggle>().isOn = isOn;
                IsScreenShotEnable = isOn;
            }
            else
            {
                bool isOn = false;
                ScreenShotBtn.GetComponent<Toggle>().isOn = isOn;
                IsScreenShotEnable = isOn;
            }
            if (PlayerPrefs.GetInt("BlockChat", 0) == 1)
            {
                BlockChatBtn.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                BlockChatBtn.GetComponent<Toggle>().isOn = false;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception : " + e.Message);
        }
    }

    void Update()
    {

    }

    public void OnValueChangeOfSoundBtn()
    {
        // The handler is looked up by name on every change. If no SoundHandler object exists,
        // nothing happens, including the sprite swap and the saved preference.
        GameObject soundHandler = GameObject.Find("SoundHandler");
        if (soundHandler != null)
        {
            soundHandler.GetComponent<AudioSource>().enabled = SoundBtn.GetComponent<Toggle>().isOn;
            // The sprite and the SetSound key follow the AudioSource's enabled state read back
            // after the assignment, not the toggle directly.
            if (soundHandler.GetComponent<AudioSource>().enabled)
            {
                // GetComponentInChildren checks the toggle's own object first and, with true, also
                // inactive children, so the first Image found gets the sprite.
                SoundBtn.GetComponentInChildren<Image>(true).sprite = onSprite;
                PlayerPrefs.SetInt("SetSound", 1);
            }
            else
            {
                SoundBtn.GetComponentInChildren<Image>(true).sprite = offSprite;
                PlayerPrefs.SetInt("SetSound", 0);
            }
        }
    }

    /// <summary>
    /// Static, so the value is shared by every instance of the panel and readable without one.
    /// </summary>
    public static bool IsVibrationEnable
    {
        get { return IsVibrationOn; }
        set { IsVibrationOn = value; }
    }

    public void OnValueChangeOfVibrationBtn()
    {
        try
        {
            // The static flag is set first, so if the sprite swap throws, the flag has changed but
            // the Vibration key is not saved.
            IsVibrationEnable = VibrationBtn.GetComponent<Toggle>().isOn;
            if (IsVibrationEnable)
            {
                // Without the includeInactive argument, only Images on active objects are searched
                // here.
                VibrationBtn.GetComponentInChildren<Image>().sprite = onSprite;
                PlayerPrefs.SetInt("Vibration", 1);
            }
            else
            {
                VibrationBtn.GetComponentInChildren<Image>().sprite = offSprite;
                PlayerPrefs.SetInt("Vibration", 0);
            }
        }
        catch (Exception ex)
        {
            Debug.Log("Exception : " + ex.Message);
        }
    }

    public static bool IsScreenShotEnable
    {
        get { return IsScreenShotOn; }
        set { IsScreenShotOn = value; }
    }

    public void OnValueChangeOfScreenShotBtn()
    {
        try
        {
            // Same order as vibration: the flag, then the sprite, then the ScreenShot key.
            IsScreenShotEnable = ScreenShotBtn.GetComponent<Toggle>().isOn;
            if (IsScreenShotEnable)
            {
                ScreenShotBtn.GetComponentInChildren<Image>().sprite = onSprite;
                PlayerPrefs.SetInt("ScreenShot", 1);
            }
            else
            {
                ScreenShotBtn.GetComponentInChildren<Image>().sprite = offSprite;
                PlayerPrefs.SetInt("ScreenShot", 0);
            }
        }
        catch (Exception ex)
        {
            Debug.Log("Exception : " + ex.Message);
        }
    }

    /// <summary>
    /// Static like the other flags, so chat blocking is read the same way from anywhere.
    /// </summary>
    public static bool IsBlockChatEnable
    {
        get { return IsBlockChatOn; }
        set { IsBlockChatOn = value; }
    }

    public void OnValueChangeOfBlockChatBtn()
    {
        try
        {
            // The chat buttons are switched through ConnectionAndResponseScript before the sprite
            // and the BlockChat key. If that instance is missing, the exception is logged after
            // the flag has already changed.
            IsBlockChatEnable = BlockChatBtn.GetComponent<Toggle>().isOn;
            if (IsBlockChatEnable)
            {
                ConnectionAndResponseScript.instance.DisableChatButtons();
                BlockChatBtn.GetComponentInChildren<Image>().sprite = onSprite;
                PlayerPrefs.SetInt("BlockChat", 1);
            }
            else
            {
                ConnectionAndResponseScript.instance.EnableChatButtons();
                BlockChatBtn.GetComponentInChildren<Image>().sprite = offSprite;
                PlayerPrefs.SetInt("BlockChat", 0);
            }
        }
        catch (Exception ex)
        {
            Debug.Log("Exception : " + ex.Message);
        }
    }

}
