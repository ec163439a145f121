/*
 * Chooses where a currency dropdown template opens when it is pressed, based on the profile
 * scrollbar's position. The template takes its position, anchors and pivot from one of two
 * reference menus.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropDownFunctionality : MonoBehaviour, IPointerDownHandler {

	public Scrollbar PersonalProfileScroll;
	public RectTransform CurrencyUpperMenu;
	public RectTransform CurrencyLowerMenu;
	public RectTransform CurrencyNewTemplate;
	public Text CurrencyNewTextItem;

	void Start () 
	{
	
	}
	void Update ()
	{
	
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// A value of 0.5 or less (for example 0.3) selects the lower menu's layout, and anything
		// above 0.5 selects the upper one. All four properties are copied so that the template's
		// anchoring matches the reference exactly, not only its offset.
		if (PersonalProfileScroll.value <= .5f)
		{
			CurrencyNewTemplate.anchoredPosition3D = CurrencyLowerMenu.anchoredPosition3D;
			CurrencyNewTemplate.anchorMax = CurrencyLowerMenu.anchorMax;
			CurrencyNewTemplate.anchorMin = CurrencyLowerMenu.anchorMin;
			CurrencyNewTemplate.pivot = CurrencyLowerMenu.pivot;
		}
		else if (PersonalProfileScroll.value>.5)
		{
			CurrencyNewTemplate.anchoredPosition3D = CurrencyUpperMenu.anchoredPosition3D;
			CurrencyNewTemplate.anchorMax = CurrencyUpperMenu.anchorMax;
			CurrencyNewTemplate.anchorMin = CurrencyUpperMenu.anchorMin;
			CurrencyNewTemplate.pivot = CurrencyUpperMenu.pivot;
		}
	}
}
