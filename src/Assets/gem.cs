/*
 * Builds a gem as a quad child carrying a gemModel. The same gemType picks both the texture
 * "Textures/gem" plus that number and the animation gemModel plays.
 */
using UnityEngine;

public class gem : MonoBehaviour {
	public gemModel model;

	public virtual void init(int gemType) {
		GameObject modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		model = (gemModel) modelObject.AddComponent("gemModel");
		model.gemType = gemType;

		model.transform.parent = transform;
		model.transform.localPosition = new Vector3(0,0,0);
		model.name = "Gem Model";
		model.renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/gem"+gemType, typeof(Texture2D));
		model.renderer.material.color = new Color(1,1,1);
		model.renderer.material.shader = Shader.Find("Transparent/Diffuse");
	}
}
