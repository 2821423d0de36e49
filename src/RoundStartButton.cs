/*
 * Starts the round on first click: it sets GameState.p to 3, clears GameStartButton.isWaiting to
 * halt that countdown, fades out the objects named 6 to 12, moves bg2 to the origin, and builds
 * the round's objects under number names, several sliding in from off-screen. The score text,
 * named 10 and starting at 150, is handed to Main.kiszi.
 */
using UnityEngine;

public class RoundStartButton : MonoBehaviour
{
	public GameObject SlidePrefab;
	public GameObject LabelPrefab;
	public TextMesh ScoreTextPrefab;
	public GameObject BonusPrefab;
	public GameObject SidePrefab;
	public GameObject SlotPrefab;
	
	
	bool isStarted;
	
	void Awake()
	{
		isStarted=false;
	}
	
	
	void OnMouseDown()
	{
		if (isStarted)
		{return;}
		else
		{
			GameState.p=3;
			isStarted=true;
			// Without this, GameStartButton's countdown could still reach zero and send its
			// automatic click.
			GameStartButton.isWaiting=false;
			// Must run before the new objects are created, since labels 9 and 12 reuse names that
			// are faded here.
			FadeOutPrevious();
			
			GameObject item;
			Quaternion rotation=new Quaternion(0,0,0,0);
			GameObject.Find("bg2").transform.position=new Vector3(0,0,0);
			
			
			item=Instantiate(SlidePrefab,new Vector3(-7.2f,4.33f,-0.2f),rotation)as GameObject;
			item.name="1";
			iTween.MoveTo(item,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.easeOutBack));
			item=Instantiate(SidePrefab,new Vector3(4.04f,4.32f,-0.3f),rotation)as GameObject;
			iTween.MoveTo(item,iTween.Hash("x",2.15f,"time",1,"easeType",iTween.EaseType.easeOutBack));
			// Objects 4 to 8 are placed without animation.
			item.name="2";
			item=Instantiate(BonusPrefab,new Vector3(5.62f,1.9f,-0.3f),rotation)as GameObject;
			item.name="4";
			item=Instantiate(SlotPrefab,new Vector3(6.2f,-0.6f,-0.3f),rotation)as GameObject;
			item.name="5";
			item=Instantiate(SlotPrefab,new Vector3(6.2f,-1.8f,-0.3f),rotation)as GameObject;
			item.name="6";
			item=Instantiate(SlotPrefab,new Vector3(6.2f,-3,-0.3f),rotation)as GameObject;
			item.name="7";
			item=Instantiate(SlotPrefab,new Vector3(6.2f,-4.2f,-0.3f),rotation)as GameObject;
			item.name="8";
			item=Instantiate(LabelPrefab,new Vector3(0.5f,1.5f,-0.5f),rotation)as GameObject;
			item.name="9";
			item=Instantiate(LabelPrefab,new Vector3(1.5f,0.7f,-0.5f),rotation)as GameObject;
			item.name="12";
			item=Instantiate(LabelPrefab,new Vector3(1.5f,0.45f,-0.5f),rotation)as GameObject;
			item.name="13";
			item=Instantiate(LabelPrefab,new Vector3(1.5f,0.324f,-0.5f),rotation)as GameObject;
			item.name="14";
			item=Instantiate(LabelPrefab,new Vector3(1.5f,0.198f,-0.5f),rotation)as GameObject;
			item.name="15";
			item=Instantiate(LabelPrefab,new Vector3(1.5f,0.07f,-0.5f),rotation)as GameObject;
			item.name="16";
			// Main.kiszi receives the TextMesh itself, set to 150, rather than its GameObject.
			TextMesh scoreText=Instantiate(ScoreTextPrefab,new Vector3(2.15f,5,-0.5f),rotation)as TextMesh;
			scoreText.name="10";
			scoreText.fontSize=16;
			scoreText.text="150";
			iTween.MoveTo(scoreText.gameObject,iTween.Hash("y",4.31f,"time",1,"easeType",iTween.EaseType.easeOutBack));
			GameObject.Find("Main Camera").GetComponent<Main>().kiszi(scoreText);
			
			item=Instantiate(LabelPrefab,new Vector3(0.9f,1.5f,-0.5f),rotation)as GameObject;
			item.name="11";
			item.guiText.fontSize=(int)(28.0f/GameState.r);
			item.guiText.text=string.Empty;
			iTween.MoveTo(item,iTween.Hash("y",0.955f,"time",1,"easeType",iTween.EaseType.easeOutBack));
			
		}
	}
	
	
	void FadeOutPrevious()
	{
		GameObject item;
		for(int index=6;index<13;index++)
		{
		
			item=GameObject.Find(index.ToString());
			// Renamed so later Find calls by these names, including the new labels 9 and 12, skip
			// the fading objects; dob destroys each when the half-second fade ends.
			item.name="erase";
			iTween.ColorTo(item,iTween.Hash("a",0,"time",0.5f,"oncomplete","dob","oncompletetarget",gameObject,"oncompleteparams",item));
		
		}
	}
	
	void dob(GameObject target)
	{
		Destroy(target);
	}
}
