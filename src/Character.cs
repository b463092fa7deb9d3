/*
 * Builds the player's visible body. init creates a quad carrying a CharacterModel, gives it a box
 * collider and a rigidbody, and parents it under this object. It also hands the manager to the
 * model, which uses it to find the camera.
 */
using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour {	
	public CharacterModel model;

	public Weapon weapon;

	public virtual void init(object m) {
		enabled = false;
		GameObject modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		model = (CharacterModel)modelObject.AddComponent("CharacterModel");
		// The quad comes with its own collider; disabling it leaves the added BoxCollider as the
		// one that collides.
		modelObject.collider.enabled = false;
		modelObject.AddComponent(typeof(BoxCollider));
		modelObject.GetComponent(typeof(BoxCollider)).name = "Box1";
		((BoxCollider)modelObject.GetComponent(typeof(BoxCollider))).isTrigger = false;
		((BoxCollider)modelObject.GetComponent(typeof(BoxCollider))).size = new Vector3(0.5f, 0.5f, 10);
		// Physics can move the body, but with no gravity and with rotation frozen, so only
		// Translate and Rotate calls turn it.
		modelObject.AddComponent(typeof(Rigidbody));
		((Rigidbody)modelObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
		((Rigidbody)modelObject.GetComponent(typeof(Rigidbody))).useGravity = false;
		((Rigidbody)modelObject.GetComponent(typeof(Rigidbody))).inertiaTensor = new Vector3(1, 1, 1);
		((Rigidbody)modelObject.GetComponent(typeof(Rigidbody))).freezeRotation = true;
		
		model.transform.parent = transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.name = "Character Model";
		model.renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/train1", typeof(Texture2D));
		model.renderer.material.color = new Color(1, 1, 1);
		model.renderer.material.shader = Shader.Find("Transparent/Diffuse");

		model.Manager = m;
		model.modelObject = modelObject;
		
		enabled = true;
	}
	
	public virtual void setWeapon( Weapon w) {
		weapon = w;
	}
}
