/*
 * Makes a pickup circle. Its color code (0 blue, 1 red, 2 yellow) picks its name, texture and
 * fixed spot in a row at y 3, and its trigger toggles the matching attribute on the character
 * model.
 */
using UnityEngine;

[System.Serializable]
public class ColorCircle : MonoBehaviour {
	public int color;
	public CharacterModel character;

	public virtual void init(int color, object c) {
		enabled = false;
		// Codes other than 0 to 2 leave name, texture and position unchanged.
		if (color == 0) {
			name = "Blue";
			renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/bluecircle", typeof(Texture2D));
			transform.position = new Vector3(3, 3, 1);
		}
		else if (color == 1) {
			name = "Red";
			renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/redcircle", typeof(Texture2D));
			transform.position = new Vector3(0, 3, 1);
		}
		else if (color == 2) {
			name = "Yellow";
			renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/yellowcircle", typeof(Texture2D));
			transform.position = new Vector3(-3, 3, 1);
		}	
		
		renderer.material.color = new Color(1, 1, 1);
		renderer.material.shader = Shader.Find("Transparent/Diffuse");
		
		enabled = true;
		this.color = color;
		this.character = (CharacterModel)c;
	}

	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Fires on every entry by any collider, so crossing a circle twice toggles the attribute back.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col) {
		switch (color) {
		case 0:
			character.changeBlue();
			break;
		case 1:
			character.changeRed();
			break;
		case 2:
			character.changeYellow();
			break;
		}
	}
}
