using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One test a job, played as a player would.
public class JobTests : Game {
	/// <summary>
	/// Every object made since the scene was cleared, active or not, in the order of making.
	/// </summary>
	static List<GameObject> Named(string name) {
		return Host.objects.FindAll(gameObject => gameObject.name == name);
	}

	[Fact]
	public void Level_holds_the_hero_its_weapon_the_circles_the_monster_and_the_tiles() {
		Assert.Equal("Character Model", hero.name);
		Assert.Equal("CharacterScript", hero.transform.parent.name);
		Assert.Equal(manager.characterFolder.transform, hero.transform.parent.parent);
		AssertNear(Vector3.zero, hero.transform.position);
		Assert.Equal("WeaponObject", weapon.model.name);
		Assert.Equal(hero.transform, weapon.model.transform.parent);

		// Circle i is expected at x = 3 - 3i, so Blue at 3, Red at 0 and Yellow at -3, all at y 3
		// and z 1.
		string[] colors = { "Blue", "Red", "Yellow" };
		for (int color = 0; color < 3; color++) {
			GameObject circle = Named(colors[color])[0];
			Assert.Equal(manager.colorFolder.transform, circle.transform.parent);
			AssertNear(new Vector3(3 - 3 * color, 3, 1), circle.transform.position);
		}

		Assert.Equal("Monster1", monster.name);
		Assert.Equal(manager.monsterFolder.transform, monster.transform.parent);
		AssertNear(new Vector3(4, 3, 0), monster.transform.position);
		Assert.Equal(monster.transform, monster.model.transform.parent);

		// 441 tiles are a 21 by 21 grid: its border ring holds 21 * 4 - 4 = 80 walls and its
		// inside 19 * 19 = 361 floors.
		Assert.Equal(441, manager.tiles.length);
		List<GameObject> walls = Named("Tile Wall Model"), floors = Named("Tile Floor Model");
		Assert.Equal(80, walls.Count);
		Assert.Equal(361, floors.Count);
		foreach (GameObject wall in walls) {
			Vector3 position = wall.transform.position;
			Assert.True(position.x == 10 || position.x == -10 || position.y == 10 || position.y == -10);
			Assert.Equal(1, position.z);
			Assert.Equal(manager.tileFolder.transform, wall.transform.parent.parent);
			BoxCollider box = (BoxCollider)wall.GetComponent(typeof(BoxCollider));
			Assert.False(box.isTrigger);
			AssertNear(new Vector3(2, 2, 1), box.size);
		}
		foreach (GameObject floor in floors)
			Assert.True(((BoxCollider)floor.GetComponent(typeof(BoxCollider))).isTrigger && floor.transform.position.z == 1);
		Assert.Equal(manager.tileFolder.transform, Named("Tile441")[0].transform.parent);

		Assert.Equal(manager, camera.Manager);
		Assert.Equal(hero, camera.character);
	}

	[Fact]
	public void Hero_walks_and_turns_while_keys_are_held_and_the_camera_follows() {
		// Hold gives 60 frames with the key down and one more for its release; 2 units in that
		// second is a speed of 2 a second, and the camera sits 3 ahead along the hero's up and 10
		// back in z.
		Hold("w", 1);
		AssertNear(new Vector3(0, 2, 0), hero.transform.position);
		AssertNear(new Vector3(0, 5, -10), camera.transform.position);
		Hold("d", 0.5f);
		Hold("s", 0.5f);
		Hold("a", 0.25f);
		AssertNear(new Vector3(0.5f, 1, 0), hero.transform.position);

		Hold("q", 0.25f);
		// 15 frames at 320/60 degrees each make 80, so the release frame turns nothing.
		Assert.Equal(80, hero.transform.eulerAngles.z, 2);
		Assert.Equal(80, camera.transform.eulerAngles.z, 2);
		Hold("w", 0.5f);
		AssertNear(new Vector3(0.5f, 1, 0) + hero.transform.up, hero.transform.position);
		AssertNear(hero.transform.position + 3 * hero.transform.up + new Vector3(0, 0, -10), camera.transform.position);
		Hold("e", 0.5f);
		// 30 frames the other way take 160 degrees off 80, and -80 reads back as 280.
		Assert.Equal(280, hero.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void Space_rolls_the_hero_ahead_grey_and_fast_for_half_a_second() {
		// A press without a release is enough here: Input.NextFrame swaps the sets each frame, so
		// GetKeyDown is true in the next frame only.
		Host.Press("space");
		Program.Wait(0.25f);
		Assert.True(hero.rolling);
		Assert.Equal(10, hero.speed);
		AssertColor(0.5f, hero.renderer);
		Program.Wait(0.3f);
		Assert.False(hero.rolling);
		AssertColor(1, hero.renderer);
		Assert.Equal(2, hero.speed);
		// 5 units ahead matches half a second at speed 10.
		AssertNear(new Vector3(0, 5, 0), hero.transform.position);
	}

	[Fact]
	public void Space_while_blue_jumps_bright_with_a_trigger_box_for_a_second() {
		Hold("d", 1.5f);
		Hold("w", 1.5f);
		Assert.True(hero.blue);
		Host.Press("space");
		Program.Wait(0.5f);
		Assert.True(hero.jumping);
		Assert.False(hero.rolling);
		AssertColor(2, hero.renderer);
		Assert.True(heroBox.isTrigger);
		Program.Wait(0.55f);
		Assert.False(hero.jumping);
		AssertColor(1, hero.renderer);
		Assert.False(heroBox.isTrigger);
		// 1.5 s east and 1.5 s north put the hero on the Blue circle at (3, 3), where the jump
		// leaves it.
		AssertNear(new Vector3(3, 3, 0), hero.transform.position);
	}

	[Fact]
	public void Entering_a_circle_toggles_its_colour_on_the_hero() {
		string printed = Printed(() => {
			// The hero's box is 10 deep, so its bounds reach the circles at z = 1; OnTriggerEnter
			// is sent only on the first frame of a new overlap, so a teleport and one frame count
			// as an entry.
			Hold("w", 2);
			hero.transform.position = new Vector3(3, 3, 0);
			Program.Wait(1 / 60f);
			hero.transform.position = new Vector3(-3, 3, 0);
			Program.Wait(1 / 60f);
		});
		Assert.Equal("Red: True\nBlue: True\nYellow: True\n", printed);
		Assert.True(hero.red && hero.blue && hero.yellow);
		AssertNear(new Vector3(2, 2, 2), hero.transform.localScale);
		AssertNear(new Vector3(0.5f, 1, 10), heroBox.size);
	}

	[Fact]
	public void Shift_swings_the_weapon_when_yellow_and_tosses_it_otherwise() {
		// With no colour, shift throws the weapon: it leaves the hero, is at (0, 4, 0) after one
		// second, is back on the hero after two, then rests.
		Host.Press("left shift");
		Program.Wait(1);
		Assert.Null(weapon.model.transform.parent);
		AssertNear(new Vector3(0, 4, 0), weapon.model.transform.position);
		Program.Wait(1.05f);
		Assert.Equal(hero.transform, weapon.model.transform.parent);
		AssertNear(Vector3.zero, weapon.model.transform.position);
		Assert.True(weapon.recovering);
		Program.Wait(1.05f);
		Assert.False(weapon.recovering);

		// The Yellow circle is at (-3, 3); from then on shift swings the weapon in place, to 55
		// degrees at 0.3 s and to 305, that is -55, by 1.35 s.
		hero.transform.position = new Vector3(-3, 3, 0);
		Program.Wait(1 / 60f);
		Host.Press("left shift");
		Program.Wait(0.3f);
		Assert.Equal(55, weapon.model.transform.eulerAngles.z, 1);
		AssertNear(new Vector3(-3, 3, 0), weapon.model.transform.position);
		Program.Wait(1.05f);
		Assert.Equal(305, weapon.model.transform.eulerAngles.z, 1);
		Assert.False(weapon.recovering);
	}

	[Fact]
	public void Monster_circles_the_hero_and_flees_hurt_from_the_weapon() {
		Program.Wait(6);
		Assert.InRange(monster.distanceToHero(), 1.9f, 2.1f);
		Vector3 circling = monster.model.transform.position;
		Program.Wait(1);
		Assert.InRange(monster.distanceToHero(), 1.9f, 2.1f);
		Assert.True(Vector3.Magnitude(monster.model.transform.position - circling) > 0.5f);
		monster.model.transform.position = new Vector3(0, 1, 0);
		Program.Wait(1.5f);
		Assert.True(monster.distanceToHero() > 1.2f);

		// The thrown weapon rises from the hero and meets the monster at (0, 1.5); moving the
		// monster far away ends the overlap, so only the hurt timer is left to run.
		monster.model.transform.position = new Vector3(0, 1.5f, 0);
		Host.Press("left shift");
		Program.Wait(0.5f);
		Assert.Equal(2, monster.health);
		Assert.True(monster.hurting);
		AssertColor(2, monster.model.renderer);
		Assert.True(monster.distanceToHero() > 1.9f);
		monster.model.transform.position = new Vector3(-5, -5, 0);
		Program.Wait(0.3f);
		Assert.Equal(2, monster.health);
		Assert.False(monster.hurting);
		AssertColor(1, monster.model.renderer);
	}

	[Fact]
	public void Gems_spin_bob_pulse_and_flash() {
		// Resources.Load gives a texture only where the .png exists under Resources beside the
		// test binaries.
		gemModel[] models = new gemModel[4];
		for (int type = 1; type <= 4; type++) {
			gem gem = (gem)new GameObject().AddComponent("gem");
			gem.init(type);
			models[type - 1] = gem.model;
			Assert.NotNull(gem.model.renderer.material.mainTexture);
		}
		Program.Wait(0.2f);
		// 0.2 s is 12 frames; the expected values match a spin of 360 degrees a second and sine
		// phases of 5, 3 and 8 radians a second: 0.2 * 5 = 1, 0.2 * 3 = 0.6, 0.2 * 8 = 1.6.
		Assert.Equal(72, models[0].transform.eulerAngles.z, 1);
		Assert.Equal(Mathf.Sin(1) * 0.2f, models[1].transform.localPosition.y, 3);
		Assert.Equal(1 + Mathf.Sin(0.6f) * 0.5f, models[2].transform.localScale.x, 3);
		AssertColor(1 + Mathf.Sin(1.6f) * 0.5f, models[3].renderer);
	}

	[Fact]
	public void Stop_movement_clears_the_flags_and_do_movement_moves_the_camera_by_them() {
		foreach (string key in new string[] { "w", "a", "s", "d", "q" })
			Host.Press(key);
		Program.Wait(1 / 60f);
		Assert.True(hero.moveN && hero.moveW && hero.moveS && hero.moveE && hero.rotateR && camera.moveN && camera.rotateR);
		hero.stopMovement();
		Assert.False(hero.moveN || hero.moveW || hero.moveS || hero.moveE || hero.rotateR || hero.rotateL);
		Assert.False(camera.moveN || camera.moveW || camera.moveS || camera.moveE || camera.rotateR || camera.rotateL);

		Vector3 start = camera.transform.position;
		camera.moveE = true;
		// Called outside a frame, Time.deltaTime still holds the last frame's 1/60 s, which the
		// expected step of 2/60 matches.
		camera.doMovement();
		AssertNear(start + camera.transform.right * (2 / 60f), camera.transform.position);
		camera.rotateR = true;
		camera.doMovement();
		Assert.Equal(hero.transform.eulerAngles.z + 320 / 60f, camera.transform.eulerAngles.z, 2);
		start = camera.transform.position;
		camera.rolling = true;
		camera.doMovement();
		AssertNear(start + camera.transform.up * (2 / 60f), camera.transform.position);
	}
}
