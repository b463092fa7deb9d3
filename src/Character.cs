using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour {	
	public CharacterModel model;

	public Weapon weapon;

	public virtual void init(object m) {
		enabled = false;
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Quad);
		model = (CharacterModel)cube.AddComponent("CharacterModel");
		cube.collider.enabled = false;
		cube.AddComponent(typeof(BoxCollider));
		((BoxCollider)cube.GetComponent(typeof(BoxCollider))).name = "Box1";
		((BoxCollider)cube.GetComponent(typeof(BoxCollider))).isTrigger = false;
		((BoxCollider)cube.GetComponent(typeof(BoxCollider))).size = new Vector3(0.5f, 0.5f, 10);
		cube.AddComponent(typeof(Rigidbody));
		((Rigidbody)cube.GetComponent(typeof(Rigidbody))).isKinematic = false;
		((Rigidbody)cube.GetComponent(typeof(Rigidbody))).useGravity = false;
		((Rigidbody)cube.GetComponent(typeof(Rigidbody))).inertiaTensor = new Vector3(1, 1, 1);
		((Rigidbody)cube.GetComponent(typeof(Rigidbody))).freezeRotation = true;
		
		model.transform.parent = transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.name = "Character Model";
		model.renderer.material.mainTexture = ((Texture2D)Resources.Load("Textures/train1", typeof(Texture2D)));
		model.renderer.material.color = new Color(1, 1, 1);
		model.renderer.material.shader = Shader.Find("Transparent/Diffuse");

		model.Manager = m;
		model.modelObject = cube;
		
		enabled = true;
	}
	
	public virtual void setWeapon( Weapon w) {
		weapon = w;
	}
}
