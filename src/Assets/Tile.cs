/*
 * Builds a tile's quad with a textured model and a box collider. Only "Wall" makes a solid 2×2×1
 * box; any other type makes a 1×1×1 trigger floor.
 */
using UnityEngine;

public class Tile : MonoBehaviour {
	public GameObject modelObject;
	public BoxCollider box;
	public virtual void init (string type) {
		modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		modelObject.collider.enabled = false;
		// The object stays inactive while its components are added and is switched on again at the
		// end.
		modelObject.SetActive(false);
		if (type == "Wall"){
			TileWallModel wall = (TileWallModel) modelObject.AddComponent("TileWallModel");

			box = (BoxCollider)modelObject.AddComponent("BoxCollider");
			box.center = wall.transform.position;
			box.size = new Vector3(2,2,1);
			wall.init(this);
		}
		else{
			TileFloorModel floor = (TileFloorModel) modelObject.AddComponent("TileFloorModel");
			box = (BoxCollider)modelObject.AddComponent("BoxCollider");
			box.center = floor.transform.position;
			box.size = new Vector3(1,1,1);
			box.isTrigger = true;
			floor.init(this);
		}
		modelObject.SetActive(true);
	}
}
