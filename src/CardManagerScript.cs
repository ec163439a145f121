/*
 * Maps card numbers to sprites: getCardSprite indexes CardList, getCardNo finds a sprite's index
 * by linear search, returning -1 when it is absent, and the card back is kept separately.
 */
using UnityEngine;

public class CardManagerScript : MonoBehaviour
{
    public static CardManagerScript instance;
    public Sprite[] CardList;
    public Sprite BackCardSprite;

    private void OnEnable()
    {
        try
        {
            instance = this;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    public Sprite getCardSprite(int index)
    {
        return CardList[index];
    }
  
    public int getCardNo(Sprite AssignedSprite)
    {
        for (int i = 0; i < CardList.Length; i++)
        {
            if (AssignedSprite == CardList[i])
            {
                return i;
            }
        }
        return -1;
    }

    public Sprite getBackCardSprite()
    {
        return BackCardSprite;
    }

}
