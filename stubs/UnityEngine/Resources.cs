// A plain stand-in for the Unity engine, not Unity: textures and what holds them. Nothing is rendered.
using System;
using System.IO;

namespace UnityEngine {
	public class Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public static class Resources {
		// The texture in Resources/<path>.png beside the running program, null where there is no such file.
		public static Object Load(string path, Type systemTypeInstance) {
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D() : null;
		}
	}

	public class Shader : Object {
		public string name;

		public static Shader Find(string name) {
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1);
		public Shader shader;
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			return sprite;
		}
	}
}
