using UnityEngine;

/// <summary>
/// The pages opened from the lobby menu (settings, help and the like). CloseAnyMenuActive closes
/// the open ones and tells whether there was one.
/// </summary>
public class MenuSetting : MonoBehaviour
{
    public GameObject[] Menus;

    public bool CloseAnyMenuActive()
    {
        bool wasOpen = false;
        for (int i = 0; i < Menus.Length; i++)
        {
            if (Menus[i].activeSelf)
            {
                Menus[i].SetActive(false);
                wasOpen = true;
            }
        }
        Debug.Log("CloseAnyMenuActive : " + wasOpen);
        return wasOpen;
    }

    public void CloseAll()
    {
        CloseAnyMenuActive();
    }
}
