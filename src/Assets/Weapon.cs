/*
 * Gives a Character a weapon object with a trigger box, a Rigidbody, a sprite and a WeaponModel,
 * held at the owner's model. Pressing left shift while idle swings the weapon if the owner's model
 * is yellow, and otherwise throws it out and draws it back. swinging marks the part of an attack
 * that MonsterModel counts as a hit. recovering, together with swinging, blocks a new attack until
 * the current one ends.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {
	public GameObject weaponObject;
	public Character owner;
	public WeaponModel model;
	public Vector3 baseRotation;
	public Vector3 basePosition;
	public bool swinging;
	public bool recovering;
	/// <summary>
	/// Casting to Character throws if c is anything else. owner.model must already exist, because
	/// the weapon model is parented to it below.
	/// </summary>
	public virtual void init (object c) {
		name = "Weapon";
		swinging = false;
		recovering = false;
		owner = (Character)c;
		owner.setWeapon(this);
		weaponObject = new GameObject();
		weaponObject.name = "WeaponObject";
		baseRotation = new Vector3(0,0,-55);
		basePosition = new Vector3(0,0,0);
		weaponObject.AddComponent(typeof(BoxCollider));
		((BoxCollider)weaponObject.GetComponent(typeof(BoxCollider))).isTrigger = true;
		((BoxCollider)weaponObject.GetComponent(typeof(BoxCollider))).size = new Vector3 (0.1f, 2, 0.5f);
		weaponObject.AddComponent(typeof(Rigidbody));
			((Rigidbody)weaponObject.GetComponent (typeof(Rigidbody))).isKinematic = false;
			((Rigidbody)weaponObject.GetComponent (typeof(Rigidbody))).useGravity = false;
			((Rigidbody)weaponObject.GetComponent (typeof(Rigidbody))).inertiaTensor = new Vector3 (1, 1, 1);
		weaponObject.transform.parent = transform;
		model = (WeaponModel) weaponObject.AddComponent ("WeaponModel");
		model.weapon = this;

		// model sits on weaponObject, so this re-parents weaponObject itself and replaces the
		// parent set above.
		model.transform.parent = owner.model.transform;
		model.transform.localPosition = basePosition;
		model.transform.localEulerAngles = baseRotation;
		SpriteRenderer sr = weaponObject.AddComponent("SpriteRenderer") as SpriteRenderer;
		// Cuts a 60×100 pixel region at 100 pixels per unit, which makes a 0.6×1 unit sprite. The
		// pivot is at the bottom centre, so the stick turns about its base.
		sr.sprite = Sprite.Create((Texture2D)Resources.Load("Textures/stick2", typeof(Texture2D)), new Rect(40,0,60,100),new Vector2(0.5f, 0),100f);
	}

	public virtual float distanceFromOwner(){
		return Vector3.Magnitude(model.transform.position-owner.model.transform.position);
	}
	
	/// <summary>
	/// The weapon turns by angle/time degrees per second for time seconds, then back at
	/// angle/recovery for recovery seconds. With (110, 0.3, 1) that is about 367°/s out and 110°/s
	/// back. The final reset removes drift from frame timing.
	/// </summary>
	public virtual IEnumerator swing(int angle, float time, float recovery){
		swinging = true;
		float totalTime = 0;
		while (totalTime < time) {
			totalTime += Time.deltaTime;
			model.transform.RotateAround(model.transform.position,Vector3.forward,angle/time*Time.deltaTime);
			yield return null;
		}
		swinging = false;
		recovering = true;
		// totalTime carries on from the first loop, so this phase lasts about recovery seconds.
		while (totalTime < time+recovery) {
			totalTime += Time.deltaTime;
			model.transform.RotateAround(model.transform.position,Vector3.forward,-angle/recovery*Time.deltaTime);
			yield return null;
		}
		model.transform.localEulerAngles = baseRotation;
		model.transform.localPosition = basePosition;
		recovering = false;
	}
	

	/// <summary>
	/// Detaches the weapon and sends it along the owner's facing at distance/time units per second
	/// while it spins. It then homes back at the same speed until it is within 0.1 units,
	/// re-attaches, and waits out recovery.
	/// </summary>
	public virtual IEnumerator toss(float distance, float time, float spinSpeed, float recovery){
		model.transform.parent = null;
		Vector3 heading = owner.model.transform.up;
		Vector3.Normalize(heading);
		swinging = true;
		float totalTime = 0;
		while (totalTime < time) {
			totalTime += Time.deltaTime;
			model.transform.RotateAround(model.transform.position,Vector3.forward,spinSpeed*Time.deltaTime);
			model.transform.position += heading*distance*Time.deltaTime/time;
			
			yield return null;
		}
		
		// The reset makes the recovery wait count the return flight. A 0.4 second return with time
		// 1 and recovery 1 leaves 1.6 seconds of waiting.
		totalTime = 0;
		// This loop has no time limit; it ends only when the weapon is close enough to the owner.
		while (distanceFromOwner()>0.1f) {
			totalTime += Time.deltaTime;
			
			model.transform.RotateAround(model.transform.position,Vector3.forward,spinSpeed*Time.deltaTime);
			heading = model.transform.position - owner.model.transform.position;
			model.transform.position -= heading.normalized*distance*Time.deltaTime/time;
			
			yield return null;
		}
		model.transform.parent = owner.model.transform;
		model.transform.localEulerAngles = baseRotation;
		model.transform.localPosition = basePosition;
		model.transform.position = owner.model.transform.position;
		swinging = false;
		recovering = true;
		while (totalTime < time+recovery) {
			totalTime += Time.deltaTime;
			yield return null;
		}
		recovering = false;
	}

	/// <summary>
	/// A coroutine runs up to its first yield at once, so swinging is already true before the
	/// second check. One press therefore starts only one attack.
	/// </summary>
	public virtual void Update(){
		if(Input.GetKeyDown("left shift")&&!swinging && !recovering)
			if(owner.model.yellow)
				StartCoroutine(swing(110,0.3f,1));
		if(Input.GetKeyDown("left shift")&&!swinging && !recovering)
			if(!owner.model.yellow)
				StartCoroutine(toss (4,1f,500,1));
	}

	public virtual void OnTriggerEnter(Collider col){
		print ("Weapon collided with " + col.gameObject.name);
	}
}
