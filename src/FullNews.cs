/*
 * Shows one news item in full: AssignFullNewsText sets the header and body at once and, when a URL
 * is given, starts a coroutine that downloads the banner and turns it into a sprite for NewsImage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FullNews : MonoBehaviour 
{
    public static FullNews instance;

    public Image NewsImage;
    public Text FullNewsHeader, FullNewsText;

    private void Awake()
    {
        instance = this;
    }

    public void AssignFullNewsText(string URL,string header,string news)
    {
        Debug.Log(" URL : "+URL);
        Debug.Log(" header : "+header);
        Debug.Log(" news : "+news);
        FullNewsHeader.text = header;
        FullNewsText.text = news;
        // Only a null URL skips the download, and then the banner shown before stays in place.
        if(URL!=null)
        {
            StartCoroutine(downloadNewsBanner(URL));
        }
    }

    IEnumerator downloadNewsBanner(string url)
    {
        Debug.Log("full news url : "+url);
        WWW www = new WWW(url);
        yield return www;

        // A failed download keeps the old banner.
        if (www.error == null)
            ResponseOfImageDownload(www);

    }

    void ResponseOfImageDownload(WWW www)
    {
        Debug.Log("ResponseOfImageDownload");
        try
        {
            // LoadImageIntoTexture resizes the 1x1 starting texture to the downloaded image, and
            // the sprite covers the whole texture with a centred pivot.
            Texture2D tex = new Texture2D(1, 1);
            www.LoadImageIntoTexture(tex);
            NewsImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(.5f, .5f));
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception in ResponseOfImageDownload " + e.Message);
        }
    }

    void Update () 
	{
		
	}

	public void OnClickCloseFullNews()
	{
		gameObject.SetActive (false);
    }
}
