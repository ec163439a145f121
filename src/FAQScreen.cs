/*
 * Shows the FAQ panel by building one rich-text string of coloured questions, each followed by its
 * answer; a static instance from Awake lets other code fill it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FAQScreen : MonoBehaviour 
{
    public Text FullNewsText;
    public static FAQScreen instance;

    private void Awake()
    {
        instance = this;
    }

    void Start () 
	{
        
    }
	
	void Update () 
	{
		
	}

    public void AssignFAQText(string [] Question , string [] Answer)
    {
        Debug.Log("Q L : " + Question.Length + " A L : " + Answer.Length);
        FullNewsText.text = string.Empty;
        // The loop runs over Question.Length and reads Answer with the same index, so Answer must
        // be at least as long as Question.
        for (int i = 0; i < Question.Length; i++)
        {
            FullNewsText.text = FullNewsText.text + "<color=#00A4D8FF>" + Question[i] + "</color>\n";
            FullNewsText.text = FullNewsText.text + Answer[i] + "\n";
        }
    }

	public void OnClickBackOFAQ () 
	{
		gameObject.SetActive (false);
	}
}
