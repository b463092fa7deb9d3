/*
 * Builds a monster as a physics-driven quad child of this object and steers that child, not this
 * object, around a hero Character. init must run before the first Update, since every movement
 * method reads model and several read hero. Each frame Update circles the hero: it strafes right,
 * turns toward the hero, and closes or backs off around a fixed radius. A weapon hit, detected in
 * MonsterModel, runs hurt, which lowers health, flashes the sprite and makes the monster flee. The
 * hurting flag shared with MonsterModel stops a second hit from landing during recovery.
 */
using UnityEngine;
using System.Collections;

public class Monster : MonoBehaviour {
	public MonsterModel model;
	public Character hero;
	public float moveSpeed;
	public float turnSpeed;

	public int health;
	public float hurtRecovery;
	public bool hurting;

	/// <summary>
	/// Starts with 3 health and a 0.6 second recovery. The model gets a 0.5 unit solid box and a
	/// gravity-free, non-kinematic Rigidbody with frozen rotation, so collisions can push it but
	/// only these scripts rotate it.
	/// </summary>
	public virtual void init(Character c){
		hero = c;
		this.health = 3;
		this.hurtRecovery = 0.6f;
		GameObject modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		model = (MonsterModel) modelObject.AddComponent("MonsterModel");
		model.monster = this;
		moveSpeed = 1;
		turnSpeed = 90;

		model.transform.parent = transform;
		model.transform.localPosition = new Vector3(0,0,0);
		model.name = "Character Model";
		model.renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/gem1", typeof(Texture2D));
		model.renderer.material.color = new Color(1,1,1);
		model.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		// The quad's built-in collider is switched off so that the smaller box added below is the
		// one that collides.
		modelObject.collider.enabled = false;

		modelObject.AddComponent(typeof(BoxCollider));
		((BoxCollider)modelObject.GetComponent(typeof(BoxCollider))).isTrigger = false;
		((BoxCollider)modelObject.GetComponent(typeof(BoxCollider))).size = new Vector3 (0.5f, 0.5f, 0.5f);
		modelObject.AddComponent(typeof(Rigidbody));
		((Rigidbody)modelObject.GetComponent (typeof(Rigidbody))).isKinematic = false;
		((Rigidbody)modelObject.GetComponent (typeof(Rigidbody))).useGravity = false;
		((Rigidbody)modelObject.GetComponent (typeof(Rigidbody))).inertiaTensor = new Vector3 (1, 1, 1);
		((Rigidbody)modelObject.GetComponent (typeof(Rigidbody))).freezeRotation = true;

	}

	public virtual void move(){
		move(1);
	}

	/// <summary>
	/// Forward is the model's local up axis. Speed is in units per second, so moveSpeed 1,
	/// multiplier 2 and deltaTime 0.02 move it 0.04 units this frame.
	/// </summary>
	public virtual void move(float multiplier){
		model.transform.position += model.transform.up * Time.deltaTime * moveSpeed * multiplier;
	}
	public virtual void moveBack(){
		moveBack(1);
	}
	
	public virtual void moveBack(float multiplier){
		model.transform.position += model.transform.up * Time.deltaTime * moveSpeed * multiplier * -1;
	}

	public virtual void moveLeft(){
		moveLeft(1);
	}
	
	public virtual void moveLeft(float multiplier){
		model.transform.position += model.transform.right * Time.deltaTime * moveSpeed * multiplier * -1;
	}
	public virtual void moveRight(){
		moveRight(1);
	}
	
	public virtual void moveRight(float multiplier){
		model.transform.position += model.transform.right * Time.deltaTime * moveSpeed * multiplier;
	}
	/// <summary>
	/// The offset is normalized, so speed does not depend on how far away the hero is. When the two
	/// positions coincide it normalizes to zero and nothing moves.
	/// </summary>
	public virtual void moveTowardHero(float m){
		Vector3 pos = hero.model.transform.position-model.transform.position;
		model.transform.position += pos.normalized * Time.deltaTime * moveSpeed * m;
	}
	public virtual void moveTowardHero(){
		moveTowardHero(1);
	}
	
	public virtual void moveFromHero(float m){
		Vector3 pos = hero.model.transform.position-model.transform.position;
		model.transform.position += pos.normalized * Time.deltaTime * moveSpeed * m * -1;
	}
	public virtual void moveFromHero(){
		moveFromHero(1);
	}

	public virtual void turnRight(float m){
		model.transform.eulerAngles += new Vector3 (0,0,Time.deltaTime*turnSpeed * m*-1);
	}

	public virtual void turnRight(){
		turnRight(1);
	}

	public virtual void turnLeft(float m){
		model.transform.eulerAngles += new Vector3 (0,0,Time.deltaTime*turnSpeed  * m);
	}

	public virtual void turnLeft(){
		turnLeft(1);
	}

	public virtual float distanceToHero(){
		return Vector3.Magnitude (model.transform.position-hero.model.transform.position);
	}

	/// <summary>
	/// pos points from the hero to the monster, and subtracting 90 turns its angle into the z
	/// rotation that faces away from the hero. diff is 180 exactly when the monster faces the hero.
	/// With degrees 0, z 170 gives diff 170 and turns +z, while z 190 gives 190 and turns −z, so
	/// both sides close on 180. There is no dead zone, so each frame still turns a full step.
	/// </summary>
	public virtual void turnToHero(float multiplier){
		Vector3 pos = model.transform.position-hero.model.transform.position;
		float rads = Mathf.Atan2(pos.y, pos.x);
		float degrees = rads*Mathf.Rad2Deg-90;
		if(degrees < 0)
			degrees += 360;

		int direction = 1;

		float diff = (360 - degrees + model.transform.eulerAngles.z)%360;

		if(diff >= 180)
			direction = -1;
		
		model.transform.eulerAngles += new Vector3 (0,0,Time.deltaTime*turnSpeed * direction * multiplier);
	}

	public virtual void turnToHero(){
		turnToHero(1);
	}

	/// <summary>
	/// Time is added up from deltaTime, and there is one step away from the hero per frame until
	/// duration seconds have passed.
	/// </summary>
	public virtual IEnumerator flee(float speed, float duration){
		float totalTime = 0;
		while(totalTime < duration){
			totalTime += Time.deltaTime;
			moveFromHero(speed);
			yield return null;
		}

	}

	/// <summary>
	/// Flee runs as its own coroutine at double speed, alongside this one. A colour of (2,2,2)
	/// brightens the sprite while hurting is true, and both are reset once hurtRecovery seconds
	/// have elapsed.
	/// </summary>
	public virtual IEnumerator hurt(){
		StartCoroutine(flee(2, hurtRecovery));
		health--;
		hurting = true;
		model.renderer.material.color = new Color(2,2,2);
		float totalTime = hurtRecovery;
		while(totalTime > 0)
		{
			totalTime -= Time.deltaTime;
			yield return null;
		}
		hurting = false;
		model.renderer.material.color = new Color(1,1,1);
	}

	public virtual void Update(){
		circlingBehaviour(2.0f);
	}

	/// <summary>
	/// Strafing while turning toward the hero makes the monster orbit. Outside the given distance
	/// it advances and inside it backs away, which holds it near that radius. Update passes 2.
	/// </summary>
	public virtual void circlingBehaviour(float distance){
		moveRight();
		turnToHero();
		if(distanceToHero() > distance)
			move();
		else
			moveBack();
	}
}
