/*
 * Plays the help panel's TweenPosition forward when clicked.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {

	public UIPanel helpPanel;
	
	
	public void click()
	{


		helpPanel.GetComponent<TweenPosition>().PlayForward();


	}
}
