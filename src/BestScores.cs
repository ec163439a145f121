/*
 * Holds parallel string lists of player names, level names, level images and profile images for
 * two boards, the W lists and the D lists, reachable through a static instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class BestScores : MonoBehaviour {

    public static BestScores instance;
    public List<string> User_Name_W = new List<string>(), User_Level_Name_W = new List<string>(), User_Level_Image_W = new List<string>(), User_Profile_Image_W = new List<string>(), User_Name_D = new List<string>(), User_Level_Name_D = new List<string>(), User_Level_Image_D = new List<string>(), User_Profile_Imag_D = new List<string>();
    void Awake () 
	{
        instance = this;
	}
}
