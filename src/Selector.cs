using UnityEngine;

[System.Serializable]
public class Selector : MonoBehaviour {

	public GameObject[] buttonArray;

	/// <summary>
	/// Dims every button to alpha 0.3, then lights the first; needs at least one button.
	/// </summary>
	public virtual void Start () {
		for(int i =0; i < buttonArray.Length; i++){
			float fnewColor = 0.3f;
			Color holder = buttonArray[i].renderer.material.color;
			holder.a = fnewColor;
			buttonArray[i].renderer.material.color = holder;
		}

		float newColor = 1.0f;
		Color holder2 = buttonArray[0].renderer.material.color;
		holder2.a = newColor;
		buttonArray[0].renderer.material.color = holder2;

	}
	
	/// <summary>
	/// Only alpha changes, so tints stay. holder need not be in buttonArray.
	/// </summary>
	public virtual void ButtonClicked (GameObject holder) 
	{	
		for(int i =0; i < buttonArray.Length; i++){
			float fnewColor = 0.3f;
			Color holder3 = buttonArray[i].renderer.material.color;
			holder3.a = fnewColor;
			buttonArray[i].renderer.material.color = holder3;
		}

		float newColor = 1.0f;
		Color holder4 = holder.renderer.material.color;
		holder4.a = newColor;
		holder.renderer.material.color = holder4;
	}
}
