/*
 * Lets a monster's model react to triggers: touching a weapon model while that weapon is swinging,
 * and while the monster isn't already hurting, starts the monster's hurt routine.
 */
using UnityEngine;

public class MonsterModel : MonoBehaviour {
	public Monster monster;

	public virtual void Start () {
	
	}

	public virtual void Update () {
	}

	public virtual void OnTriggerEnter(Collider col){
		WeaponModel weaponModel = (WeaponModel)col.gameObject.GetComponent(typeof(WeaponModel));
		if(weaponModel != null && weaponModel.weapon.swinging && !monster.hurting)
			StartCoroutine(monster.hurt());
	}
}
