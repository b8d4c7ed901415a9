/*
 * Scripted motion behaviours for a Unity scene. A cockpit bobs up and down while W is held, a
 * camera loops through waypoints, and an enemy falls under gravity. A menu plays a clip, and a
 * missile climbs, then homes on the nearest "target"-tagged object and marks it on screen.
 */
using System;
using UnityEngine;

[Serializable]
public class cockpitmovement : MonoBehaviour
{
	public float bounce;

	public float speed;

	public float bounceBoundry;

	private bool ups;

	public virtual void Start()
	{
		bounceBoundry = 0;
	}

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.W))
		{
			BounceTheRide();
		}
	}

	/// <summary>
	/// Counts calls, not time: with bounce 30 the cockpit moves 30 frames one way, then flips; ups
	/// starts false, so the first leg goes down.
	/// </summary>
	public virtual void BounceTheRide()
	{
		if (ups)
		{
			transform.position += transform.up * speed * Time.deltaTime;
			bounceBoundry += 1;
			if (bounceBoundry >= bounce)
			{
				ups = !ups;
				bounceBoundry = 0;
			}
		}
		else
		{
			transform.position += transform.up * speed * Time.deltaTime * -1;
			bounceBoundry += 1;
			if (bounceBoundry >= bounce)
			{
				ups = !ups;
				bounceBoundry = 0;
			}
		}
	}
}

[Serializable]
public class CameraBeme : MonoBehaviour
{
	public GameObject[] flypoints;

	public float speed;

	public float turn;

	public GameObject currentTarget;

	public int curNum;

	/// <summary>
	/// Needs at least one flypoint, or indexing element 0 throws.
	/// </summary>
	public virtual void Start()
	{
		currentTarget = flypoints[0];
	}

	public virtual void Update()
	{
		checkWhere();
		flying();
	}

	public virtual void flying()
	{
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(currentTarget.transform.position - transform.position), turn * Time.deltaTime);
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	public virtual void checkWhere()
	{
		// A squared distance of 10 means within about 3.16 units; the next point is then chosen,
		// wrapping to index 0 after the last.
		if ((transform.position - currentTarget.transform.position).sqrMagnitude <= 10)
		{
			curNum += 1;
			if (curNum >= flypoints.Length)
			{
				curNum = 0;
			}
			currentTarget = flypoints[curNum];
		}
	}
}

[Serializable]
public class EnemyMovement : MonoBehaviour
{
	private CharacterMotor motor;

	public NavMesh mesh;

	public float gravity;

	private Vector3 moveDirection;

	public EnemyMovement()
	{
		gravity = 20f;
		moveDirection = Vector3.zero;
	}

	public virtual void Awake()
	{
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}

	public virtual void Start()
	{
		mesh = (NavMesh)GameObject.FindGameObjectWithTag("navMeshtag").GetComponent(typeof(NavMesh));
	}

	/// <summary>
	/// moveDirection is zeroed every frame, so only gravity acts; with gravity 20 and deltaTime
	/// 0.02, y is -0.4 and Move shifts -0.008 after the second deltaTime factor.
	/// </summary>
	public virtual void Update()
	{
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		moveDirection = Vector3.zero;
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection.y -= gravity * Time.deltaTime;
		characterController.Move(moveDirection * Time.deltaTime);
		// Expects a child named "Hips" with an Animation component; its LegAnimation is stopped
		// each frame.
		transform.Find("Hips").animation.Stop("LegAnimation");
	}

	public virtual void getNearest()
	{
	}
}

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MenuMusic : MonoBehaviour
{
	public AudioClip MyAudio;

	public virtual void Start()
	{
		// RequireComponent guarantees the AudioSource this assigns and plays.
		audio.clip = MyAudio;
		audio.Play();
	}

	public virtual void Update()
	{
	}
}

[Serializable]
public class HomingMissle : MonoBehaviour
{
	public float Speed;

	public float Turn;

	public float upTime;

	public float bucket;

	public float topSpeed;

	public GameObject closest;

	public float blastoff;

	public bool takeoffS;

	public Vector3 upAway;

	public Texture boxers;

	public GameObject player;

	public Camera theCamera;

	public GameObject expl;

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
		// Climb point 50 units above the spawn position, steered toward during takeOff.
		upAway = transform.position + new Vector3(0, 50, 0);
		targetAcquired();
	}

	public virtual void Update()
	{
		if (!takeoffS)
		{
			takeOff();
		}
		else
		{
			// A destroyed target compares equal to null in Unity, so the missile re-picks; if
			// nothing is found it explodes.
			if (closest == null)
			{
				targetAcquired();
			}
			if (closest != null)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(closest.transform.position - transform.position), Turn * Time.deltaTime);
				transform.position += transform.forward * Speed * Time.deltaTime;
				// Checked before adding, so Speed can pass topSpeed by one frame's increment.
				if (!(Speed >= topSpeed))
				{
					Speed += 20 * Time.deltaTime;
				}
			}
			else
			{
				Instantiate(expl, transform.position, transform.rotation);
				Destroy(gameObject);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "target")
		{
			Instantiate(expl, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (closest != null)
		{
			Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
			if (GeometryUtility.TestPlanesAABB(planes, closest.collider.bounds))
			{
				// Marker shrinks with distance: 100 units gives a 15-pixel square.
				float size = 1500 / Vector3.Distance(Camera.main.transform.position, closest.transform.position);
				Vector3 position = Camera.main.WorldToScreenPoint(closest.transform.position);
				// Screen coordinates start bottom-left but GUI starts top-left, so y is flipped,
				// then both axes are shifted to centre the square.
				position.y = Screen.height - position.y - size / 2;
				position.x -= size / 2;
				GUI.DrawTexture(new Rect(position.x, position.y, size, size), boxers);
			}
		}
	}

	public virtual void targetAcquired()
	{
		if (GameObject.FindGameObjectsWithTag("target") == null)
		{
			Instantiate(expl, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		GameObject[] targets = GameObject.FindGameObjectsWithTag("target");
		// Squared distances suffice for ordering; on ties the first target found is kept, and with
		// no targets closest is left unchanged.
		float nearest = Mathf.Infinity;
		foreach (GameObject target in targets)
		{
			float distance = (transform.position - target.transform.position).sqrMagnitude;
			if (distance < nearest)
			{
				nearest = distance;
				closest = target;
			}
		}
	}

	public virtual void takeOff()
	{
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(upAway - transform.position), Turn * Time.deltaTime);
		transform.position += transform.forward * Speed * Time.deltaTime;
		// Rises 60 per second, so the climb lasts about three seconds before homing starts.
		blastoff += 60 * Time.deltaTime;
		if (blastoff > 180)
		{
			takeoffS = true;
		}
	}
}

[Serializable]
public enum FeatureType
{
	Mountains = 0,
	Hills = 1,
	Plateaus = 2
}
