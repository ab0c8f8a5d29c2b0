/*
 * Scrolls the material's main texture by setting its offset to elapsed time times the scroll
 * speed, e.g. 10 s at 0.01 gives 0.1.
 */
using UnityEngine;

[System.Serializable]
public class TexturePanner : MonoBehaviour {
	public float scrollSpeedX = 0.01f;
	public float scrollSpeedY = 0.01f;

	// Update is called once per frame
	public virtual void Update () {
		float fOffsetX = Time.time * scrollSpeedX;
		float fOffsetY = Time.time * scrollSpeedY;
		
		renderer.material.SetTextureOffset("_MainTex",new Vector2(fOffsetX,fOffsetY));	
	}
}
