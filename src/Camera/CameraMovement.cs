/*
 * Mirrors the character's movement on the camera object: CharacterModel writes the direction
 * flags, roll and jump state and speed here, and doMovement turns them into per-frame rotation and
 * translation at the same rates the model uses.
 */
using UnityEngine;

[System.Serializable]
public class CameraMovement : MonoBehaviour {
	public object target;
	public GameManager Manager;
	public bool started;
	public CharacterModel character;
	
	// Move and Rotate flags
	public bool moveN = false;
	public bool moveW = false;
	public bool moveS = false;
	public bool moveE = false;
	public bool rotateL = false;
	public bool rotateR = false;

	// Speed constant for character.
	public int speed;

	// Roll and Jump conditionals
	public bool rolling;
	public bool jumping;

	public virtual void Start () {
		transform.position = new Vector3(0, 0, -10);
		// Requires the parent to carry a GameManager whose character addCharacter has already
		// built; otherwise Manager or its character is null here.
		Manager = ((GameManager)gameObject.transform.parent.GetComponent(typeof(GameManager)));
		character = Manager.character.model;
		speed = 2;
		rolling = false;
		jumping = false;
	}
	
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Rotation runs at 160 times speed degrees per second, so 320 at the default speed of 2; while
	/// rolling, only motion along local up applies and held keys are ignored.
	/// </summary>
	public virtual void doMovement() {
		if (rolling) {
			gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
		} else {
			if (rotateR) {
				gameObject.transform.Rotate(new Vector3(0 , 0, Time.deltaTime * 160 * speed));
			}
			if (rotateL) {
				gameObject.transform.Rotate(new Vector3(0 , 0, -Time.deltaTime * 160 * speed ));
			}
			if (moveN) {
				gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
			}
			if (moveE) {
				gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);
			}
			if (moveS) {
				gameObject.transform.Translate(Vector3.down * Time.deltaTime * speed);
			}
			if (moveW) {
				gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed);
			}
		}
	}
}
