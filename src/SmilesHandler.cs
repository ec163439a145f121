using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The smiley above a seat. The server names it as a file ("smile.png"); the sprite of that name
/// (without extension) is shown for ShowTime seconds, then the smiley hides again.
/// </summary>
public class SmilesHandler : MonoBehaviour
{
    public Image SmileImage;
    public Sprite[] Smiles;
    public float ShowTime = 3f;

    public void ShowSmile(string fileName)
    {
        string smileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
        Debug.Log("ShowSmile : " + smileName);
        for (int i = 0; i < Smiles.Length; i++)
        {
            if (Smiles[i] != null && Smiles[i].name == smileName)
            {
                SmileImage.sprite = Smiles[i];
                break;
            }
        }
        gameObject.SetActive(true);
        // A new smiley restarts the time it stays up.
        StopCoroutine("HideSmile");
        StartCoroutine("HideSmile");
    }

    IEnumerator HideSmile()
    {
        yield return new WaitForSeconds(ShowTime);
        gameObject.SetActive(false);
    }
}
