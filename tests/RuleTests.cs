/*
 * Checks the edge cases behind the jobs: presses ignored while an action runs, opposite keys held
 * together, and triggers that fire once per entry, not on every frame of an overlap.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : Game {
	[Fact]
	public void Space_while_rolling_or_jumping_is_ignored() {
		Hold("space", 0.25f);
		Host.Press("space");
		// Hold takes 16 frames and this wait 15 more, about 0.52 s: the first roll is over, and
		// ending one roll's length away shows the second press started none.
		Program.Wait(0.25f);
		Assert.False(hero.rolling);
		AssertNear(new Vector3(0, 5, 0), hero.transform.position);
		Host.Release("space");

		hero.transform.position = new Vector3(3, 3, 0);
		Program.Wait(1 / 60f);
		Hold("space", 0.5f);
		Host.Press("space");
		// A second jump from the press 31 frames in would still run at 1.07 s.
		Program.Wait(0.55f);
		Assert.False(hero.jumping);
		Assert.False(heroBox.isTrigger);
	}

	[Fact]
	public void Q_is_ignored_while_E_is_held_and_E_while_Q_is() {
		Host.Press("e");
		Program.Wait(1 / 60f);
		Hold("q", 0.25f);
		Assert.True(hero.rotateL);
		Assert.False(hero.rotateR);
		Host.Release("e");
		Program.Wait(1 / 60f);
		// 17 frames of turning at 320/60 degrees: e's first frame, q's 15 held frames and q's
		// release frame; the same count the other way below brings the hero back upright.
		Assert.Equal(360 - 17 * 320 / 60f, hero.transform.eulerAngles.z, 2);

		Host.Press("q");
		Program.Wait(1 / 60f);
		Hold("e", 0.25f);
		Assert.True(hero.rotateR);
		Assert.False(hero.rotateL);
		Host.Release("q");
		Program.Wait(1 / 60f);
		AssertNear(Vector3.up, hero.transform.up);
	}

	[Fact]
	public void Shift_during_a_swing_or_its_rest_is_ignored() {
		hero.transform.position = new Vector3(-3, 3, 0);
		Program.Wait(1 / 60f);
		Hold("left shift", 0.1f);
		Host.Press("left shift");
		// 18 frames, 0.3 s after the first press, give the 55 degrees of a swing that did not
		// restart.
		Program.Wait(0.18f);
		Assert.Equal(55, weapon.model.transform.eulerAngles.z, 1);
		Host.Release("left shift");
		Program.Wait(0.2f);
		Assert.True(weapon.recovering);
		Host.Press("left shift");
		Program.Wait(1);
		Assert.Equal(305, weapon.model.transform.eulerAngles.z, 1);
		Assert.False(weapon.swinging || weapon.recovering);
	}

	[Fact]
	public void Monster_is_not_hurt_by_the_weapon_at_rest_nor_again_while_hurting() {
		monster.model.transform.position = Vector3.zero;
		Program.Wait(0.1f);
		Assert.Equal(3, monster.health);

		monster.model.transform.position = new Vector3(0, 1.5f, 0);
		Host.Press("left shift");
		Program.Wait(0.2f);
		Assert.Equal(2, monster.health);
		monster.model.transform.position = new Vector3(-5, -5, 0);
		Program.Wait(1 / 60f);
		// A frame away and back makes a fresh entry, so the health staying at 2 rests on the
		// hurting state alone.
		monster.model.transform.position = weapon.model.transform.position;
		Program.Wait(1 / 60f);
		Assert.True(monster.hurting);
		Assert.Equal(2, monster.health);
	}

	[Fact]
	public void A_circle_toggles_once_for_each_entry() {
		string printed = Printed(() => {
			hero.transform.position = new Vector3(0, 3, 0);
			Program.Wait(0.5f);
			hero.transform.position = new Vector3(0, -3, 0);
			Program.Wait(0.1f);
			hero.transform.position = new Vector3(0, 3, 0);
			Program.Wait(0.1f);
		});
		Assert.Equal("Red: True\nRed: False\n", printed);
		AssertNear(new Vector3(1, 1, 1), hero.transform.localScale);
		AssertNear(new Vector3(0.25f, 0.5f, 10), heroBox.size);
	}
}
