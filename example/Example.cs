// Does the engine's part: lays out the scene and runs its frames.
using System;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Each field holds one scene script or object that Scene sets and that Main's loop and the
	/// tests read.
	/// </summary>
	internal static cockpitmovement cockpit;
	internal static CameraBeme flyer;
	internal static EnemyMovement enemy;
	internal static MenuMusic music;
	internal static GameObject target;
	internal static HomingMissle missile;

	/// <summary>
	/// The constructor adds the new object to GameObject.scene, so a tag search can find it once it
	/// has a tag.
	/// </summary>
	internal static GameObject Place(string name, Vector3 position)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = position;
		return obj;
	}

	internal static void Scene()
	{
		cockpit = new GameObject("cockpit").AddComponent<cockpitmovement>();
		cockpit.bounce = 30;
		cockpit.speed = 1;
		flyer = new GameObject("flyer").AddComponent<CameraBeme>();
		flyer.speed = 10;
		flyer.turn = 3;
		flyer.flypoints = new GameObject[] { Place("flypoint", new Vector3(0, 0, 30)), Place("flypoint", new Vector3(30, 0, 30)) };
		enemy = Place("enemy", new Vector3(0, 5, 0)).AddComponent<EnemyMovement>();
		enemy.gameObject.AddComponent<CharacterController>();
		enemy.gameObject.AddComponent<CharacterMotor>();
		// Hips goes among the enemy transform's children, where Transform.Find looks names up.
		new GameObject("Hips").AddComponent<Animation>().transform.SetParent(enemy.transform);
		new GameObject("navmesh") { tag = "navMeshtag" }.AddComponent<NavMesh>();
		music = new GameObject("menu").AddComponent<MenuMusic>();
		music.gameObject.AddComponent<AudioSource>();
		music.MyAudio = new AudioClip { name = "menu theme" };
		target = Place("target", new Vector3(0, 40, 60));
		target.tag = "target";
		// Bounds is a struct, so its center is the target's position now and does not follow a
		// later move.
		target.AddComponent<Collider>().bounds = new Bounds(target.transform.position, new Vector3(4, 4, 4));
		Place("camera", new Vector3(0, 40, -40)).AddComponent<Camera>().gameObject.tag = "MainCamera";
		missile = new GameObject("missile").AddComponent<HomingMissle>();
		missile.Speed = 10;
		missile.Turn = 2;
		missile.topSpeed = 40;
		missile.boxers = new Texture { name = "boxers" };
		missile.expl = new GameObject("explosion");
	}

	public static void Main()
	{
		Scene();
		Input.held.Add(KeyCode.W);
		// Awake runs before any Start, and every Start runs before the first Update, as in the
		// engine.
		enemy.Awake();
		cockpit.Start();
		flyer.Start();
		enemy.Start();
		music.Start();
		missile.Start();
		for (int frame = 1; frame <= 600; frame++)
		{
			cockpit.Update();
			flyer.Update();
			enemy.Update();
			music.Update();
			// A destroyed missile compares equal to null through Object's operator, though the
			// field still holds it, so it is skipped from then on.
			if (missile != null)
			{
				missile.Update();
			}
			// The physics' part.
			if (missile != null && Vector3.Distance(missile.transform.position, target.transform.position) < 2)
			{
				// Within 2 units of the target's position, the missile gets a contact that names
				// the target.
				missile.OnCollisionEnter(new Collision { gameObject = target });
			}
			// Every 30th frame, 20 times in 600 frames, a line is printed and the missile draws
			// its marker.
			if (frame % 30 == 0)
			{
				Console.WriteLine($"frame {frame}: cockpit {cockpit.transform.position}, camera {flyer.transform.position} to flypoint {flyer.curNum}, enemy {enemy.transform.position}, missile " + (missile != null ? $"{missile.transform.position} at {missile.Speed:0.#}" : "gone"));
				if (missile != null)
				{
					missile.OnGUI();
				}
			}
		}
		// True only once the missile is destroyed.
		Console.WriteLine("missile hit and exploded: " + (missile == null));
	}
}
