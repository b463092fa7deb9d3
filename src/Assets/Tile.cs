using UnityEngine;

public class Tile : MonoBehaviour {
	public GameObject modelObject;
	public BoxCollider box;
	public virtual void init (string type) {
		modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		modelObject.collider.enabled = false;
		modelObject.SetActive(false);
		if (type == "Wall"){
			MonoBehaviour wall = (MonoBehaviour) modelObject.AddComponent("TileWallModel");

			box = (BoxCollider)modelObject.AddComponent("BoxCollider");
			box.center = wall.transform.position;
			box.size = new Vector3(2,2,1);
			((TileWallModel)wall).init(this);
		}
		else{
			MonoBehaviour floor = (MonoBehaviour) modelObject.AddComponent("TileFloorModel");
			box = (BoxCollider)modelObject.AddComponent("BoxCollider");
			box.center = floor.transform.position;
			box.size = new Vector3(1,1,1);
			box.isTrigger = true;
			((TileFloorModel)floor).init(this);
		}
		modelObject.SetActive(true);
	}
}
