/*
 * Builds the whole scene at startup. Empty folder objects group the pieces, then the character,
 * three color circles, one monster, a weapon and a walled floor grid are created in that order.
 * Circles, monster and weapon take the character or its model, so it must exist first. Monsters
 * and tiles are also kept in arrays whose length sets the number in each name.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {
	public GameObject characterFolder;
	
	public GameObject monsterFolder;
	
	public GameObject tileFolder;
	
	public Character character;
	
	public UnityScript.Lang.Array monsters;
	
	public UnityScript.Lang.Array tiles;
	
	public GameObject colorFolder;
	
	public GameObject camera;
	
	public virtual void Start() {
		characterFolder = new GameObject();
		characterFolder.name = "Character";
		
		monsterFolder = new GameObject();
		monsterFolder.name = "Monsters";
		monsters = new UnityScript.Lang.Array();
		
		tileFolder = new GameObject();
		tileFolder.name = "Tiles";
		tiles = new UnityScript.Lang.Array();
		
		colorFolder = new GameObject();
		colorFolder.name = "Color Circles";
		
		// Order matters here: addCircle reads character.model and addWeapon reads
		// character.transform, and both are null before addCharacter runs.
		addCharacter(0, 0);
		addCircle(0);
		addCircle(1);
		addCircle(2);
		addMonster(4, 3, character);
		this.addWeapon(character);	

		protolevelInit();
	}
	
	public virtual void Update() {
			
	}
	
	public virtual void addCharacter(float x, float y) {
		GameObject holder = new GameObject();
		Component characterScript = holder.AddComponent("Character");
		characterScript.transform.parent = characterFolder.transform;
		characterScript.transform.position = new Vector3(x, y, 0);
		((Character)characterScript).init(this);
		character = (Character)characterScript;
		characterScript.name = "CharacterScript";
	}

	
	public virtual void addCircle(int color) {
		GameObject circle = GameObject.CreatePrimitive(PrimitiveType.Quad);
		Component colorCircle = circle.AddComponent("ColorCircle");
		// Replaces the quad's own collider with a trigger box, so the character entering it raises
		// OnTriggerEnter on ColorCircle.
		circle.collider.enabled = false;
		circle.AddComponent(typeof(BoxCollider));
		((BoxCollider)circle.GetComponent(typeof(BoxCollider))).isTrigger = true;
		((BoxCollider)circle.GetComponent(typeof(BoxCollider))).size = new Vector3(0.5f, 0.5f, 0.5f);
		colorCircle.transform.parent = this.colorFolder.transform;
		((ColorCircle)colorCircle).init(color, this.character.model);
	}

	//Monster function to add a new instance of the Monster script to the class.
	public virtual void addMonster(float x, float y, Character c) {
		GameObject holder = new GameObject();
		Component monster = holder.AddComponent("Monster");
		monster.transform.parent = monsterFolder.transform;
		monster.transform.position = new Vector3(x, y, 0);
		((Monster)monster).init(c);
		monsters.Add(monster);
		// The monster is added before it is named, so the first one is Monster1; tiles are
		// numbered the same way.
		monster.name = "Monster" + monsters.length;
	}
	
	public virtual void addWeapon(Character c) {
		GameObject holder = new GameObject();
		Component weapon = holder.AddComponent("Weapon");
		weapon.transform.position = this.character.transform.position;
		((Weapon)weapon).init(c);
	}

	public virtual void addTile(float x, float y, string t) {
		GameObject holder = new GameObject();
		Component tile = holder.AddComponent("Tile");
		tile.transform.parent = tileFolder.transform;
		tile.transform.position = new Vector3(x, y, 1);
		((Tile)tile).init(t);
		tiles.Add(tile);
		tile.name = "Tile" + tiles.length;
	}
	
	public virtual void protolevelInit() {
		// Covers -10 to 10 on both axes, 21 by 21 = 441 tiles. The 80 on the outer ring are walls
		// and the other 361 are floor, all at z 1, behind the character at z 0.
		for (int i = -10; i <= 10; i++) {
			for (int j = -10; j <= 10; j++) {
				if (i == -10 || i == 10 || j == -10 || j == 10) {
					addTile(i, j, "Wall");
				}
				else {
					addTile(i, j, "Floor");	
				}
			}
		}
	}
}
