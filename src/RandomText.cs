/*
 * Shows the entries of textToAdd in order, starting from a random index picked at Start.
 */
using UnityEngine;

public class RandomText : MonoBehaviour 
{

	public tk2dTextMesh textToDisplay;
	public string[] textToAdd;
	int textID = 0;

	void Start () 
	{
		textID = Random.Range(0, textToAdd.Length);
	}
	
	public void NewWord()
	{
		// Wraps past the last entry; with three words, index 2 goes back to 0.
		if( textID >= textToAdd.Length - 1)
		{	
			textID = 0;
		}
		else
		{
			textID ++;
		}

		textToDisplay.text = textToAdd[textID];

	}

	void Update () 
	{
	
	}
}
