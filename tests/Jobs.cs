/*
 * Checks each numbered job as a scripted play-through. Every test builds a scene with Start, then
 * drives it through Play's helpers by holding keys, clicking, entering triggers and letting time
 * run. Assertions read objects found by name, component and GlobalScript fields, the text of drawn
 * GUI items and console output. Times, positions and counts in them are the game's expected
 * behaviour.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, numbered as there.</summary>
public class Jobs : Play
{
	[Fact]
	public void Job01TitleMenuPlaysMusicShowsCreditsAndLoadsTheLevel()
	{
		// Start returns what building MenuHud and its first frame printed; the two empty strings
		// are drawn items without text.
		Assert.Contains("AudioPlayer plays Track0", Start("MenuHud"));
		Assert.Equal(new[] { "TitleScreen", "", "" }, Drawn);
		Click(512, 499);
		Assert.Contains("Programing", Drawn);
		Engine.Run(5);
		Assert.DoesNotContain(Engine.drawn, d => d.kind == "label");
		// This click loads (GJ)ScrapBot through Engine.sceneBuilder, so it is the only entry in
		// loaded.
		Click(512, 400);
		Assert.True(Get<GJMusic>("AudioPlayer").fadeOutReady);
		Assert.Equal(new[] { "(GJ)ScrapBot" }, loaded);
	}

	[Fact]
	public void Job02SecondMenuButtonLoadsTheLevel()
	{
		Start("MenuGUI");
		Drawn button = Engine.drawn.Single();
		Assert.Equal("Enter the Shadows", button.text);
		Assert.Equal(Color.red, button.color);
		Click(512, 650);
		Assert.Equal(new[] { "ShadowChaser" }, loaded);
	}

	[Fact]
	public void Job03LevelSpawnsThePlayerOnTheStartPoint()
	{
		Start("ShadowChaser");
		// Only a clone of (GJ)Player is in the scene, standing on StartPoint.
		Assert.Null(Find("(GJ)Player"));
		Near(Find("StartPoint").transform.position, Player.transform.position);
	}

	[Fact]
	public void Job04MovementFollowsKeysAndGravity()
	{
		Start("ShadowChaser");
		Hold(KeyCode.W, 1);
		Near(new Vector3(0, 0, 60), Player.transform.position);
		// 0.9 s of D turns the player from +z to +x; then 0.5 s of S moves it 25 back along x, to
		// (-25, 0, 60).
		Hold(KeyCode.D, 0.9f);
		Near(new Vector3(1, 0, 0), Player.transform.forward, 0.01f);
		Hold(KeyCode.S, 0.5f);
		Near(new Vector3(-25, 0, 60), Player.transform.position);
		Player.transform.position = new Vector3(0, 30, 0);
		Engine.Frame();
		Assert.Equal(24, Player.transform.position.y, 3);
	}

	[Fact]
	public void Job05CameraFollowsThePlayerTiltedDown()
	{
		Start("ShadowChaser");
		Hold(KeyCode.W, 1);
		Transform camera = Find("PlayerCamera").transform;
		// The camera sits 15 above and 15 behind the player, and (0, -0.5, 0.866) is a forward
		// tilted 30 degrees down, as sin 30 = 0.5 and cos 30 ≈ 0.866.
		Near(Player.transform.position + new Vector3(0, 15, -15), camera.position);
		Near(new Vector3(0, -0.5f, 0.866f), camera.forward, 0.01f);
	}

	[Fact]
	public void Job06JetpackLiftsBurnsFuelAndRestoresGravity()
	{
		Start("ShadowChaser");
		Global.hasHoverBoost = true;
		Input.Hold(KeyCode.Space);
		Engine.Run(0.5f);
		Abilities abilities = Player.GetComponent<Abilities>();
		Move move = Player.GetComponent<Move>();
		// After half a second of thrust, fuel is 7.5 give or take 0.05 and the bar is 25 shorter
		// than 99.84, compared to one decimal place.
		Assert.InRange(abilities.hoverBoostFuel, 7.45f, 7.55f);
		Assert.True(Player.transform.position.y > 10);
		Assert.Equal(99.84f - 25, Engine.drawn.Single(d => d.text == "FuelBar").rect.height, 1);
		Input.Release(KeyCode.Space);
		Engine.Frame();
		// Once Space is released, gravity is 1875, an eighth of the normal 15000, until it returns
		// within 1.5 s.
		Assert.Equal(1875, move.gravity);
		Engine.Run(1.5f);
		Assert.Equal(15000, move.gravity);
	}

	[Fact]
	public void Job07SpeedBoostLastsThreeSecondsAndDoesNotStack()
	{
		Start("ShadowChaser");
		Global.hasSpeedBoost = true;
		Move move = Player.GetComponent<Move>();
		Press(KeyCode.E);
		Press(KeyCode.E);
		// Two presses must not stack: speed is 150, three times 50, and gravity is 5000, a third
		// of 15000; both return after three seconds.
		Assert.Equal(150, move.speed);
		Assert.Equal(5000, move.gravity);
		Engine.Run(3);
		Assert.Equal(50, move.speed);
		Assert.Equal(15000, move.gravity);
		Global.hasHoverBoost = true;
		Press(KeyCode.E);
		Hold(KeyCode.Space, 0.2f);
		Engine.Run(4);
		Assert.Equal(15000, move.gravity);
	}

	[Fact]
	public void Job08FlashlightButtonSwitchesTheLight()
	{
		Start("ShadowChaser");
		Enter("FlashlightPickup");
		GameObject light = Player.GetComponent<Abilities>().flashlightLight;
		Click(320, 700);
		Assert.False(light.active);
		Click(320, 700);
		Assert.True(light.active);
	}

	[Fact]
	public void Job09PickupsGiveTheirAbilityAndHint()
	{
		Start("ShadowChaser");
		foreach (string pickup in new[] { "FlashlightPickup", "MissilePickup", "SpeedBoostPickup", "HoverBoostPickup" })
		{
			Enter(pickup);
			Assert.Null(Find(pickup));
		}
		Assert.True(Global.hasFlashlight && Global.hasMissileLauncher && Global.hasSpeedBoost && Global.hasHoverBoost);
		Collisions parts = Player.GetComponent<Collisions>();
		Assert.True(parts.flashlightLight.active && parts.flashlight.active && parts.missileLauncher.active && parts.speedBooster.active);
		Assert.NotNull(Find("PickupSparks(Clone)"));
		string[] hints = { "SPACEBAR activates your jetpack!", "Pressing E activates your speedpack!", "You have aquired a handy flashlight!" };
		// Intersect keeps the order of Drawn and drops repeats, so the three hints must be drawn
		// in this order; five seconds later none is drawn.
		Assert.Equal(hints, Drawn.Intersect(hints));
		Engine.Run(5);
		Assert.Empty(Drawn.Intersect(hints));
	}

	[Fact]
	public void Job10LaserDeathRespawnsOnTheCheckpointFacingTheNext()
	{
		Start("ShadowChaser");
		Enter("Checkpoint3");
		Assert.Contains("TempAudio plays LaserDeath", Enter("LaserCollider"));
		Assert.NotNull(Find("LaserSparks(Clone)"));
		Assert.Equal(1, Get<HUD>("PlayerCamera").deaths);
		Vector3 died = Player.transform.position;
		// Movement is locked after the death: 0.5 s of W leaves the player where it died, and 0.5
		// s later it is back at (50, 0, 300).
		Hold(KeyCode.W, 0.5f);
		Near(died, Player.transform.position);
		Engine.Run(0.5f);
		Near(new Vector3(50, 0, 300), Player.transform.position);
		// (-0.447, 0, 0.894) is (-1, 0, 2) over √5; 0.1 s of W moves 5 along it: 50 - 2.24 = 47.76
		// and 300 + 4.47 = 304.47.
		Near(new Vector3(-0.447f, 0, 0.894f), Player.transform.forward, 0.01f);
		Hold(KeyCode.W, 0.1f);
		Near(new Vector3(47.76f, 0, 304.47f), Player.transform.position);
	}

	[Fact]
	public void Job11CheckpointsTenAndElevenAreKept()
	{
		Start("ShadowChaser");
		Enter("Checkpoint7");
		Assert.Equal(7, Global.checkpointNumber);
		Enter("Checkpoint10");
		Assert.Equal(10, Global.checkpointNumber);
		Enter("Checkpoint11");
		Assert.Equal(11, Global.checkpointNumber);
	}

	[Fact]
	public void Job12GravitySlowTogglesOnEachEntry()
	{
		Start("ShadowChaser");
		Move move = Player.GetComponent<Move>();
		Enter("GravitySlow");
		Assert.Equal(3000, move.gravity);
		Enter("GravitySlow");
		Assert.Equal(15000, move.gravity);
		Enter("GravitySlow");
		Global.hasHoverBoost = true;
		Hold(KeyCode.Space, 0.2f);
		Engine.Run(2);
		Assert.Equal(3000, move.gravity);
	}

	[Fact]
	public void Job13HudShowsDeathsAndAnIconForEachAbility()
	{
		Start("ShadowChaser");
		Assert.Equal(new[] { "AbilityBar", "Deaths: 0" }, Drawn);
		Global.hasFlashlight = Global.hasSpeedBoost = Global.hasHoverBoost = Global.hasMissileLauncher = true;
		Enter("Crusher");
		// After one death with all four abilities, the fuel bar is drawn first and one icon per
		// ability follows the death count.
		Assert.Equal(new[] { "FuelBar", "AbilityBar", "Deaths: 1", "FlashlightIcon", "SpeedBoostIcon", "HoverBoostIcon", "MissileLauncherIcon" }, Drawn);
	}

	[Fact]
	public void Job14ClickFiresAShotThatFliesAndDespawns()
	{
		Start("ShadowChaser");
		Click(500, 300);
		Near(new Vector3(0, 2, 15), Find("Attack(Clone)").transform.position);
		// A click straight after the first fires nothing; half a second later the shot is 50
		// further along z, i.e. 100 a second.
		Click(500, 300);
		Assert.Equal(1, Count("Attack(Clone)"));
		Vector3 from = Find("Attack(Clone)").transform.position;
		Engine.Run(0.5f);
		Near(from + new Vector3(0, 0, 50), Find("Attack(Clone)").transform.position, 0.1f);
		Engine.Run(0.5f);
		Click(500, 300);
		Assert.Equal(2, Count("Attack(Clone)"));
		Engine.Run(10.1f);
		Assert.Null(Find("Attack(Clone)"));
	}

	[Fact]
	public void Job15PickupHealsAndUpgradesAndAnEnemyHurts()
	{
		Start("ShadowChaser");
		Enter("EnemySpawn1");
		AttackNStats stats = Player.GetComponent<AttackNStats>();
		Engine.Collide(Player, Find("basicSpider(Clone)"));
		// After a frame, health drops from 5 to 4 and the touched spider is gone, leaving two of
		// three.
		Engine.Frame();
		Assert.Equal(4, stats.playerHealth);
		Assert.Equal(2, Count("basicSpider(Clone)"));
		Assert.NotNull(Find("HitSparks(Clone)"));
		Enter("Pickup");
		Assert.Null(Find("Pickup"));
		Assert.Equal(5, stats.playerHealth);
		Assert.InRange(stats.upgrade, 1, 3);
		// The pickup heals to 5 and applies one upgrade from 1 to 3: speed 52, attack delay 0.8 or
		// maximum health 6; e.g. upgrade 2 picks Attack Speed Upgraded, which is gone after seven
		// seconds.
		Assert.Equal(stats.upgrade == 1 ? 52 : 50, Player.GetComponent<Move>().speed);
		Assert.Equal(stats.upgrade == 2 ? 0.8f : 1, stats.attackDelay, 3);
		Assert.Equal(stats.upgrade == 3 ? 6 : 5, stats.maxHealth);
		string notice = new[] { "Movement Speed Upgraded", "Attack Speed Upgraded", "Maximum Health Upgraded" }[(int)stats.upgrade - 1];
		Assert.Contains(notice, Drawn);
		Engine.Run(7);
		Assert.DoesNotContain(notice, Drawn);
	}

	[Fact]
	public void Job16SpawnZonesSpawnTheirWaveAndTheTransitionLoads()
	{
		Start("ShadowChaser");
		Enter("EnemySpawn1");
		Assert.Null(Find("EnemySpawn1"));
		Assert.Equal(1, Count("ScorpionSpider(Clone)"));
		Assert.Equal(3, Count("basicSpider(Clone)"));
		Vector3 spider = Find("basicSpider(Clone)").transform.position;
		Assert.InRange(spider.x, 54, 127);
		Assert.InRange(spider.z, 105, 169);
		Enter("LEVELTRANSITION");
		Assert.Equal(new[] { "ShadowChaser2" }, loaded);
	}

	[Fact]
	public void Job17MusicComesThroughTheLoadAndPlaysTheTracksInTurn()
	{
		Start("MenuHud");
		GJMusic music = Get<GJMusic>("AudioPlayer");
		Click(512, 400);
		string printed = Run(300);
		Assert.Same(music, Get<GJMusic>("AudioPlayer"));
		// tracks takes the third word of each AudioPlayer plays line, so AudioPlayer plays Track1
		// gives Track1.
		Func<string, string[]> tracks = run => run.Split('\n').Where(l => l.StartsWith("AudioPlayer plays")).Select(l => l.Split(' ')[2]).ToArray();
		Assert.Equal(new[] { "Track1", "Track2", "Track3", "Track0" }, tracks(printed));
		Assert.Same(Player.transform, music.transform.parent);
		Near(Find("PlayerCamera").transform.position, music.transform.position);
		music.dead = true;
		Assert.Equal(new[] { "Track4" }, tracks(Run(50)));
		printed = Run(10);
		Assert.DoesNotContain("Exception", printed);
		// Last fails on an empty list, so Track4 must play again within those ten seconds, with no
		// exception printed.
		Assert.Equal("Track4", tracks(printed).Last());
	}

	[Fact]
	public void Job18SoundEffectsPlayAtTheirPlaces()
	{
		Start("ShadowChaser");
		Vector3 camera = Find("PlayerCamera").transform.position;
		Assert.Contains("TempAudio plays LaserDeath at " + camera, Enter("LaserCollider"));
		Engine.Run(1.5f);
		Assert.Null(Find("TempAudio"));
		AudioEffects effects = Get<AudioEffects>("AudioPlayer");
		string printed = Printed(() =>
		{
			effects.LaserOn(Find("Laser"));
			effects.ActivateShieldBoost();
			effects.ActivateOverdrive();
			effects.LeaveWarp();
		});
		// LaserOn must play at (0, 55, 200); the other three play at the AudioPlayer's own
		// position.
		Assert.Contains("TempAudio plays LaserOn at (0, 55, 200)", printed);
		foreach (string clip in new[] { "ShieldBoost", "Overdrive", "Warp" })
			Assert.Contains("TempAudio plays " + clip + " at " + effects.transform.position, printed);
	}

	[Fact]
	public void Job19LaserSwitchesOffThenOnWithItsSound()
	{
		Start("ShadowChaser");
		OnOffLaser laser = Get<OnOffLaser>("Laser");
		// The start delay is a whole number from 1 to 10 seconds; 0.04 s before it the laser is
		// still on.
		Assert.Contains(laser.startDelay, Enumerable.Range(1, 10).Select(n => (float)n));
		Engine.Run(laser.startDelay - 0.04f);
		Assert.True(laser.on);
		Engine.Run(0.04f);
		Assert.False(laser.on || laser.laserCollider.active);
		Assert.Contains("TempAudio plays LaserOn", Run(laser.betweenDelay));
		Assert.True(laser.on && laser.laserCollider.active);
	}

	[Fact]
	public void Job20LasersTurnBySpeedOfTheirName()
	{
		Start("ShadowChaser");
		Vector3 fast = Find("FastLaser").transform.forward;
		Vector3 other = Find("SpinLaser").transform.forward;
		Engine.Run(1);
		Near(Quaternion.Euler(0, -50, 0) * fast, Find("FastLaser").transform.forward, 0.01f);
		Near(Quaternion.Euler(0, 10, 0) * other, Find("SpinLaser").transform.forward, 0.01f);
	}

	[Fact]
	public void Job21AimedLasersSpanTheirBeam()
	{
		Start("ShadowChaser");
		foreach (string name in new[] { "DirectedLaser", "PillarLaser" })
		{
			LaserDirected laser = Get<LaserDirected>(name);
			Vector3 target = laser.attackPoint.transform.localPosition;
			Assert.Equal(name == "PillarLaser" ? 40 : 30, Math.Abs(name == "PillarLaser" ? target.y : target.x), 3);
			float length = Vector3.Distance(laser.transform.position, laser.attackPoint.transform.position);
			Near((laser.transform.position + laser.attackPoint.transform.position) / 2, laser.laserCollider.transform.position);
			// The collider is stretched in y to the beam's length, a quarter of it for the pillar,
			// and particles live length / 500 seconds, e.g. 0.06 s for a beam 30 long.
			Assert.Equal(name == "PillarLaser" ? length / 4 : length, laser.laserCollider.transform.localScale.y, 3);
			Assert.Equal(length / 500, laser.particleLaunch.particleSystem.startLifetime, 4);
		}
	}

	[Fact]
	public void Job22CrusherAndPlatformMoveThereAndBack()
	{
		Start("ShadowChaser");
		Transform crusher = Find("Crusher").transform;
		Engine.Run(0.98f);
		// With zero decimal places Assert.Equal rounds, so these heights are checked to the
		// nearest whole unit.
		Assert.Equal(50, crusher.position.y, 0);
		Engine.Run(1);
		Assert.InRange(crusher.position.y, 0, 1.5f);
		Engine.Run(23);
		Assert.Equal(25, Find("Platform").transform.position.y, 0);
	}

	[Fact]
	public void Job23CheatsWorkWithAltHeld()
	{
		Start("ShadowChaser");
		Engine.Run(4);
		// LeftAlt is held while Alpha7 sets checkpoint 7 and F, G and H give the flashlight, speed
		// boost and hover boost.
		Input.Hold(KeyCode.LeftAlt);
		Press(KeyCode.Alpha7);
		Press(KeyCode.F);
		Press(KeyCode.G);
		Press(KeyCode.H);
		Assert.Equal(7, Global.checkpointNumber);
		Collisions parts = Player.GetComponent<Collisions>();
		Assert.True(Global.hasFlashlight && parts.flashlight.active && parts.flashlightLight.active);
		Assert.True(Global.hasSpeedBoost && parts.speedBooster.active);
		Assert.True(Global.hasHoverBoost);
	}

	[Fact]
	public void Job24EffectsExpireLightsFlickerAndPickupsTurn()
	{
		Start("ShadowChaser");
		Enter("Crusher");
		Vector3 pickup = Find("FlashlightPickup").transform.forward;
		Engine.Run(1.9f);
		Assert.NotNull(Find("CrushSparks(Clone)"));
		// The pickup turns 50 degrees a second about y; the crush sparks last between 1.9 and 2 s.
		Near(Quaternion.Euler(0, 50 * 1.9f, 0) * pickup, Find("FlashlightPickup").transform.forward, 0.01f);
		Engine.Run(0.1f);
		Assert.Null(Find("CrushSparks(Clone)"));
		Light lamp = Get<Light>("Lamp");
		// Select is lazy, so the 200 frames run only when Count enumerates seen, once; the lamp
		// must be seen both lit and unlit.
		var seen = Enumerable.Range(0, 200).Select(_ => { Engine.Frame(); return lamp.enabled; }).Distinct();
		Assert.Equal(2, seen.Count());
	}

	[Fact]
	public void Job25CrateStaysOnTheMovingBox()
	{
		Start("ShadowChaser");
		Engine.Run(10);
		Transform box = Find("Box").transform;
		Assert.True(box.position.x > -51);
		Near(box.position, Find("Crate").transform.position);
	}

	[Fact]
	public void Job26HealthBarIsLaidOutAfterASecond()
	{
		Start("ShadowChaser");
		healthTest bar = Get<healthTest>("HealthBar");
		Engine.Run(1);
		// One second in, the bar follows the player, is laid out at (341, 0) sized 51 by 38, and
		// HealthFull is not drawn.
		Assert.Same(Player, bar.health);
		Assert.Equal(new Vector2(341, 0), bar.pos);
		Assert.Equal(new Vector2(51, 38), bar.size);
		Assert.DoesNotContain("HealthFull", Drawn);
	}
}
