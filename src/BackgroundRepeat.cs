/*
 * While enabled, scrolls the background's texture so it repeats behind the moving camera.
 * changetex puts the next texture of the list on the background, wrapping round.
 */
using UnityEngine;

public class BackgroundRepeat : MonoBehaviour {

	public float speed;
	public Texture2D[] textures;
	int current;

	// Update is called once per frame
	void Update () {
		float x = (renderer.material.mainTextureOffset.x + speed * Time.deltaTime) % 1;
		renderer.material.mainTextureOffset = new Vector2 (x, 0);
	}

	public void changetex () {
		current = (current + 1) % textures.Length;
		renderer.material.mainTexture = textures[current];
	}
}
