/*
 * Holds game-wide counters in public static fields and, on each physics step, copies them into
 * whichever TextMesh labels are assigned. Awake zeroes the counters. Unit labels show a count
 * against CameraSpawner.UnitsPerSide, e.g. "Red Units: 3 / 10".
 */
using UnityEngine;

[System.Serializable]
public class HudScript : MonoBehaviour {

	public static int ResRed;
	public static int ResBlue;

	public static int KillsRed;
	public static int KillsBlue;

	public static int URed;
	public static int UBlue;
	public TextMesh RedR;//res
	public TextMesh BlueR;
	public TextMesh RedU;//units
	public TextMesh BlueU;
	
	public TextMesh CurUnits;
	public int startUnits;
	public static int theUnits;

	public string extraString;

	public TextMesh BlueKills;
	public TextMesh RedKills;

	public virtual void Start () 
	{
		// Start runs after Awake, so theUnits ends at startUnits even though Awake sets it to
		// zero.
		theUnits = startUnits;
	}
	
	public virtual void Awake () 
	{
		theUnits=startUnits;
		ResRed=0;
		ResBlue=0;
		theUnits=0;
		KillsRed=0;
		KillsBlue=0;

		URed=0;
		UBlue=0;

	}
	
	public virtual void FixedUpdate () 
	{
		// Each label is optional; any label left unassigned is skipped.
		if(RedR){
			RedR.text = "Red Resources: "+ResRed.ToString()+extraString;
		}
		if(BlueR){
			BlueR.text = "Blue Resources: "+ResBlue.ToString()+extraString;
		}
		
		if(CurUnits){
			CurUnits.text= "Units: "+theUnits.ToString();
		}
		
		if(RedU){
			RedU.text = "Red Units: " + URed.ToString() + " / " + CameraSpawner.UnitsPerSide.ToString();
			RedU.renderer.material.color = Color.red;
		}
		
		if(BlueU){
			BlueU.text = "Blue Units: " + UBlue.ToString() + " / " + CameraSpawner.UnitsPerSide.ToString();
			BlueU.renderer.material.color = Color.cyan;
		}
		if(theUnits <= 0 ){
		   	theUnits = 0;
		}  
		if(RedKills){RedKills.text = "Kills: "+ KillsBlue.ToString();}
		if(BlueKills){BlueKills.text = "Kills: "+ KillsRed.ToString();}
	}
}
