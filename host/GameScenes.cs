// GamePlay and TutorialScene, built in code: the heroes, the HUD, the eleven missions and their
// enemies, the street, and the tutorial's steps.
using System.Linq;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// A hero tagged "Player". Its hand and foot each get a BoxCollider and their own sound. The
	/// hand sits 0.3 right, 0.3 ahead and 0.5 up; the foot is at ground level.
	/// </summary>
	static GameObject Hero(string name, bool on)
	{
		var hero = Go(name, on: on, tag: "Player");
		Add<Animator>(hero);
		Add<CapsuleCollider>(hero);
		var body = Add<ThirdPersonController>(hero);
		body.startingHealth = 100f;
		body.currentHealth = 70f;
		Panel("Beam", Go("RayEmitter", hero, y: 0.5f, tag: "RayEmitter"));
		var hand = Go("Hand", hero, 0.3f, 0.5f, 0.3f);
		Add<PunchScript>(hand);
		Add<BoxCollider>(hand);
		Sound(hand, "punch");
		var foot = Go("Foot", hero, 0.3f, 0f, 0.3f);
		Add<kickScript>(foot);
		Add<BoxCollider>(foot);
		Sound(foot, "kick");
		return hero;
	}

	/// <summary>The camera, the controls, the hero's health bar "phealth" and PlayerAnimationHandler.</summary>
	static PlayerAnimationHandler Hud()
	{
		var camera = Go("Camera", y: 3f, z: -6f);
		Add<TPCamera>(camera).useSmooth = true;
		Sound(camera, "cityMusic");
		var controls = Go("MobileControls");
		var health = Go("phealth");
		Add<Image>(health);
		var handler = Add<PlayerHealthHandler>(health);
		handler.FailedPanel = Panel("FailedPanel");
		handler.MobileControls = controls;
		var player = Add<PlayerAnimationHandler>(Go("PlayerAnimationHandler"));
		player.StaminaImage = Add<Image>(Go("Stamina", controls));
		player.myCamera = camera;
		player.otherButtons = Go("OtherButtons", controls);
		player.upButton = Panel("UpButton", controls);
		return player;
	}

	static GameObject Weapon<T>(string name, GameObject enemy) where T : Component, new()
	{
		// The offset is made while the enemy is still unturned. After Enemy turns it 180°, the
		// weapon ends up at x −1.5 relative to the enemy.
		var weapon = Go(name, enemy, x: 1.5f);
		// The collider starts disabled. The clip is named after the weapon in lower case: "Hammer"
		// gives "hammer".
		Add<BoxCollider>(weapon).enabled = false;
		Add<T>(weapon);
		Sound(weapon, name.ToLower());
		return weapon;
	}

	/// <summary>An enemy of the given kind, ten units in front of its mission's hero position, facing it.</summary>
	static GameObject Enemy(int kind, GameObject mission, bool on = true)
	{
		// kind indexes Kinds, so it must be 0 to 3; anything else throws.
		var enemy = Go(Kinds[kind], mission, z: 10f, on: on, tag: "Enemy");
		Add<NavMeshAgent>(enemy).stoppingDistance = 2f;
		Add<Animator>(enemy);
		Add<CapsuleCollider>(enemy);
		Add<Rigidbody>(enemy);
		if (kind == 0) Add<cowBoyHandler>(enemy).hammer = Weapon<CowBoyAttack>("Hammer", enemy);
		if (kind == 1)
		{
			var girl = Add<GirlVillianHandler>(enemy);
			// Each kind-1 enemy makes its own Gola, hit effect and shot effect prefabs, with no
			// parent.
			girl.gola = Engine.Prefab(Go("Gola"));
			Add<golaMovement>(girl.gola).golahitEffect = Engine.Prefab(Go("GolaHitEffect"));
			girl.effect = Engine.Prefab(Go("ShotEffect"));
			girl.golaSpawn = Go("GolaSpawn", enemy, y: 1f, z: 1f).transform;
		}
		if (kind == 2) Add<RobGirlHandler>(enemy).Sword = Weapon<RobGirlAttack>("Sword", enemy);
		if (kind == 3)
		{
			var robo = Add<OneEyeRoboHandler>(enemy);
			robo.gun = Go("Gun", enemy, 1.5f, 1f, on: false);
			Add<particleCollisionScript>(robo.gun).HitEffect = Engine.Prefab(Go("GunHitEffect"));
		}
		// The turn comes after every child is placed, so the children turn with the enemy. The gun
		// at x +1.5 ends at −1.5, and GolaSpawn at z +1 ends at z −1, on the hero's side. Mission
		// n and Position n share x 100n, so an enemy at z 10 faces its hero spot.
		enemy.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		return enemy;
	}

	static GameObject Car(string name, CurvySpline path)
	{
		var car = Go(name, x: -100f);
		var drive = Add<SplineController>(car);
		drive.Speed = 15f;
		drive.Spline = path;
		Add<Rigidbody>(car);
		Add<BoxCollider>(car);
		Add<trafficIntellegence>(car);
		return car;
	}

	static void GamePlay()
	{
		var manager = Add<MainManger>(Go("MainManger"));
		// All four heroes start inactive here, unlike the tutorial's.
		manager.Players = Enumerable.Range(0, 4).Select(h => Hero("Hero" + h, false)).ToArray();
		manager.HeroMissionPanels = new[] { Panel("MissionPanel") };
		manager.LevelCompletedPanel = Panel("LevelCompletedPanel");
		manager.PausePanel = Panel("PausePanel");
		manager.PlayerPositions = Positions();
		// Mission n sits at x 100n, so array index n−1 holds mission n.
		manager.MissionObjects = Enumerable.Range(1, 11).Select(n => Go("Mission" + n, x: 100f * n, on: false)).ToArray();
		// Every mission but 10 gets one enemy of kind (n−1)%4. Missions 1 to 11 give
		// 0,1,2,3,0,1,2,3,0, none, 2.
		for (int n = 1; n <= 11; n++)
			if (n != 10) Enemy((n - 1) % 4, manager.MissionObjects[n - 1]);
		// Mission 10 holds four enemies on the same spot, and only the first, kind 0, starts
		// active.
		manager.level10Enemies = new[] { 0, 1, 3, 2 }.Select((kind, i) => Enemy(kind, manager.MissionObjects[9], i == 0)).ToArray();
		foreach (var enemy in manager.level10Enemies) Add<Level10Health>(enemy);
		// Kill counts are 1 per mission and level10Enemies.Length (4) for mission 10.
		manager.enemiesToKill = Enumerable.Range(1, 11).Select(n => n == 10 ? manager.level10Enemies.Length : 1).ToArray();
		// Paths and street props sit at negative x, apart from the missions at x 100 to 1100.
		manager.paths = new[] { Add<CurvySpline>(Go("Path1", x: -100f)), Add<CurvySpline>(Go("Path2", x: -200f)) };
		manager.gady = new[] { Engine.Prefab(Car("CarA", manager.paths[0])), Engine.Prefab(Car("CarB", manager.paths[1])) };

		var player = Hud();
		player.hitParticles = Engine.Prefab(Go("HitParticles"));
		player.EnemyHealthObject = Go("enemyhealth");
		manager.enemyImage = Add<Image>(player.EnemyHealthObject);
		var enemyBar = Add<EnemyHealthHandler>(player.EnemyHealthObject);
		enemyBar.LevelCompleted = manager.LevelCompletedPanel;
		enemyBar.CongratulationPanel = Panel("CongratulationPanel");

		var powers = Add<PowerUpsHandler>(Go("PowerUpsHandler"));
		powers.first = Panel("FirstPower");
		powers.second = Panel("SecondPower");
		powers.third = Panel("ThirdPower");
		powers.smashingObj = Go("Smashing", x: -100f, on: false);
		Add<smashingScript>(powers.smashingObj);
		Add<BoxCollider>(powers.smashingObj);

		var sensitivity = Add<SensitivityHandler>(Go("SensitivityHandler"));
		sensitivity.SenSlider = Add<Slider>(Go("SenSlider"));
		sensitivity.myCamera = player.myCamera;
		sensitivity.SettingPanel = Panel("SettingPanel");
		var music = Add<SoundController>(Go("SoundController"));
		music.camera = player.myCamera;
		music.enemySound = new AudioClip { name = "enemyMusic" };

		// This car runs in the scene on path 0, besides the two car prefabs.
		Car("Car", manager.paths[0]);
		foreach (var name in new[] { "RunningCowboy", "Civilian" })
		{
			var walker = Go(name, x: -150f);
			Add<Animator>(walker);
			var path = Add<SplineController>(walker);
			path.Speed = 2f;
			path.Spline = manager.paths[1];
		}
		// Find returns the first active object of that name, so these names must stay unique among
		// active objects.
		Add<cowBoyRunningHandler>(GameObject.Find("RunningCowboy"));
		Add<civilaian1>(GameObject.Find("Civilian"));
		Add<DeadManParticleCollision>(Go("DeadManParticles", x: -120f)).deadvillinhitEffect = Engine.Prefab(Go("DeadManHitEffect"));
		var key = Go("Key", x: -130f);
		Add<UnlockKey>(key);
		Add<BoxCollider>(key);
		Go("KeyLocked", key);
		Panel("KeyOpen", key);
		var item = Go("HealthItem", x: -140f);
		Add<vHealthItem>(item).value = 50f;
		Add<BoxCollider>(item);
		Add<WheelRotation>(Go("Wheel", x: -160f));
		Add<rotationScript>(Go("Spinner", x: -170f)).val = 5f;
	}

	static void TutorialScene()
	{
		var tutorialObject = Go("TutorialHandler");
		Sound(tutorialObject, "");
		var tutorial = Add<TutorialHandler>(tutorialObject);
		tutorial.stickObj = Go("Stick");
		Add<RectTransform>(tutorial.stickObj);
		tutorial.ArrowObj = Go("Arrow");
		// arrows has nine entries; statements and clips have ten each.
		tutorial.arrows = Enumerable.Range(0, 9).Select(i => Panel("Arrow" + i)).ToArray();
		tutorial.statements = new[] { "Fly again to land", "Punch", "Kick", "Jump", "Sprint", "Fly",
			"Move the stick to fly around", "Well done", "Hold up to climb", "Fire the beam" };
		tutorial.clips = Enumerable.Range(0, 10).Select(i => new AudioClip { name = "step" + i }).ToArray();
		tutorial.messageText = Add<Text>(Go("Message"));
		tutorial.tutorialCompleted = Panel("TutorialCompleted");
		// The tutorial's hero is active from the start.
		Hero("Hero", true);
		Hud();
	}
}
