/*
 * Looks up avatar sprites by name through a static instance, which each enable overwrites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class AvtarManager : MonoBehaviour 
{
	#region PUBLIC VARIABLES
	public Sprite[] PlayerAvtar;
	public Sprite DefaultImage;
	public static AvtarManager instance;
	#endregion
	#region UNITY CALLBACK HANDLER
	void OnEnable()
	{
		try
		{
			instance = this;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
	#endregion

	#region PUBLIC METHODS
	/// <summary>
	/// Returns the first sprite whose name matches exactly (case-sensitive). No match, or any
	/// exception such as a null entry, gives DefaultImage.
	/// </summary>
	public Sprite getAvtarSprite(string AvtarName)
	{
		try
		{
			for (int i =0; i<PlayerAvtar.Length; i++)
			{
				if(AvtarName == PlayerAvtar[i].name && i < PlayerAvtar.Length)
				{
					return PlayerAvtar[i];
				}
			}
			Debug.Log("return PlayerAvtar " + AvtarName);
			return DefaultImage;
		}
		catch(Exception )
		{
			return DefaultImage;
		}
	}
	#endregion
}
