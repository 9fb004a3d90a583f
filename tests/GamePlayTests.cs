/*
 * Drives the game scene through the shared Session host and checks what the host writes back. Each
 * test reaches play through Play, which resets prefs and statics, picks a hero and a level, and
 * ends the cutscene. Commands such as key, send, frames and move act on the scene. State comes
 * back as text: On, Value and Number read what "show" prints, and other checks search the raw
 * output. Tests must run one at a time, because the host, its writer and the game's statics are
 * shared.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GamePlayTests : Session
{
	/// <summary>
	/// Indexed by level - 1, so levels 1 to 4 face Cowboy, VillainGirl, RobotGirl and Robo in that
	/// order.
	/// </summary>
	static readonly string[] Kinds = { "Cowboy", "VillainGirl", "RobotGirl", "Robo" };

	[Fact]
	public void G4_PunchAndKickHitOnceWithinTheirTime()
	{
		Play(1);
		float health = 1f;
		// move[0] gives the key letter, so Punch is bound to "key P" and Kick to "key K".
		foreach (var (move, limb) in new[] { ("Punch", "Hand"), ("Kick", "Foot") })
		{
			Do("key " + move[0]);
			Assert.Equal(move, Value("Hero0", "state"));
			// The limb's trigger only counts as a hit while its move is running; the "plays" text
			// is the hit sound.
			Assert.Contains(limb + " plays", Do("send " + limb + " OnTriggerEnter Cowboy"));
			Assert.Equal("hit", Value("Cowboy", "state"));
			// The compound assignment builds the expected bar value after each hit: about 0.917
			// after the punch and 0.833 after the kick, compared to 2 decimals.
			Assert.Equal(health -= 5f / 60f, Number("enemyhealth", "fillAmount"), 2);
			// A second contact within the same move must not hit again.
			Assert.DoesNotContain("plays", Do("send " + limb + " OnTriggerEnter Cowboy"));
			// Pressing again and waiting 75 frames lets the move's time run out, so a later
			// contact must not hit.
			Do("key " + move[0], "frames 75");
			Assert.DoesNotContain("plays", Do("send " + limb + " OnTriggerEnter Cowboy"));
		}
	}

	[Fact]
	public void G5_FlightClimbsAndFalls()
	{
		Play(1);
		// The first FlyFunction turns flight on: gravity is lowered to -2 and only the Up button
		// stays visible.
		Do("send PlayerAnimationHandler FlyFunction");
		Assert.Equal(-2f, Physics.gravity.y);
		Assert.True(!On("OtherButtons") && On("UpButton"));
		Assert.Equal("False", Value("Camera", "useSmooth"));
		// Holding Up for 200 frames raises the hero to y 402, and the camera sits 3 units higher.
		Do("send PlayerAnimationHandler Up", "frames 200", "send PlayerAnimationHandler NoUp");
		Assert.Contains("at (100.00, 402.00", Do("show Hero0"));
		Assert.Contains("at (0.00, 405.00", Do("show Camera"));
		// The second FlyFunction ends flight. The camera has not moved yet, because no frame runs
		// after the hero is moved.
		Do("send PlayerAnimationHandler FlyFunction", "move Hero0 100 0 0");
		Assert.Contains("at (0.00, 405.00", Do("show Camera"));
		Assert.Equal(-200f, Physics.gravity.y);
		Assert.Equal("Falling", Value("Hero0", "state"));
		Assert.True(On("OtherButtons") && !On("UpButton"));
	}

	[Fact]
	public void G6_LevelWonOnceAndProgressNeverFalls()
	{
		// Each tuple is (level, levels completed before, prefs value after). Winning level 2 from
		// 1 completed raises progress to 2, while winning level 1 from 5 leaves it at 5.
		foreach (var (level, completed, after) in new[] { (2, 1, 2), (1, 5, 5) })
		{
			Play(level, levelsCompleted: completed);
			// One F press, then a 60-point health cut kills the enemy. The marker line must be
			// printed exactly once, so the win is handled only once.
			var won = Do("key F 1", "send enemyhealth ReduceHealth 60", "frames 150");
			Assert.Equal(1, Count(won, "adfadfda"));
			Assert.Equal("Death", Value(Kinds[level - 1], "state"));
			// After the 150 frames the panel is still hidden. It appears within the next 40
			// frames.
			Assert.False(On("LevelCompletedPanel"));
			won = Do("frames 40");
			Assert.True(On("LevelCompletedPanel"));
			Assert.Contains("Ads: OnLevelCompleted", won);
			Assert.Contains("Analytics: LevelComplete " + level, won);
			Assert.Equal(after, PlayerPrefs.GetInt("LevelsCompleted"));
		}
	}

	[Fact]
	public void G7_Level10EnemiesComeOneByOne()
	{
		Play(10);
		// At level 10 the Cowboy's own health drops, while the enemyhealth bar stays full.
		Do("key F 20");
		Assert.True(Number("Cowboy", "health") < 100f);
		Assert.Equal(1f, Number("enemyhealth", "fillAmount"));
		// Each kill must reveal the next enemy, which stays hidden until then: Cowboy,
		// VillainGirl, Robo, then RobotGirl.
		foreach (var (enemy, next) in new[] { ("Cowboy", "VillainGirl"), ("VillainGirl", "Robo"), ("Robo", "RobotGirl") })
		{
			Assert.False(On(next));
			Do("send " + enemy + " ReduceHealth 100");
			Assert.True(On(next));
		}
		Do("send RobotGirl ReduceHealth 100", "frames 190");
		Assert.True(On("LevelCompletedPanel"));
	}

	[Fact]
	public void G8_LevelLost()
	{
		Play(1);
		// The hero dies at once. Controls and the failed panel stay hidden for the first 250
		// frames, and the panel shows within 60 more.
		Do("send phealth ReducePlayerHealth 60", "frames 250");
		Assert.Equal("Dead", Value("Hero0", "state"));
		Assert.False(On("MobileControls") || On("FailedPanel"));
		var failed = Do("frames 60");
		Assert.True(On("FailedPanel"));
		Assert.Contains("Ads: OnLevelFailed", failed);
		Assert.Contains("Analytics: LevelFail 1", failed);
	}

	[Fact]
	public void G9_EnemyAttacksHurtOnlyTheLivingHero()
	{
		// Each tuple is (level, start message, stop message, weapon object, hit message). Melee
		// weapons hit through triggers; the fire attacks hit through particle collisions.
		foreach (var (level, on, off, weapon, message) in new[] { (1, "HammerEnabled", "HammerDisabled", "Hammer", "OnTriggerEnter"),
			(3, "SwordEnabled", "SwordDisabled", "Sword", "OnTriggerEnter"), (4, "RoboFireStart", "RoboFireStop", "Gun", "OnParticleCollision"),
			(2, "GirlFireStart", "GirlFireStop", "Gola(Clone)", "OnParticleCollision") })
		{
			Play(level);
			Do("send " + Kinds[level - 1] + " " + on);
			Assert.True(On(weapon) && Value(weapon, "enabled") == "True");
			Do("send " + weapon + " " + message + " Hero0");
			Assert.True(Number("phealth", "fillAmount") < 1f);
			Do("send " + Kinds[level - 1] + " " + off);
			Assert.False(On(weapon) && Value(weapon, "enabled") == "True");
			// Only the melee weapons are checked against a dead hero.
			if (message == "OnParticleCollision") continue;
			// After the hero is killed and one frame has run, a further weapon hit must print no
			// "Player Hitted".
			Do("send phealth ReducePlayerHealth 60", "frames 1");
			Assert.DoesNotContain("Player Hitted", Do("send " + weapon + " " + message + " Hero0"));
		}
		// The loop's last pass was level 2, so its fire hit has left a hit effect clone behind.
		Assert.True(On("GolaHitEffect(Clone)"));
		Do("send VillainGirl GirlFireStart", "frames 3");
		Assert.Contains("at (200.00, 1.00, -1.00)", Do("show Gola(Clone)"));
		// Within 60 frames the projectile clone must no longer be shown as active.
		Assert.DoesNotContain("Gola(Clone) active", Do("frames 60", "show Gola(Clone)"));
		// Any particle collision with DeadManParticles must spawn a hit effect, and that effect is
		// no longer active 60 frames later.
		Do("send DeadManParticles OnParticleCollision Hero0");
		Assert.True(On("DeadManHitEffect(Clone)"));
		Assert.False(Do("frames 60", "show DeadManHitEffect(Clone)").Contains("active"));
	}

	[Fact]
	public void G10_EnemiesChaseAttackDieAndIdle()
	{
		for (int level = 1; level <= 4; level++)
		{
			Play(level);
			var enemy = Kinds[level - 1];
			Do("key F 1");
			// After one F press, the enemies of levels 1 and 3 walk toward the hero, while those
			// of levels 2 and 4 are already in hit.
			Assert.Equal(level % 2 == 1 ? "Walk" : "hit", Value(enemy, "state"));
			// The expected x is built from text: level 3 gives "300.00". Each enemy ends up at
			// level × 100, z 2, facing 180 degrees.
			Assert.Contains("at (" + level + "00.00, 0.00, 2.00) rotation (0.00, 180.00", Do("frames 150", "show " + enemy));
			// Three state samples, 40 frames apart, are joined with the output between them. This
			// catches an attack state that is shown at any of those points.
			var states = string.Concat(Value(enemy, "state"), Do("frames 40"), Value(enemy, "state"), Do("frames 40"), Value(enemy, "state"));
			// Only RobotGirl, at level 3, uses the Fire2 attack.
			Assert.Equal(level == 3, states.Contains("Fire2"));
			Assert.Contains("Fire", states);
			// A dead enemy has its collider disabled and its Rigidbody removed.
			var dead = Do("send enemyhealth ReduceHealth 60", "show " + enemy);
			Assert.Contains("CapsuleCollider enabled=False", dead);
			Assert.DoesNotContain("Rigidbody", dead);
			Assert.Contains("state=Death", dead);
			// Once the hero dies, the enemy must report idle.
			Do("send phealth ReducePlayerHealth 60");
			Assert.Equal("idle", Value(enemy, "state"));
		}
	}

	[Fact]
	public void G12_HealthItemHealsAndIsGone()
	{
		Play(1);
		// A 30-point cut followed by the pickup must leave the bar at 0.75, and the item object is
		// destroyed.
		Do("send phealth ReducePlayerHealth 30", "send HealthItem OnTriggerEnter Hero0");
		Assert.Equal("100", Value("Hero0", "currentHealth"));
		Assert.Equal(0.75f, Number("phealth", "fillAmount"), 2);
		Assert.Contains("error: no object HealthItem", Do("show HealthItem"));
	}

	[Fact]
	public void G13_SensitivitySavedAsWholeNumber()
	{
		Play(1);
		// The sensitivity slider starts at 3.
		Assert.Equal("3", Value("SenSlider", "value"));
		Do("slide SenSlider 5.7");
		Assert.Equal("5.7", Value("Camera", "xMouseSensitivity"));
		Assert.Equal("5.7", Value("Camera", "yMouseSensitivity"));
		Do("send SensitivityHandler SettingButton");
		Assert.True(On("SettingPanel"));
		// Restarting reloads the value the close button saved. That value is stored as a whole
		// number, so 5.7 comes back as 5, not 6.
		Do("send SensitivityHandler SettingClose", "send MainManger Restart", "frames 1");
		Assert.False(On("SettingPanel"));
		Assert.Equal("5", Value("SenSlider", "value"));
	}

	[Fact]
	public void G14_EnemyMusicOnceEngaged()
	{
		Play(1);
		Assert.Equal("cityMusic", Value("Camera", "clip"));
		// Two F presses 30 frames apart must switch the music only once.
		Assert.Equal(1, Count(Do("key F 1", "frames 30", "key F 1"), "Camera plays enemyMusic"));
		Assert.Equal("enemyMusic", Value("Camera", "clip"));
	}

	[Fact]
	public void G16_KeyUnlocks()
	{
		Play(1);
		Do("send Key OnTriggerEnter Hero0");
		Assert.True(On("KeyOpen") && !On("KeyLocked"));
	}

	[Fact]
	public void G17_Spinning()
	{
		Play(1);
		// Four frames turn the wheel 48 degrees about x and the spinner 35 degrees about y.
		Do("frames 4");
		Assert.Contains("rotation (48.00, 0.00, 0.00)", Do("show Wheel"));
		Assert.Contains("rotation (0.00, 35.00, 0.00)", Do("show Spinner"));
	}

	[Fact]
	public void G1_LevelSetupMovesTheChosenHero()
	{
		// Level 3 with hero 1: only hero 1 is placed, at x = level × 100, and only level 3's
		// mission shows.
		Play(3, 1);
		Assert.True(On("MissionPanel") && On("Mission3") && !On("Mission1") && !On("Hero0"));
		Assert.Contains("Hero1 active at (300.00, 0.00, 0.00)", Do("show Hero1"));
		Do("send MainManger Okay");
		Assert.False(On("MissionPanel"));
	}

	[Fact]
	public void G2_PauseResumeRestartHomeLeaveNoSceneFrozen()
	{
		Start();
		// This goes through the menu and the briefing rather than Play, so the OK button is what
		// loads GamePlay.
		Do("send MainMenuHandler LeagueMode 1", "frames 200", "click OkButton");
		Assert.Contains("Ads: OnGamePaused", Do("send MainManger Pause"));
		Assert.True(On("PausePanel") && Time.timeScale == 0f);
		Do("send MainManger Resume");
		Assert.True(!On("PausePanel") && Time.timeScale == 1f);
		Do("send MainManger Pause");
		// Restart and Home are both sent while paused. Each must reset timeScale to 1, so the next
		// scene does not start frozen.
		Assert.Contains("Loaded scene GamePlay", Do("send MainManger Restart"));
		Assert.Equal(1f, Time.timeScale);
		Do("send MainManger Pause");
		var home = Do("send MainManger Home");
		Assert.Contains("Ads: OnMainMenu", home);
		Assert.Contains("Loaded scene MAINMENU", home);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void G3_BeamNeedsStaminaAndALivingHero()
	{
		Play(1);
		// Fire must hit the enemy, set the static activation flag, show the beam and spawn hit
		// particles.
		Assert.Contains("Enemy is hitting", Do("send PlayerAnimationHandler Fire"));
		Assert.True(ActivationScript.isActivated && On("Beam") && On("HitParticles(Clone)"));
		Assert.Equal("hit", Value("Cowboy", "state"));
		Assert.True(Number("enemyhealth", "fillAmount") < 1f && Number("Stamina", "fillAmount") < 1f);
		// The beam stays up for more than 50 frames after release and is gone by 65.
		Do("send PlayerAnimationHandler NoFire", "frames 50");
		Assert.True(On("Beam"));
		Do("frames 15");
		Assert.False(On("Beam"));
		var stamina = Number("Stamina", "fillAmount");
		Assert.True(Number("Stamina", "fillAmount") > stamina);
		// Thirty F presses must use up stamina.
		Do("key F 30");
		Assert.True(Number("Stamina", "fillAmount") < stamina);
		// Firing for 620 frames drains stamina to zero. With no stamina, F presses no longer hit
		// the enemy.
		Do("send PlayerAnimationHandler Fire", "frames 620");
		Assert.Equal(0f, Number("Stamina", "fillAmount"));
		Assert.DoesNotContain("Enemy is hitting", Do("key F 5"));
		// After 120 frames of recovery the hero is killed, and a dead hero must not hit either.
		Do("send PlayerAnimationHandler NoFire", "frames 120", "send phealth ReducePlayerHealth 60", "frames 1");
		Assert.DoesNotContain("Enemy is hitting", Do("key F 5"));
	}

	[Fact]
	public void G11_PowerUpsFollowHeroAndLevel()
	{
		// The flag string lists FirstPower, SecondPower, ThirdPower and Smashing. For example,
		// hero 2 on level 1 gives "1101": Smashing without ThirdPower. Level 11 turns on all four
		// for hero 0.
		foreach (var (level, hero, on) in new[] { (1, 0, "1000"), (1, 1, "1100"), (1, 2, "1101"), (1, 3, "1111"), (11, 0, "1111") })
		{
			Play(level, hero);
			Assert.Equal(on, string.Concat(new[] { "FirstPower", "SecondPower", "ThirdPower", "Smashing" }.Select(p => On(p) ? "1" : "0")));
		}
	}

	[Fact]
	public void G15_Traffic()
	{
		Play(1, 2);
		// A hero inside the car's trigger stops it, and leaving the trigger restores speed 15.
		Do("send Car OnTriggerEnter Hero2");
		Assert.Equal("0", Value("Car", "Speed"));
		Do("send Car OnTriggerExit Hero2");
		Assert.Equal("15", Value("Car", "Speed"));
		// A Smashing hit takes the car off its spline and throws it with a large x velocity.
		Do("send Smashing OnTriggerEnter Car");
		Assert.Contains("SplineController Speed=0 Spline=Path1 enabled=False\n  Rigidbody velocity=(1500.00", Do("show Car"));
		// No clones exist at 570 frames. Within the next 30 frames a CarA or CarB clone spawns on
		// Path1 or Path2.
		Assert.DoesNotContain("(Clone)", Do("frames 570", "objects"));
		var spawned = Regex.Match(Do("frames 30", "objects"), @"Car[AB]\(Clone\)").Value;
		Assert.Matches("^Path[12]$", Value(spawned, "Spline"));
		// At its path end the running cowboy goes idle and its spline controller is disabled.
		Do("send RunningCowboy CowBoyPathEndReached");
		var runner = Do("show RunningCowboy");
		Assert.Contains("state=idle", runner);
		Assert.Contains("Spline=Path2 enabled=False", runner);
		// At its path end the civilian walks on at speed 3.
		Do("send Civilian OnEndReachedFunction");
		Assert.Contains("Animator state=Walk", Do("show Civilian"));
		Assert.Equal("3", Value("Civilian", "Speed"));
	}
}
