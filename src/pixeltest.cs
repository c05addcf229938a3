/*
 * Sets the tiled sprite to a fixed width of 12 each frame and derives its height from targety.
 */
using UnityEngine;

public class pixeltest : MonoBehaviour {

	public tk2dTiledSprite sprite;

	public float targety = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		sprite.dimensions = GetChangedDimension(targety);
	}

	protected Vector2 GetChangedDimension(float _height)
	{
		float Widthunit = 2f;
		float Heightunit = 5f;
		float Defaultpixels = 854f / (Heightunit * 2f);

		// For targety 1: Defaultpixels is 854/10 = 85.4, so y = 10/4 * 85.4 = 213.5.
		return new Vector2() { x = 12f, y = (_height * (Heightunit * 2f)) / (Widthunit * 2f) * Defaultpixels };
	
	}
}
