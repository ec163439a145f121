/*
 * Fills one score row: AssignComponent sets the player and level name texts, and AssgnImage sets
 * the player picture sprite in a separate call.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssignScoreComponent : MonoBehaviour 
{
    public Image PlayerImage;
    public Text PlayerName, LevelName;
    public Image LevelImage;

    public void AssignComponent(string ProfileURL, string playerName,string levelName)
    {
        PlayerName.text = playerName;
        LevelName.text = levelName;
    }

    public void AssgnImage(Sprite ProfileImg)
    {
        PlayerImage.sprite = ProfileImg;
    }
}
