/*
 * Marks one button in buttonArray as selected through alpha alone. Start dims every button to 0.3
 * alpha and fully lights the first one; ButtonClicked dims them all again and lights the given
 * one.
 */
using UnityEngine;

[System.Serializable]
public class Selector : MonoBehaviour {

	public GameObject[] buttonArray;

	public virtual void Start () {
		for(int i =0; i < buttonArray.Length; i++){
			Color dimmed = buttonArray[i].renderer.material.color;
			dimmed.a = 0.3f;
			buttonArray[i].renderer.material.color = dimmed;
		}

		// buttonArray must hold at least one element, or this index throws; element 0 is the
		// default selection.
		Color lit = buttonArray[0].renderer.material.color;
		lit.a = 1.0f;
		buttonArray[0].renderer.material.color = lit;

	}
	
	/// <summary>
	/// Only alpha changes, so tints stay. button need not be in buttonArray.
	/// </summary>
	public virtual void ButtonClicked (GameObject button) 
	{	
		for(int i =0; i < buttonArray.Length; i++){
			Color dimmed = buttonArray[i].renderer.material.color;
			dimmed.a = 0.3f;
			buttonArray[i].renderer.material.color = dimmed;
		}

		Color lit = button.renderer.material.color;
		lit.a = 1.0f;
		button.renderer.material.color = lit;
	}
}
