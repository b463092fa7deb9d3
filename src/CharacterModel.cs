/*
 * Drives the player body each frame. Update advances the roll or jump timer, turns W, A, S, D, Q,
 * E and space into flags, moves the body from those flags, then snaps the camera to it. Each flag
 * and speed change is also copied to the CameraMovement found under the manager's object. The
 * toggle methods are called from ColorCircle triggers: blue decides whether space rolls or jumps,
 * and red resizes the body.
 */
using UnityEngine;

[System.Serializable]
public class CharacterModel : MonoBehaviour {
	// Movement conditionals in relation to cardinal directions:
	// N = North
	// W = West
	// S = South
	// E = East
	public bool moveN;
	public bool moveW;
	public bool moveS;
	public bool moveE;

	/// <summary>
	/// Set by Character.init to the GameManager; Update casts it to Component and searches its
	/// object and children for the camera's CameraMovement.
	/// </summary>
	public object Manager;

	// Toggles for rotation. Rotate left, then rotate right.
	public bool rotateL;
	public bool rotateR;

	// Constant speed.
	public int speed; 
	
	// Color booleans for id.
	public bool blue;
	public bool red;
	public bool yellow;

	// These two help to control toggling the roll activator
	// Roll - Used for velocity while bounding
	// Jump - for jumping in the direction it was going
	public bool rolling;
	public bool jumping;
	/// <summary>
	/// One timer serves both roll and jump. Sharing it works because space starts one only when
	/// neither is active, and each start resets it to 0.
	/// </summary>
	public float rjTimer;

	public object modelObject;

	public virtual void Start() {
		speed = 2;
		blue = false;
		red = false;
		yellow = false;
		rolling = false;
	}
	
	public virtual void Update() {	
		// If roll toggled, move the player
		// After time passes, disable 
		if (rolling) {
			// A roll pushes along local up at speed 10 for 0.5 s, about 5 units, whatever keys are
			// held. At the end, speed drops back to 2 on both the body and the camera.
			rjTimer += Time.deltaTime;
			transform.Translate(Vector3.up * Time.deltaTime * speed);
			
			if (rjTimer >= 0.5f) {
				rolling = false;
				renderer.material.color = new Color(1,1,1);
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rolling = false;
				speed = 2;
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).speed = 2;
			}
		}	
		
		// If jump toggled
		// After time passes, disable
		if (jumping) {
			rjTimer += Time.deltaTime;
		
			// A jump lasts 1 s. While it lasts the collider is a trigger, so walls give no
			// collision response, and the end makes the collider solid again.
			if (rjTimer >=1) {
				jumping = false;
				renderer.material.color = new Color(1,1,1);
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).jumping = false;
				((BoxCollider)((GameObject)modelObject).GetComponent(typeof(BoxCollider))).isTrigger = false;
			}
		}
		
		// Controls
		// WASD to move, Q and E to rotate
		if (Input.GetKeyUp("w")) {
			// Each flag stays set from its key-down until its key-up, so several can be set at
			// once and their moves add up, giving diagonal motion.
			moveN = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveN = false;
		}
		if (Input.GetKeyDown("w")) {
			moveN = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveN = true;
		}
		if (Input.GetKeyUp("a")) {
			moveW = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveW = false;
		}
		if (Input.GetKeyDown("a")) {
			moveW = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveW = true;
		}
		if (Input.GetKeyUp("s")) {
			moveS = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveS = false;
		}
		if (Input.GetKeyDown("s")) {
			moveS = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveS = true;
		}
		if (Input.GetKeyUp("d")) {
			moveE = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveE = false;
		}
		if (Input.GetKeyDown("d")) {
			moveE = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveE = true;
		}
		// E drives rotateL and Q drives rotateR, and each key is ignored while the other direction
		// is active, so these keys never set both at once.
		if (Input.GetKeyUp("e") && !rotateR) {
			rotateL = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateL = false;
		}
		if (Input.GetKeyDown("e") && !rotateR) {
			rotateL = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateL = true;
		 }
		if (Input.GetKeyUp("q") && !rotateL) {
			rotateR = false;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateR = false;
		}
		if (Input.GetKeyDown("q") && !rotateL) {
			rotateR = true;
			((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateR = true;
		}
		// If the player isn't currently jumping may roll.
		// If the player if not roll capable, jump
		if (Input.GetKeyDown("space") && !jumping && !rolling) {
			// Space rolls when blue is off and jumps when it is on. A roll greys the body and sets
			// speed 10; a jump brightens it to (2,2,2) and turns the collider into a trigger.
			if (!blue) {
				renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
				speed = 10;
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).speed = 10;
				rolling = true;
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rolling = true;
				rjTimer = 0;
			}
			else {
				renderer.material.color = new Color(2, 2, 2);
				jumping = true;
				((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).jumping = true;
				rjTimer = 0;
				((BoxCollider)((GameObject)modelObject).GetComponent(typeof(BoxCollider))).isTrigger = true;
			}
		}
		
		// Translations use local axes, so N moves toward the body's current up after any rotation.
		if (!rolling) {
			if (rotateR) {
				transform.Rotate(new Vector3(0 , 0, Time.deltaTime * 160 * speed));
			}
			if (rotateL) {
				transform.Rotate(new Vector3(0 , 0, -Time.deltaTime * 160 * speed));
			}
			if (moveN) {
				transform.Translate(Vector3.up * Time.deltaTime * speed);
			}
			if (moveE) {
				transform.Translate(Vector3.right * Time.deltaTime * speed);
			}
			if (moveS) {
				transform.Translate(Vector3.down * Time.deltaTime * speed);
			}
			if (moveW) {
				transform.Translate(Vector3.left * Time.deltaTime * speed);
			}
		}
		//Moves the camera to follow the character model.
		Vector3 newpos = new Vector3(this.transform.position.x, this.transform.position.y, -10) + 3 * transform.up;
		((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement)).gameObject.transform.position = newpos;
		// The camera position set just above keeps z at -10 and sits 3 units along the model's up.
		// Copying the rotation as well keeps the model facing the top of the view, with the camera
		// leading it.
		Quaternion dir = this.transform.rotation;
		((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement)).gameObject.transform.rotation = dir;
	}
	
	//A collision fix. It was bouncing around like a madman.
	public virtual void OnCollisionExit(Collision collisionInfo) {
		((Rigidbody)((GameObject)modelObject).GetComponent(typeof(Rigidbody))).velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Toggles blue, which Update reads to choose a jump instead of a roll on space.
	/// </summary>
	public virtual void changeBlue() {
		if (blue) {
			blue = false;
		}
		else {
			blue = true;
		}
		print("Blue: " + blue);
	}
	/// <summary>
	/// The box sits on this same object, so the doubled scale also applies to the collider, whose
	/// local size is set alongside.
	/// </summary>
	public virtual void changeRed() {
		if (red) {
			red = false;
			transform.localScale = new Vector3(1, 1, 1);
			((BoxCollider)((GameObject)modelObject).GetComponent(typeof(BoxCollider))).size = new Vector3(0.25f, 0.5f, 10);
		}
		else {
			red = true;
			transform.localScale = new Vector3(2, 2, 2);
			((BoxCollider)((GameObject)modelObject).GetComponent(typeof(BoxCollider))).size = new Vector3(0.5f, 1, 10);
		}
		print("Red: " + red);
	}
	public virtual void changeYellow() {
		if (yellow) {
			yellow = false;
		}
		else {
			yellow = true;
		}
		print("Yellow: " + yellow);
	}

	/// <summary>
	/// Clears every move and rotate flag on the body and the camera. A roll or jump in progress
	/// keeps running until its timer ends.
	/// </summary>
	public virtual void stopMovement() {
		rotateR = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateR = false;
		rotateL = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).rotateL = false;
		moveE = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveE = false;
		moveW = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveW = false;
		moveS = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveS = false;
		moveN = false;
		((CameraMovement)((Component)Manager).gameObject.GetComponentInChildren(typeof(CameraMovement))).moveN = false;
	}
	
	/// <summary>
	/// Draws the box at the body's position using the collider's local size, so scale and rotation
	/// don't show in the drawing.
	/// </summary>
	public virtual void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(this.transform.position, ((BoxCollider)((GameObject)modelObject).GetComponent(typeof(BoxCollider))).size);
	}
}
