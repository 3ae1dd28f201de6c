/*
 * Checks the chase level's scripts by building the scene with ChaseLevel.Build, or a few bare
 * objects after Engine.Clear, and stepping the stub Engine in frames of 1/32 s. The tests assert
 * on the static flags of Controller, Timer and Player and on objects found by name. xUnit makes a
 * new instance per test, so the constructor rebuilds car level 1 before each one. Level resets the
 * statics that Build leaves alone, and tests that need another car call it again.
 */
using UnityEngine;
using Xunit;

// The engine's scene and the game's flags are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts run as the chase level's scene joins them, in frames of 1/32 s.
/// </summary>
public class ChaseTests
{
	public ChaseTests()
	{
		Level(1);
	}

	/// <summary>
	/// Build sets the mode, lanes and car but not the drive flags, tilt, score or multiplier; those
	/// are static and would otherwise carry over from the test before.
	/// </summary>
	static void Level(int car)
	{
		ChaseLevel.Build(car);
		Player.accelerating = false;
		Player.braking = false;
		Input.acceleration = new Vector3(0, 0, 0);
		Controller.score = 0;
		Controller.times = 1;
	}

	/// <summary>
	/// The loop runs while i &lt; seconds*32, so a fraction rounds up: 0.9 s gives 28.8, so 29
	/// frames, and 0.2 s gives 6.4, so 7 frames.
	/// </summary>
	static void Run(float seconds)
	{
		for (int i = 0; i < seconds*32; i++)
		{
			Engine.Frame(1/32f);
		}
	}

	[Theory]
	[InlineData(1, 40)]
	[InlineData(8, 44)]
	public void DriveClimbsToTopSpeedShedsSpeedAndKeepsToTheLanes(int car, float top)
	{
		Level(car);
		Player drive = GameObject.Find("Player").GetComponent<Player>();
		Player.accelerating = true;
		Run(3);
		// The upper bound allows the speed to end up to 30/32 past top, since the last frame's
		// step may overshoot it.
		Assert.InRange(drive.accelerateSpeed, top, top + 30/32f);
		Player.accelerating = false;
		Run(1);
		Assert.InRange(drive.accelerateSpeed, top - 2, top - 2 + 30/32f);
		Player.braking = true;
		Run(1);
		Assert.InRange(drive.accelerateSpeed, 2 - 60/32f, 2);
		Player.braking = false;
		Player.accelerating = true;
		Run(1);
		Player.accelerating = false;
		// With the time up, the speed must end in the same low band that braking gave, even after
		// a second of accelerating.
		Controller.timesUp = true;
		Run(1);
		Assert.InRange(drive.accelerateSpeed, 2 - 60/32f, 2);
		Input.acceleration = new Vector3(1, 0, 0);
		Run(1);
		// Full tilt each way must leave x inside these bounds, which keep the car within the
		// lanes.
		Assert.InRange(drive.transform.position.x, 1.86f, 1.86f + 15/32f);
		Input.acceleration = new Vector3(-1, 0, 0);
		Run(1);
		Assert.InRange(drive.transform.position.x, -3.3f - 15/32f, -3.3f);
	}

	[Fact]
	public void AwardsAreMultipliedAndATimePickupAddsASecond()
	{
		// One frame runs every Start, so Timer.time holds the level time before the pickup adds to
		// it.
		Run(1/32f);
		GameObject player = GameObject.Find("Player");
		Controller.times = 2;
		// Each award is doubled by times = 2; for example, Coins must add 2*10 = 20.
		foreach ((string message, int award) in new[] { ("Coins", 10), ("Coins_G", 100), ("OverTake", 100), ("CriminalKilled", 1000) })
		{
			int score = Controller.score;
			player.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			Assert.Equal(score + 2*award, Controller.score);
		}
		float time = Timer.time;
		player.SendMessage("TimeAdd", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(time + 1, Timer.time);
	}

	[Fact]
	public void CriminalHoldsAheadAndIsWreckedOnTheEleventhHit()
	{
		Player.accelerating = true;
		Run(6);
		Transform player = GameObject.Find("Player").transform;
		Criminal criminal = GameObject.Find("Criminal").GetComponent<Criminal>();
		// After 6 s of accelerating, the criminal must hold 48 to 52 ahead of the player.
		Assert.InRange(criminal.transform.position.z - player.position.z, 48, 52);
		for (int i = 0; i < 10; i++)
		{
			ChaseLevel.Hit(criminal);
		}
		Assert.False(criminal.crashed);
		ChaseLevel.Hit(criminal);
		ChaseLevel.Hit(criminal);
		Assert.True(criminal.crashed);
		Assert.Equal(0, Controller.criminals);
		// Level reset the score to 0 and times to 1, so the wreck's award is exactly 1000.
		Assert.Equal(1000, Controller.score);
		// A wreck in contact with the player spins at 20 degrees a second.
		for (int i = 0; i < 8; i++)
		{
			// The frame runs first so that Time.deltaTime is 1/32 when OnTriggerStay turns the
			// wreck; 8 frames make 0.25 s, which gives 5 degrees.
			Engine.Frame(1/32f);
			criminal.OnTriggerStay(player.GetComponent<Collider>());
		}
		Assert.Equal(5, criminal.transform.eulerAngles.y, 0.01);
		// This gives up after 320 frames, which is 10 s.
		for (int i = 0; i < 320 && GameObject.Find("Criminal") != null; i++)
		{
			Engine.Frame(1/32f);
		}
		Assert.Null(GameObject.Find("Criminal"));
		// The component can still be read after the object leaves the scene, so this checks that
		// the wreck was left 5 to 7 behind the player.
		Assert.InRange(player.position.z - criminal.transform.position.z, 5, 7);
	}

	[Fact]
	public void BumpFromBehindSetsThePlayerBackAndBrakesForAFifthOfASecond()
	{
		Run(1.5f);
		Transform criminal = GameObject.Find("Criminal").transform;
		Collider player = GameObject.Find("Player").GetComponent<Collider>();
		// The player is put in the criminal's lane at x -1, 2 behind it.
		player.transform.position = new Vector3(-1, 0, criminal.position.z - 2);
		criminal.GetComponent<Criminal>().OnTriggerStay(player);
		Assert.Equal(criminal.position.z - 3, player.transform.position.z);
		Assert.Equal(30, Controller.speed);
		// A fifth of a second lies between 6 frames (0.1875 s) and 7 frames (0.21875 s).
		Run(6/32f);
		Assert.True(Player.braking);
		Run(1/32f);
		Assert.False(Player.braking);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LevelCompletesWithNoCriminalLeft(bool crashed)
	{
		Player.accelerating = true;
		Run(1/32f);
		Controller.criminals = 0;
		Controller.crashed = crashed;
		Run(0.5f);
		Assert.True(Controller.complete);
		Assert.Null(GameObject.Find("Message_Complete(Clone)"));
		// Nothing shows after 16 frames (0.5 s); 20 more frames (0.625 s) are needed before the
		// message shows, and only when the player did not crash.
		Run(0.6f);
		Assert.Equal(!crashed, GameObject.Find("Message_Complete(Clone)") != null);
		Run(3.8f);
		Assert.True(Controller.canPlay);
		// Play stays open through 158 frames (about 4.94 s) and is closed by 165 frames (about
		// 5.16 s).
		Run(0.2f);
		Assert.False(Controller.canPlay);
		Assert.False(Player.accelerating);
		Assert.Equal(!crashed, GameObject.Find("ScoreTable(Clone)") != null);
	}

	[Fact]
	public void EmittersSpawnTheChosenCarAndInChaseModeACriminal()
	{
		Level(3);
		Run(1/32f);
		Assert.Equal(GameObject.Find("Player_Emitter").transform, GameObject.Find("Car_3(Clone)").transform.parent);
		Run(31/32f);
		Assert.Null(GameObject.Find("Criminal"));
		Run(2/32f);
		Transform criminal = GameObject.Find("Criminal").transform;
		Assert.Equal(-1, criminal.position.x);
		Assert.InRange(criminal.position.z, 150, 150.1f);
		Level(1);
		// The mode is changed before the first frame, so the scripts' Start sees mode 1 rather
		// than the 4 that Build set.
		Controller.gameMode = 1;
		Run(1/32f);
		Assert.Null(GameObject.Find("Criminal_Road"));
	}

	[Fact]
	public void CrashStopsTheCarOnlyDuringPlayAndTheBodyTilts()
	{
		Player.accelerating = true;
		Run(0.5f);
		GameObject car = GameObject.Find("Player_Object");
		Transform body = GameObject.Find("body").transform;
		// eulerAngles adds 360 to a negative angle, so a forward tilt of -1 degree reads 359.
		Assert.Equal(359, body.eulerAngles.x, 0.01);
		Player.braking = true;
		Run(1/32f);
		Assert.Equal(1, body.eulerAngles.x, 0.01);
		car.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
		Assert.True(Controller.crashed);
		Assert.False(GameObject.Find("Player").audio.isPlaying);
		Assert.Equal(car.transform.parent.position.z + 1, GameObject.Find("CrashEffect(Clone)").transform.position.z);
		float z = car.transform.position.z;
		Run(0.9f);
		Assert.Equal(z, car.transform.position.z);
		Assert.Null(GameObject.Find("ScoreTable(Clone)"));
		Run(0.2f);
		Assert.NotNull(GameObject.Find("ScoreTable(Clone)"));
		// A crash after the time is up or the level is complete must not count.
		foreach (bool timesUp in new[] { true, false })
		{
			Level(1);
			Run(2/32f);
			Controller.timesUp = timesUp;
			Controller.complete = !timesUp;
			GameObject.Find("Player_Object").SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
			Assert.False(Controller.crashed);
		}
	}

	[Fact]
	public void BrakeLightIsOnExactlyWhileBraking()
	{
		Run(2/32f);
		Renderer light = GameObject.Find("body").GetComponent<Renderer>();
		Assert.False(light.enabled);
		Player.braking = true;
		Run(1/32f);
		Assert.True(light.enabled);
		Player.braking = false;
		Run(1/32f);
		Assert.False(light.enabled);
	}

	[Fact]
	public void LockedAnglesAndTheShadowReturnToZeroRotation()
	{
		// This scene holds only these two objects, so one frame runs just their scripts.
		Engine.Clear();
		GameObject locked = new GameObject("Locked");
		locked.AddComponent<LockAngles>();
		GameObject shadow = new GameObject("Shadow");
		shadow.AddComponent<PlayerShadow>();
		locked.transform.rotation = shadow.transform.rotation = Quaternion.Euler(new Vector3(10, 20, 30));
		Run(1/32f);
		Assert.Equal(1, locked.transform.rotation.w, 1e-6);
		Assert.Equal(1, shadow.transform.rotation.w, 1e-6);
	}

	[Fact]
	public void SkidMarkIsLeftAtTheEmitterAndSlidesBack()
	{
		Engine.Clear();
		GameObject wheel = new GameObject("Wheel");
		wheel.transform.position = new Vector3(1, 0, 5);
		SkidEmitter emitter = wheel.AddComponent<SkidEmitter>();
		emitter.skidMark = new GameObject("Skid");
		emitter.skidMark.AddComponent<SkidMark>();
		emitter.skidMark.SetActive(false);
		// No frame is run, so the skid mark comes only from SkidMark; its clone is active even
		// though the prefab is not.
		wheel.SendMessage("SkidMark", SendMessageOptions.DontRequireReceiver);
		Transform mark = GameObject.Find("Skid(Clone)").transform;
		Assert.Equal(wheel.transform, mark.parent);
		Assert.Equal(1, mark.position.x);
		Assert.Equal(5, mark.position.z);
		Run(0.5f);
		// Over 16 frames the mark must slide back from z 5 to 0.
		Assert.Equal(0, mark.position.z);
	}

	[Fact]
	public void CarSelectionReplacesTheEarlierOneUnderTheHolder()
	{
		Engine.Clear();
		GameObject holder = new GameObject("Player_Object_Holder");
		new GameObject("Player_Object_Selection");
		GameObject chosen = new GameObject("Moto_2");
		chosen.AddComponent<Player_Moto_Selection>();
		Run(1/32f);
		Assert.Equal(holder.transform, chosen.transform.parent);
		// Find returns the first active match, so Assert.Same shows that the chosen car now holds
		// the selection name.
		Assert.Same(chosen, GameObject.Find("Player_Object_Selection"));
	}

	[Fact]
	public void LevelStartOpensPlayAndTheTimeRunsOutWhilePlaying()
	{
		Controller.canPlay = false;
		Controller.crashed = Controller.complete = Controller.timesUp = true;
		// This is set before the first frame, so Timer.Start copies 1.99.
		GameObject.Find("Controller").GetComponent<Timer>().levelTime = 1.99f;
		// The engine runs every Start before any Update, so play opens and the timer counts down
		// in this same frame.
		Run(1/32f);
		Assert.True(Controller.canPlay);
		Assert.False(Controller.crashed || Controller.complete || Controller.timesUp);
		Run(1);
		// 33 frames have passed, so 1.99 - 33/32 = 0.95875 s remain.
		Assert.Equal(1.99f - 33/32f, Timer.time, 1e-4);
		Controller.canPlay = false;
		Run(1);
		Assert.Equal(1.99f - 33/32f, Timer.time, 1e-4);
		Controller.canPlay = true;
		Run(1);
		// The next 32 frames would take it below zero, so it stops at 0 and the time is up.
		Assert.Equal(0, Timer.time);
		Assert.True(Controller.timesUp);
	}
}
