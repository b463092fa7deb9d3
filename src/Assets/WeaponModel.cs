/*
 * Marks the weapon's collider object and links it back to the Weapon, whose swinging flag monsters
 * read on contact.
 */
using UnityEngine;

public class WeaponModel : MonoBehaviour {
	public Weapon weapon;

	public virtual void Start () {
	}

	public virtual void Update () {
	}
}
