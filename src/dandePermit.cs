/*
 * Takes GameData's scarecatPermit list at Awake, so quest_dande can read the permit strings from
 * the Player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class dandePermit : MonoBehaviour
{
    public List<string> scarecatPermit;
	void Awake ()
	{
		scarecatPermit = GameObject.FindGameObjectWithTag("GameData").gameObject.GetComponent<GameData>().scarecatPermit;
	}

	void Update ()
	{
		
	}

}
