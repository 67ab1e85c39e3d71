/*
 * Builds one of three scenes by name, the level for any name but the two menus, from helpers
 * layered on each other. Make creates a tagged object at a local position under an optional
 * parent, Solid adds a Collider, Part sets whether a child starts active, and Asset pulls a built
 * object out of the running scene through Engine.Prefab. Level sets the scripts' fields to the
 * objects it builds, makes the player as a prefab, and adds the audio object, which each scene
 * builds only if none is found.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the part of Unity's scene files: builds, in code, the objects that the scripts look up by
/// name and sets their inspector fields. Art is blank placeholders: textures and clips with a name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Called once at start-up, and again by Engine at the end of a frame with a pending level
	/// load, after the old root objects have been removed.
	/// </summary>
	public static void Build(string name)
	{
		// Names are compared exactly; "MenuGUI" builds the second menu, and any other name, a
		// misspelt menu name included, builds the level.
		if (name == "MenuHud")
		{
			// The camera object carries the menu script; its textures are name-only placeholders,
			// which the GUI records by name when drawn.
			MenuHud menu = Make("MainCamera").AddComponent<MenuHud>();
			menu.gameObject.AddComponent<Camera>();
			menu.titleScreen = Art("TitleScreen");
			menu.playButton = Art("PlayButton");
			menu.playButtonGlow = Art("PlayButtonGlow");
			menu.menuSkin = new GUISkin();
			menu.menuSkin2 = new GUISkin();
			AudioPlayer();
		}
		else if (name == "MenuGUI")
		{
			Make("Menu").AddComponent<MenuGUI>().menuSkin = new GUISkin();
		}
		else
		{
			Level();
		}
	}

	/// <summary>
	/// The parent is set before the local position, so x, y and z are measured from the parent;
	/// with no parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
	{
		var made = new GameObject(name) { tag = tag };
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	// An object that the player can enter or hit.
	static GameObject Solid(string name, float x, float z, string tag = "Untagged", GameObject parent = null)
	{
		GameObject made = Make(name, x, 0, z, tag, parent);
		made.AddComponent<Collider>();
		return made;
	}

	static GameObject Part(string name, GameObject parent, bool on = true)
	{
		GameObject made = Make(name, 0, 0, 0, "Untagged", parent);
		// A part that starts off is skipped by the frame loop, and so are its children, since
		// Engine goes by activeInHierarchy.
		made.active = on;
		return made;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}

	static AudioClip Sound(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	// An object taken out of the scene for Instantiate to clone.
	static GameObject Asset(string name, string tag = "Untagged")
	{
		// Built at the origin and then taken out of the scene with its children, so its scripts
		// never start and it serves only as a template for Instantiate.
		return Engine.Prefab(Solid(name, 0, 0, tag));
	}

	// The music and sound effects, unless an AudioPlayer came over from the menu.
	static void AudioPlayer()
	{
		// When an AudioPlayer is already found, nothing is added, so a second one is not built.
		if (GameObject.Find("AudioPlayer") != null)
			return;
		GameObject player = Make("AudioPlayer");
		player.AddComponent<AudioSource>();
		// Five tracks, with lengths in seconds of 60, 65, 158, 65 and 30.
		player.AddComponent<GJMusic>().track = new[] { Sound("Track0", 60), Sound("Track1", 65), Sound("Track2", 158), Sound("Track3", 65), Sound("Track4", 30) };
		AudioEffects effects = player.AddComponent<AudioEffects>();
		effects.laserLaunch = Sound("LaserOn", 1);
		effects.laserDeath = Sound("LaserDeath", 1.5f);
		effects.activateShieldBoostAudio = Sound("ShieldBoost", 1);
		effects.activateOverdriveAudio = Sound("Overdrive", 1);
		effects.leaveWarpAudio = Sound("Warp", 1);
	}

	static void Level()
	{
		GameStart start = Make("GameStart").AddComponent<GameStart>();
		// The spawn point is 50 units behind the origin; the player given here is the prefab, not
		// a live object.
		start.spawnPoint = Make("SpawnPoint", 0, 0, -50);
		start.player = Player();
		Make("LevelStart").AddComponent<StartNewLevel>().startPoint = Make("StartPoint", 0, 0, 10);

		GlobalScript global = Make("GlobalObject").AddComponent<GlobalScript>();
		// Checkpoint i goes to list index i and zig-zags in x: i % 2 * 50 gives 0 for even and 50
		// for odd i, so Checkpoint3 is at (50, 0, 300) and Checkpoint11 at (50, 0, 1100).
		for (int i = 0; i < 12; i++)
			global.checkpoints.Add(Solid("Checkpoint" + i, i % 2 * 50, 100 * i, "Checkpoint"));
		Cheats cheats = global.gameObject.AddComponent<Cheats>();
		cheats.alt = KeyCode.LeftAlt;
		cheats.checkpoint2 = KeyCode.Alpha2;
		cheats.checkpoint5 = KeyCode.Alpha5;
		cheats.checkpoint7 = KeyCode.Alpha7;
		cheats.unlockHover = KeyCode.H;
		cheats.unlockFlashlight = KeyCode.F;
		cheats.unlockSpeed = KeyCode.G;
		AudioPlayer();

		// Each pickup is tagged with its own name and placed at (20, 0, 20); the plain Pickup at
		// (-20, 0, 20) has the lowercase tag "pickup".
		foreach (string pickup in new[] { "FlashlightPickup", "MissilePickup", "SpeedBoostPickup", "HoverBoostPickup" })
			Solid(pickup, 20, 20, pickup).AddComponent<RotatePickup>();
		Solid("Pickup", -20, 20, "pickup");
		Solid("Crusher", 30, 100, "Crush").AddComponent<MoveCrusher>();
		Make("Platform", -30, 0, 100).AddComponent<MovePlatform>();
		// On-off lasers stand at z 200 and 300; the rotating lasers share those z values at x 60.
		OnOffLaser("Laser", 200);
		OnOffLaser("ConstantLaser", 300);
		Make("FastLaser", 60, 0, 200).AddComponent<RotateLaser>();
		Make("SpinLaser", 60, 0, 300).AddComponent<RotateLaser>();
		// Directed lasers stand at x -100 and z = 100 * direction, so direction 2 gives z 200 and
		// direction 1 gives z 100.
		LaserDirected("PillarLaser", 2, 40, "PillarLaser");
		LaserDirected("DirectedLaser", 1, 30, "Untagged");
		Solid("GravitySlow", -20, 50, "GravitySlow");
		// Seven spawns, EnemySpawn1 to EnemySpawn7, at x 100 and z 100 to 700.
		for (int i = 1; i <= 7; i++)
			Solid("EnemySpawn" + i, 100, 100 * i);
		// The level transition is at z 1200, past the last checkpoint at 1100.
		Solid("LEVELTRANSITION", 0, 1200);
		Solid("Wall", -60, 0, "Environment");
		Make("Lamp", 10, 10, 10).AddComponent<Light>().gameObject.AddComponent<Flicker>();
		// The crate sits 2 above the box and is handed the box, which moves along x.
		GameObject box = Make("Box", -60, 0, 50);
		box.AddComponent<MovePlatform>().moveDirection = "x";
		Make("Crate", -60, 2, 50).AddComponent<KeepPlayerTogether>().box = box;
		healthTest health = Make("HealthBar").AddComponent<healthTest>();
		health.HealthEmpty = Art("HealthEmpty");
		health.HealthFull = Art("HealthFull");
		// No length given: the bar keeps the width that Start lays out.
		health.healthBarLength = -1;
	}

	static void OnOffLaser(string name, float z)
	{
		OnOffLaser laser = Make(name, 0, 5, z).AddComponent<OnOffLaser>();
		laser.laserParticle = Part("LaserParticle", laser.gameObject).transform;
		// The collider child carries the Laser tag and a Collider; the particle child has neither.
		laser.laserCollider = Solid("LaserCollider", 0, 0, "Laser", laser.gameObject).transform;
	}

	static void LaserDirected(string name, int direction, float distance, string tag)
	{
		LaserDirected laser = Make(name, -100, 0, 100 * direction, tag).AddComponent<LaserDirected>();
		laser.direction = direction;
		laser.targetDistance = distance;
		// The launcher sits 2 above and the attack point 60 ahead in the laser's local z; the beam
		// is a Laser-tagged solid at the laser's origin.
		laser.launcher = Make("Launcher", 0, 2, 0, "Untagged", laser.gameObject);
		laser.attackPoint = Make("AttackPoint", 0, 0, 60, "Untagged", laser.gameObject);
		laser.laserCollider = Solid("Beam", 0, 0, "Laser", laser.gameObject);
		laser.particleLaunch = Make("LaunchParticle", 0, 0, 0, "Untagged", laser.gameObject);
		laser.particleLaunch.AddComponent<ParticleSystem>();
	}

	// The "(GJ)Player" prefab, with every part its scripts use; what an ability switches on starts off.
	static GameObject Player()
	{
		GameObject player = Solid("(GJ)Player", 0, 0, "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Move>().gravity = 15000;

		// The camera rides as a child 15 up and 15 behind the player, so it belongs to the prefab.
		GameObject camera = Make("PlayerCamera", 0, 15, -15, "Untagged", player);
		camera.AddComponent<Camera>();
		HUD hud = camera.AddComponent<HUD>();
		hud.abilityBar = Art("AbilityBar");
		hud.fuelBar = Art("FuelBar");
		hud.flashlightTex = Art("FlashlightIcon");
		hud.speedBoostTex = Art("SpeedBoostIcon");
		hud.hoverBoostTex = Art("HoverBoostIcon");
		hud.missileLauncherTex = Art("MissileLauncherIcon");
		hud.abilitySkin = new GUISkin();

		Abilities abilities = player.AddComponent<Abilities>();
		abilities.hover1 = Part("hover1", player);
		abilities.hover2 = Part("hover2", player);
		abilities.hover3 = Part("hover3", player);
		abilities.hover4 = Part("hover4", player);
		abilities.hoverBoost1 = Part("hoverBoost1", player, false);
		abilities.hoverBoost2 = Part("hoverBoost2", player, false);
		abilities.hoverBoost3 = Part("hoverBoost3", player, false);
		abilities.hoverBoost4 = Part("hoverBoost4", player, false);
		abilities.hoverBoostLight = Part("hoverBoostLight", player, false);
		abilities.hoverBoostReturnLight = Part("hoverBoostReturnLight", player, false);
		abilities.flashlight = Part("flashlight", player, false);
		// flashlightLight hangs under flashlight, and both speed boost parts hang under
		// speedBooster, so switching the parent off hides them too.
		abilities.flashlightLight = Part("flashlightLight", abilities.flashlight, false);
		abilities.flashlightLight.AddComponent<Light>();
		abilities.speedBooster = Part("speedBooster", player, false);
		abilities.speedBoostPassive = Part("speedBoostPassive", abilities.speedBooster, false);
		abilities.speedBoostActive = Part("speedBoostActive", abilities.speedBooster, false);
		abilities.missileLauncher = Part("missileLauncher", player, false);

		// One HitSparks and one PickupSparks asset are shared: the four pickup particle fields all
		// get the same one, and hit goes to both AttackNStats and AttackTravel.
		Transform hit = Asset("HitSparks").AddComponent<DestroyCollisionParticle>().transform;
		Transform pickupSparks = Asset("PickupSparks").AddComponent<Suicide>().transform;
		Collisions collisions = player.AddComponent<Collisions>();
		collisions.particleCrush = Asset("CrushSparks").AddComponent<Suicide>().transform;
		collisions.particleLaser = Asset("LaserSparks").AddComponent<Suicide>().transform;
		collisions.FlashlightPickupParticle = pickupSparks;
		collisions.MissilePickupParticle = pickupSparks;
		collisions.SpeedPickupParticle = pickupSparks;
		collisions.HoverPickupParticle = pickupSparks;
		// Collisions gets the same objects as Abilities, so both scripts act on the same parts.
		collisions.flashlight = abilities.flashlight;
		collisions.flashlightLight = abilities.flashlightLight;
		collisions.speedBooster = abilities.speedBooster;
		collisions.missileLauncher = abilities.missileLauncher;

		AttackNStats attack = player.AddComponent<AttackNStats>();
		attack.attackSpawn = Make("attackSpawn", 0, 2, 5, "Untagged", player);
		attack.attack = Asset("Attack");
		// Engine.Frame moves this Rigidbody by its velocity each frame, but only while the object
		// is in the scene and active.
		attack.attack.AddComponent<Rigidbody>();
		AttackTravel travel = attack.attack.AddComponent<AttackTravel>();
		travel.collisionParticle = hit;
		travel.deadScorpion = Asset("DeadScorpion");
		attack.collisionParticle = hit;
		attack.UpgradeNotification = new GUISkin();

		EnemySpawns spawns = player.AddComponent<EnemySpawns>();
		// The three enemy assets are tagged Enemy.
		spawns.enemy1 = Asset("basicSpider", "Enemy");
		spawns.scorpionSpider = Asset("ScorpionSpider", "Enemy");
		spawns.fastSpider = Asset("FastSpider", "Enemy");
		player.AddComponent<CameraFollow>();
		// The player and all its children leave the running scene here, so none of its scripts,
		// the camera's HUD included, run until it is cloned.
		return Engine.Prefab(player);
	}
}
