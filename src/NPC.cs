/*
 * Base behaviour for talking characters that subclasses such as quest_dande build on. It shows
 * dialogue in this object's Text, plays clips, and fires idle animations on a random timer. It
 * also edits the shared canvas: the pocket image, the emotes and the nomore flag. The static
 * fields dontWant, queststateR and bandList are shared by every NPC. That makes the band quest
 * counter and the band roster global, and lets whichever NPC acts first change what the others
 * see.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NPC : MonoBehaviour
{
	public static int dontWant;
	public static int queststateR = 0;
	public bool inBand;
	public static List<string> bandList;
	public float idleCount;
	public float idleTrigger;
	public Text text;

	/// <summary>
	/// Every constructed NPC resets the shared refusal rotation to its first line.
	/// </summary>
	public NPC()
	{
		dontWant = 1;
	}
	
	void Awake ()
	{
		idleCount = 0;
		// Unity's integer Random.Range excludes the upper bound, so the wait is a whole number of
		// seconds from 10 to 34.
		idleTrigger = Random.Range(10,35);
		text = this.GetComponent<Text>();
		// Every NPC's Awake reassigns the static field to GameData's own list, so adding to
		// bandList changes GameData's list as well.
		bandList = GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().bandList;
	}

	/// <summary>
	/// Meant to be called every frame. It sums frame time, and once the sum passes the rolled
	/// threshold (for example 20 s), it fires "idleGo", clears the sum and rolls a new threshold.
	/// </summary>
	public void triggerIdle()
	{
		idleCount += Time.deltaTime;
		if(idleCount > idleTrigger){
		gameObject.GetComponent<Animator>().SetTrigger("idleGo");
		idleCount = 0;
		idleTrigger = Random.Range(10,35);
		}
	}
	
	public void say(string dialogue)
	{		
		text.text = dialogue;
	}

	public void play(AudioClip x)
	{
		this.GetComponent<AudioSource>().clip = x;
		this.GetComponent<AudioSource>().Play();
	}

	public void nomore(bool x)
	{
		GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").GetComponent<canvasstuff>().nomore = x;
	}

	public void emptypocket(){

		// The held object's name is recorded in givenItems.given before the pocket image, its
		// size, the holding flag and the name label are cleared.
		givenItems.given.Add(GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname);
		GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<Image>().sprite = null;
		GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		pick.holding = false;
		GameObject.FindGameObjectWithTag("Canvas").transform.Find("PocketItemName").gameObject.GetComponent<Text>().text = string.Empty;
	}

	public void sprite(string name){
		// The path goes through a child of "thething" that has this NPC's own GameObject name, so
		// each NPC finds its own emote set.
		GameObject emotes = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").Find("thething").Find(gameObject.name).Find("emotes").gameObject;
		// Hides every emote first, so that only the named one stays visible.
		for(int i = 0; i < emotes.transform.childCount; i++){
			emotes.transform.GetChild(i).gameObject.SetActive(false);
		}
		emotes.transform.Find(name).gameObject.SetActive(true);
	}

	public void queststateRplus()
	{
		queststateR++;
		// Copies the counter into interact.progressR, so the Player-side value tracks the shared
		// band quest state.
		GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressR = queststateR;
	}

	public void deactivateBand()
	{
		// Because queststateR is static, only the first NPC to call this at 13 moves it to 14;
		// later callers already see 14.
		if(queststateR == 13)
		{
			queststateRplus();
		}
		// From 13 on, NPCs outside the band are hidden; below 13, band members are hidden instead.
		if(queststateR >= 13)
		{
			if(!inBand){
				gameObject.SetActive(false);
			}
		}
		else
		{
			if(inBand){
				gameObject.SetActive(false);
			}
		}
	}
}
