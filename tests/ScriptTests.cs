/*
 * Tests each script of the example scene on its own with xUnit. The constructor sends console
 * output into a buffer and builds a fresh scene. Each test calls one script's Start and Update by
 * hand and checks positions, fields or printed lines. Dispose empties the static scene list and
 * held keys and restores deltaTime, so the next test begins from the same state.
 */
using UnityEngine;
using Xunit;
using static Example;

// One class, as the tests share one scene and console.
public class ScriptTests : System.IDisposable
{
	/// <summary>
	/// Holds every line the stub devices print, such as "plays", "stops" and "draws", for the
	/// asserts to search.
	/// </summary>
	private System.IO.StringWriter output = new();

	public ScriptTests()
	{
		System.Console.SetOut(output);
		Scene();
	}

	/// <summary>
	/// The scene list is static, so without clearing it a tag search in a later test would also
	/// find objects from earlier tests.
	/// </summary>
	public void Dispose()
	{
		GameObject.scene.Clear();
		Input.held.Clear();
		Time.deltaTime = 0.02f;
	}

	static void Frames(int count, System.Action update)
	{
		for (int frame = 0; frame < count; frame++)
		{
			update();
		}
	}

	[Fact]
	public void CockpitSinksThenRisesOnlyWhileWIsHeld()
	{
		cockpit.Start();
		cockpit.Update();
		Assert.Equal(0, cockpit.transform.position.y);
		Input.held.Add(KeyCode.W);
		Frames(30, cockpit.Update);
		Assert.Equal(-0.6f, cockpit.transform.position.y, 4);
		Frames(30, cockpit.Update);
		Assert.Equal(0, cockpit.transform.position.y, 4);
	}

	[Fact]
	public void CameraFliesItsLoopOfFlypoints()
	{
		flyer.Start();
		Frames(150, flyer.Update);
		Assert.Same(flyer.flypoints[1], flyer.currentTarget);
		Frames(150, flyer.Update);
		Assert.Same(flyer.flypoints[0], flyer.currentTarget);
	}

	[Fact]
	public void EnemyFallsByGravityAndStopsItsLegs()
	{
		enemy.Awake();
		enemy.Start();
		enemy.Update();
		Assert.Equal(5 - 0.008f, enemy.transform.position.y, 4);
		Assert.Contains("stops LegAnimation", output.ToString());
	}

	[Fact]
	public void MenuMusicPlaysItsClip()
	{
		music.Start();
		Assert.Contains("plays menu theme", output.ToString());
	}

	[Fact]
	public void MissileRisesThenHomesOnTheNearestTarget()
	{
		// A second target far behind the first gives the missile a choice, and once the near
		// target is destroyed, far is expected.
		GameObject far = Place("target", new Vector3(0, 40, -100));
		far.tag = "target";
		missile.Start();
		Time.deltaTime = 0.01f;
		Frames(295, missile.Update);
		Assert.False(missile.takeoffS);
		Assert.True(missile.transform.position.y > 24);
		Frames(160, missile.Update);
		Assert.Same(target, missile.closest);
		Assert.True(Vector3.Distance(missile.transform.position, target.transform.position) < 30);
		Assert.InRange(missile.Speed, 40, 40.4f);
		Object.Destroy(target);
		missile.Update();
		Assert.Same(far, missile.closest);
	}

	[Fact]
	public void MissileExplodesOnATargetOnly()
	{
		missile.OnCollisionEnter(new Collision { gameObject = missile.expl });
		Assert.True(missile != null);
		missile.OnCollisionEnter(new Collision { gameObject = target });
		Assert.True(missile == null);
		// One explosion object comes from Scene, and Instantiate copies the name onto the one made
		// by the hit.
		Assert.Equal(2, GameObject.scene.FindAll(obj => obj.name == "explosion").Count);
	}

	[Fact]
	public void MissileExplodesWithNoTargetLeft()
	{
		Object.Destroy(target);
		missile.takeoffS = true;
		missile.Update();
		Assert.True(missile == null);
	}

	[Fact]
	public void MarkerBoxesTheTargetOnlyInView()
	{
		missile.Start();
		// With the camera's default rotation facing +z, z 100 puts the target at z 60 behind it,
		// so nothing is drawn.
		Camera.main.transform.position = new Vector3(0, 40, 100);
		missile.OnGUI();
		Assert.Empty(output.ToString());
		Camera.main.transform.position = new Vector3(0, -10, -40);
		missile.OnGUI();
		// WorldToScreenPoint gives the target local (0, 50, 100) and scale 300 / (100 × 0.57735) ≈
		// 5.196, so screen x is 400 and 393.29 is 400 less half of 13.42.
		Assert.Contains("boxers at (393.29, 33.48, 13.42, 13.42)", output.ToString());
	}
}
