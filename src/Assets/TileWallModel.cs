/*
 * Attaches a wall quad to its tile at the tile's origin and gives it the wall texture. In the
 * editor it outlines the wall's collider.
 */
using UnityEngine;

public class TileWallModel : MonoBehaviour {
	public Tile owner;

	public virtual void init (Tile own) {
		owner = own;
		transform.parent = owner.transform;
		transform.localPosition = new Vector3(0,0,0);
		name = "Tile Wall Model";
		renderer.material.mainTexture = (Texture2D)Resources.Load ("Textures/Wall", typeof(Texture2D));
		renderer.material.color = new Color (1,1,1);
		renderer.material.shader = Shader.Find ("Transparent/Diffuse");
	}

	/// <summary>
	/// Draws a yellow wire box the size of the tile's collider. It needs owner to be set by init
	/// first.
	/// </summary>
	public virtual void OnDrawGizmos ()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(transform.position, ((BoxCollider)owner.modelObject.GetComponent(typeof(BoxCollider))).size);
	}
}
