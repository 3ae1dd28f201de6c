// The start: does the engine's part for the chase level. It builds the level as its scene would,
// with a blank, inactive placeholder for each prefab the scripts instantiate, then runs frames.
// Usage: dotnet run --project example [car level 1-8]
using System;
using UnityEngine;

public static class ChaseLevel
{
	public static void Main(string[] args)
	{
		Build(args.Length > 0 ? int.Parse(args[0]) : 1);
		Player.accelerating = true;
		Input.acceleration = new Vector3(0.1f, 0, 0);
		Transform player = GameObject.Find("Player").transform;
		Criminal criminal = null;
		for (int frame = 1; frame <= 60*30 && !(Controller.complete && !Controller.canPlay); frame++)
		{
			Engine.Frame(1/30f);
			GameObject found = GameObject.Find("Criminal");
			if (found != null)
			{
				criminal = found.GetComponent<Criminal>();
			}
			// Every half second a bullet hits the criminal, the physics' part being done here.
			if (criminal != null && !criminal.crashed && frame%15 == 0)
			{
				Hit(criminal);
			}
			if (frame%30 == 0)
			{
				string chased = criminal == null ? "-" : string.Format("z {0:0.0} life {1}", criminal.transform.position.z, criminal.life);
				Console.WriteLine("{0,2}s  time {1:0.0}  player z {2:0.0} speed {3:0.0}  criminal {4}  criminals {5}  score {6}", frame/30, Timer.time, player.position.z, Controller.speed, chased, Controller.criminals, Controller.score);
			}
		}
		Console.WriteLine("Level complete: " + Controller.complete + ", final score: " + Controller.score);
	}

	/// <summary>
	/// A bullet hits the criminal, as the physics would report it.
	/// </summary>
	public static void Hit(Criminal criminal)
	{
		GameObject bullet = new GameObject("Bullet");
		bullet.tag = "Bullet";
		criminal.OnTriggerEnter(bullet.AddComponent<Collider>());
	}

	/// <summary>
	/// The chase level's scene: the controller, the player with its car of the chosen level, the
	/// criminal counter, and a criminal emitter ahead of the player.
	/// </summary>
	public static void Build(int car)
	{
		Engine.Clear();
		Controller.gameMode = 4;
		Controller.lanes = 4;
		Controller.Player = car;
		GameObject controller = new GameObject("Controller");
		controller.AddComponent<Controller>();
		controller.AddComponent<Timer>();
		new GameObject("Arrow");
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		Player drive = player.AddComponent<Player>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Collider>();
		drive.cameraObject = new GameObject("Camera").AddComponent<Camera>();
		drive.message_Score_S = Placeholder("Message_Score_S");
		drive.message_Score_M = Placeholder("Message_Score_M");
		drive.message_Score_G = Placeholder("Message_Score_G");
		drive.message_Time_Add = Placeholder("Message_Time_Add");
		drive.starEffect = Placeholder("StarEffect");
		drive.magnetGUI = Placeholder("MagnetGUI");
		GameObject emitter = new GameObject("Player_Emitter");
		emitter.transform.parent = player.transform;
		Player_Emitter cars = emitter.AddComponent<Player_Emitter>();
		cars.player = new GameObject[8];
		GameObject crashEffect = Placeholder("CrashEffect");
		GameObject scoreTable = Placeholder("ScoreTable");
		for (int i = 0; i < 8; i++)
		{
			cars.player[i] = Placeholder("Car_" + (i + 1));
			Player_Object playerObject = cars.player[i].AddComponent<Player_Object>();
			cars.player[i].AddComponent<Animation>();
			cars.player[i].AddComponent<AudioSource>();
			playerObject.playerFall = new AnimationClip();
			playerObject.crashEffect = crashEffect;
			playerObject.scoreTable = scoreTable;
			playerObject.body = new GameObject("body");
			playerObject.body.transform.parent = cars.player[i].transform;
			playerObject.body.AddComponent<Renderer>();
			playerObject.body.AddComponent<Brake_Light>();
		}
		Criminal_Counter counter = new GameObject("Criminal_Counter").AddComponent<Criminal_Counter>();
		counter.message_Complete = Placeholder("Message_Complete");
		counter.scoreTable = scoreTable;
		GameObject road = new GameObject("Criminal_Road");
		road.transform.position = new Vector3(0, 0, 150);
		GameObject spawn = new GameObject("Criminal_Emitter");
		spawn.transform.parent = road.transform;
		spawn.transform.position = new Vector3(-1, 0, 150);
		Criminal_Emitter criminals = spawn.AddComponent<Criminal_Emitter>();
		criminals.@object = new GameObject[3];
		GameObject crashEffect_Small = Placeholder("CrashEffect_Small");
		GameObject crashEffect_Large = Placeholder("CrashEffect_Large");
		for (int i = 0; i < 3; i++)
		{
			criminals.@object[i] = Placeholder("Criminal_" + (i + 1));
			Criminal criminal = criminals.@object[i].AddComponent<Criminal>();
			criminals.@object[i].AddComponent<AudioSource>();
			criminals.@object[i].AddComponent<Collider>();
			// Criminal marks maxSpeed reached only on an overshoot, so none is a multiple of a frame's step.
			criminal.maxSpeed = 45.5f + 1.5f*i;
			criminal.crashEffect_Small = crashEffect_Small;
			criminal.crashEffect_Large = crashEffect_Large;
			criminal.crashSound = new AudioClip();
			criminal.crashSound_Small = new AudioClip();
			criminal.bullet_Impact = new AudioClip();
		}
	}

	static GameObject Placeholder(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}
}
