/*
 * Attaches a floor quad to its tile: it is parented at the tile's origin, named, and given the
 * floor texture with a transparent diffuse shader.
 */
using UnityEngine;

public class TileFloorModel : MonoBehaviour {
	public Tile owner;

	public virtual void init (Tile own) {
		owner = own;
		transform.parent = owner.transform;
		transform.localPosition = new Vector3(0,0,0);
		name = "Tile Floor Model";
		renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/Floor", typeof(Texture2D));
		renderer.material.color = new Color(1,1,1);
		renderer.material.shader = Shader.Find("Transparent/Diffuse");
	}
}
