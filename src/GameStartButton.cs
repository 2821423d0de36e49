/*
 * Starts a waiting period on click: fades out the menu objects named 1 to 5, slides in labels and
 * a countdown label, creates object 12, and counts down once per second from GameState.t.
 * RoundStartButton clears the static isWaiting to end the count early; if the count reaches zero,
 * a click is sent to object 12.
 */
using System.Collections;
using UnityEngine;

public class GameStartButton : MonoBehaviour {

    public GameObject LabelPrefab;
    GameObject countdownLabel;
    public GameObject ResultPrefab;
    /// <summary>
    /// Static so RoundStartButton can stop the countdown.
    /// </summary>
    public static bool isWaiting;
    bool isClicked;
	int secondsLeft;

    void Awake()
    {
        isClicked = false;
        isWaiting = true;
    }

    void OnMouseDown()
    {
        // isClicked makes the setup run at most once per instance; nothing runs while GameState.p
        // is 0 or Main.si is empty.
        if (isClicked||GameState.p==0||Main.si==string.Empty)
        { return; }
        else
        {
            GameState.p=2;
            isClicked = true;
			secondsLeft=GameState.t;
            
            GameObject item;
            Quaternion rotation = new Quaternion(0, 0, 0, 0);
			FadeOutMenu();
			item = Instantiate(LabelPrefab, new Vector3(-2, 0.7f, -0.2f), rotation) as GameObject;
			item.name="9";
			item.guiText.fontSize=(int)(48.0f/GameState.r);
			item.guiText.text="Játék\nfolyamatban";
			iTween.MoveTo(item,iTween.Hash("x",0.5f,"time",1,"easeType",iTween.EaseType.easeOutBack));
			item = Instantiate(LabelPrefab, new Vector3(-2, 0.5f, -0.5f), rotation) as GameObject;
			item.name="10";
			countdownLabel=item;
			item.guiText.fontSize=(int)(64.0f/GameState.r);
			item.guiText.text=secondsLeft.ToString();
			item.guiText.color=new Color(1,1,1,1);
			iTween.MoveTo(item,iTween.Hash("x",0.5f,"time",1,"easeType",iTween.EaseType.easeOutBack));
            item = Instantiate(ResultPrefab, new Vector3(-5.62f, -3.84f, -0.5f), rotation) as GameObject;
           	// The round button "12" starts off-screen and slides in only while more than 60
           	// seconds remain.
           	item.name="12";
            
           if (secondsLeft>60)
		   {
			   
			   if(GameState.q!=null)
			   {
				iTween.MoveTo(item,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.easeOutBack));
			   }
			   else
			   {
				   StartCoroutine(WaitForQuestions(item));
			   }
		   }
			item =Instantiate(LabelPrefab, new Vector3(-2, 0.3f, -0.2f), rotation) as GameObject;
			item.name="11";
			item.guiText.fontSize=(int)(48.0f/GameState.r);
			item.guiText.text="másodperc\nmúlva új forduló";
			iTween.MoveTo(item,iTween.Hash("x",0.5f,"time",1,"easeType",iTween.EaseType.easeOutBack));
            StartCoroutine(CountDown());
            
			
        }
		
    }
	IEnumerator WaitForQuestions(GameObject item)
	{
		yield return new WaitForSeconds(1);
		// Polls each second until GameState.q is set, then rechecks the time, since the countdown
		// may have passed 60 meanwhile and already sent the button away.
		while(GameState.q==null)
		{
			yield return new WaitForSeconds(1);
		}
		if(secondsLeft>60)
		   {
				iTween.MoveTo(item,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.easeOutBack));
				
		   }
	}
    IEnumerator CountDown()
    {
       
        yield return new WaitForSeconds(1);
        // Stops early when RoundStartButton clears isWaiting; the round then starts only from
        // that button.
        while (secondsLeft > 0 && isWaiting)
        {
            secondsLeft--;
			countdownLabel.guiText.text=secondsLeft.ToString();
			// Example: with GameState.t at 90, the button slides in and 30 ticks later goes back
			// to x -5.62; with t at 60 or less it never shows.
			if(secondsLeft==60){iTween.MoveTo(GameObject.Find("12"),iTween.Hash("x",-5.62,"time",0.5));}
            yield return new WaitForSeconds(1);
            
            
        }
		// A stop through isWaiting leaves a positive count, so no automatic click follows.
		if(secondsLeft==0)
		{
			GameState.t=120;
			GameObject.Find("12").SendMessage("OnMouseDown");
		}

    }
	void FadeOutMenu()
	{
		GameObject item;
		for(int index=1;index<6;index++)
		{
		
			item=GameObject.Find(index.ToString());
			// Renamed so later lookups by these number names, which RoundStartButton reuses, miss
			// the fading objects; dob destroys each when its fade ends.
			item.name="e";
			iTween.ColorTo(item,iTween.Hash("a",0,"time",0.5f,"oncomplete","dob","oncompletetarget",gameObject,"oncompleteparams",item));
		
		}
	}
	
	void dob(GameObject target)
	{
		Destroy(target);
	}
	

}
