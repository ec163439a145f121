/*
 * Gives callers a profile picture sprite, either DefaultPic straight away for an empty url or,
 * later through a coroutine, a sprite made from the downloaded image.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads profile pictures. An empty url or a failed download gives DefaultPic.
/// </summary>
public class ProfilePicManager : MonoBehaviour
{
    public static ProfilePicManager Instance;
    public Sprite DefaultPic;

    void OnEnable()
    {
        Instance = this;
    }

    public void GetPicture(string url, Action<Sprite> done)
    {
        if (string.IsNullOrEmpty(url))
        {
            done(DefaultPic);
            return;
        }
        StartCoroutine(DownloadPicture(url, done));
    }

    IEnumerator DownloadPicture(string url, Action<Sprite> done)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("Profile pic download failed : " + url + " " + www.error);
            done(DefaultPic);
            yield break;
        }
        // The 1x1 size is a placeholder, since LoadImageIntoTexture resizes the texture to the
        // image.
        Texture2D tex = new Texture2D(1, 1);
        www.LoadImageIntoTexture(tex);
        // The sprite covers the whole texture with its pivot at the centre.
        done(Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)));
    }
}
