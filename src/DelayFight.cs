/*
 * Holds a time, a blood amount and an extra value, all set by the constructor in public fields
 * that callers may change later.
 */
using UnityEngine;

public class DelayFight{
	
	public float delayFightTime;
	public float delayFightBlood;
	public float delaySomeData;
	public DelayFight(float delayFightTime,float delayFightBlood,float delaySomeData){
		this.delayFightTime = delayFightTime;
		this.delayFightBlood = delayFightBlood;
		this.delaySomeData = delaySomeData;
	}
}
