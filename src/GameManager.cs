/*
 * Fills a gas bar over time and runs the game-over sequence. Other scripts set isgameover. Update
 * then starts the timed coroutine once, which slides in the game-over panel, shows an ad and
 * brings in the menu.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public bool isgameover;
	public UISlider gasprocess;

	float n2oTimepadding=0;

	public UIPanel gameoverPanel;
	public UIPanel menuPanel;
	
	bool ismenushowed;

	public GameObject  helpPanel;
	int playcounter;
	// Use this for initialization
	GoogleMobileADScript GoogleADMob;
	void Start () 
	{
		Application.targetFrameRate = 60;

		// The count is read before it is incremented, so the help panel is hidden from the fifth
		// launch on.
		playcounter=PlayerPrefs.GetInt("Counter",0);
		if(playcounter>3)
		{
			helpPanel.SetActive(false);
		}
		playcounter++;
		PlayerPrefs.SetInt("Counter",playcounter);

		GoogleADMob=GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
		// The banner is hidden one second after start, using the ad script found just above.
		Invoke("hideads",1);
		
	}
	void hideads()
	{
	
		GoogleADMob.GetBanner().Hide();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isgameover)
		{
			n2oTimepadding+=Time.deltaTime;
			if(n2oTimepadding>=1)
			{
				n2oTimepadding=0;
				// The bar gains 0.001 per full second of play and is capped at 1.
				gasprocess.value=gasprocess.value+0.001f;
				if(gasprocess.value>1)
				{
					gasprocess.value=1;
				
				}
			}
		}

		if(isgameover)
		{
			
			if(!ismenushowed)
			{
				// Setting the flag first keeps Gameover to one call per scene.
				ismenushowed=true;
				Gameover();
			}
			
		}
		
		
	}
			
	
	
	public void Gameover()
	{

		StartCoroutine(PrepareAD());

	



	}
	
	IEnumerator PrepareAD()
	{
		yield return new WaitForSeconds(1);
		gameoverPanel.GetComponent<TweenPosition>().PlayForward();
		
		
		yield return new WaitForSeconds(1.5f);
		// Range(0,10) gives 0 to 9, so 0 to 2 shows an interstitial about 30% of the time;
		// otherwise it shows the banner.
		if(Random.Range(0,10)<=2)
		{
			GoogleADMob.ShowInterstitial();
		}
		else
		{
			GoogleADMob.GetBanner().Show();
		}
		yield return new WaitForSeconds(0.5f);



		menuPanel.GetComponent<TweenPosition>().PlayForward();
		
	}
}
