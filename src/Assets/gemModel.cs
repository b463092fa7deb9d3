/*
 * Animates a gem from elapsed time according to gemType. Type 1 spins one turn per second, 2 bobs
 * up and down by 0.2 units, 3 pulses its scale between 0.5 and 1.5, and 4 pulses its colour
 * between 0.5 and 1.5. Any other type stays still.
 */
using UnityEngine;

public class gemModel : MonoBehaviour {
	public int gemType;
	public float clock;
	// Use this for initialization
	public virtual void Start () {
		clock = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		clock += Time.deltaTime;
		if(gemType == 1)
			transform.eulerAngles = new Vector3(0,0,clock*360);
		if(gemType == 2)
			transform.localPosition = new Vector3(0,Mathf.Sin(5*clock)*0.2f,0);
		if (gemType == 3)
			transform.localScale = new Vector3(1+Mathf.Sin (3*clock)*0.5f, 1+Mathf.Sin (3*clock)*0.5f, 1);
		if (gemType == 4)
			renderer.material.color = new Color(1+Mathf.Sin (8*clock)*0.5f, 1+Mathf.Sin (8*clock)*0.5f, 1+Mathf.Sin (8*clock)*0.5f);
	}
}
