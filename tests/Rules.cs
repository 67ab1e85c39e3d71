/*
 * Covers the branches behind the jobs: fuel running out, the HUD speed button, crusher deaths,
 * shot collisions, the health cap, a laser that never switches and cheats without Alt.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class Rules : Play
{
	[Fact]
	public void JetpackCutsOutAtZeroFuelWhileSpaceIsHeld()
	{
		Start("ShadowChaser");
		Global.hasHoverBoost = true;
		Input.Hold(KeyCode.Space);
		Engine.Run(2.5f);
		// The height at 2.5 s is the reference: with Space still held, the player must be lower
		// half a second later, with fuel near zero and the jetpack off.
		float height = Player.transform.position.y;
		Engine.Run(0.5f);
		Abilities abilities = Player.GetComponent<Abilities>();
		Assert.InRange(abilities.hoverBoostFuel, 0, 0.1f);
		Assert.False(abilities.hoverBoostInUse);
		Assert.Equal(1875, Player.GetComponent<Move>().gravity);
		Assert.True(Player.transform.position.y < height);
	}

	[Fact]
	public void HudSpeedButtonStartsTheBoost()
	{
		Start("ShadowChaser");
		Global.hasSpeedBoost = true;
		// The button at (458, 706) has the same effect as E.
		Click(458, 706);
		Assert.Equal(150, Player.GetComponent<Move>().speed);
	}

	[Fact]
	public void CrusherKillsWithItsOwnParticleAndNoLaserSound()
	{
		Start("ShadowChaser");
		string printed = Enter("Crusher");
		Assert.DoesNotContain("LaserDeath", printed);
		Assert.NotNull(Find("CrushSparks(Clone)"));
		Assert.Null(Find("LaserSparks(Clone)"));
		Assert.False(Global.playerMoveAllowed);
		Assert.Equal(1, Get<HUD>("PlayerCamera").deaths);
	}

	[Fact]
	public void ShotLeavesADeadScorpionSparksOnSpidersAndBurstsOnWalls()
	{
		Start("ShadowChaser");
		Enter("EnemySpawn1");
		Click(500, 300);
		GameObject shot = Find("Attack(Clone)");
		Vector3 spider = Find("basicSpider(Clone)").transform.position;
		// One shot touches the scorpion and a spider in one frame: the shot is removed, the
		// scorpion leaves a corpse at (130, 0, 190), one of three spiders goes, and sparks appear
		// where it stood.
		Engine.Collide(shot, Find("ScorpionSpider(Clone)"));
		Engine.Collide(shot, Find("basicSpider(Clone)"));
		Engine.Frame();
		Assert.Null(Find("Attack(Clone)"));
		Assert.Null(Find("ScorpionSpider(Clone)"));
		Assert.Equal(2, Count("basicSpider(Clone)"));
		Near(new Vector3(130, 0, 190), Find("DeadScorpion(Clone)").transform.position);
		Near(spider, Find("HitSparks(Clone)").transform.position);
		// A second later another shot hits the wall and adds a second spark effect.
		Engine.Run(1);
		Click(500, 300);
		shot = Find("Attack(Clone)");
		Engine.Collide(shot, Find("Wall"));
		Engine.Frame();
		Assert.Null(Find("Attack(Clone)"));
		Assert.Equal(2, Count("HitSparks(Clone)"));
	}

	[Fact]
	public void HealthNeverStaysAboveTheMaximum()
	{
		Start("ShadowChaser");
		AttackNStats stats = Player.GetComponent<AttackNStats>();
		Enter("Pickup");
		// Entering at full health must leave health at the maximum after another frame.
		Engine.Frame();
		Assert.Equal(stats.maxHealth, stats.playerHealth);
	}

	[Fact]
	public void ConstantLaserNeverSwitches()
	{
		Start("ShadowChaser");
		OnOffLaser laser = Get<OnOffLaser>("ConstantLaser");
		Assert.DoesNotContain("LaserOn at (0, 55, 300)", Run(15));
		Assert.True(laser.on && laser.laserCollider.active);
	}

	[Fact]
	public void CheatKeysDoNothingWithoutAlt()
	{
		Start("ShadowChaser");
		Engine.Run(4);
		Press(KeyCode.Alpha7);
		Press(KeyCode.H);
		Assert.Equal(0, Global.checkpointNumber);
		Assert.False(Global.hasHoverBoost);
	}
}
