/*
 * Holds AudioClip references assigned in the inspector, grouped by blank lines into sets of voice
 * lines. Start and Update are empty, so the component does nothing by itself. Its clips are
 * reached only through the public fields, for example to pass one to NPC.play.
 */
using UnityEngine;

public class Audio_Kittenhills : MonoBehaviour
{
    public AudioClip hello;
    public AudioClip laugh1;
    public AudioClip misterSnuffles;
    public AudioClip sirMeowington;
    public AudioClip idiot;
    public AudioClip snowball;
    public AudioClip laugh2;
    public AudioClip kidding;

    public AudioClip hiMyBoy;
    public AudioClip dontWantThat;
    public AudioClip dont;
    public AudioClip stop;
    public AudioClip chh;

    public AudioClip cattitude;
    public AudioClip perfect;
    public AudioClip meaneverything;
    public AudioClip catastrophe;
    public AudioClip iLoveMyCats;

    public AudioClip oh;
    public AudioClip purr;
    public AudioClip meownificant;
    public AudioClip ofcnot;
    public AudioClip whyThank;

    public AudioClip ahtsai;
    public AudioClip outtaHere;
    public AudioClip dontThinkSo;
    public AudioClip ohthinkthink;
    public AudioClip thinkthinK;
    public AudioClip thinkthink;
    public AudioClip whyDoThat;
    public AudioClip wow;

	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
