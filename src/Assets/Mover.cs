/*
 * Animates one object that grows in, then cycles between its base scale (BEHIND) and an enlarged
 * one (FRONT) with random pauses. After the GO_SET and GO steps it grows out and is destroyed;
 * once running is false it instead falls, spins and is destroyed. The animation advances only
 * while the parent Game is in GAME_PLAY. SetUFOId pushes one id down to its AlienManager and the
 * child Aliens.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Mover : MonoBehaviour
{

	public int UFO_ID;

	[NonSerialized]
	public static int NONE;
	[NonSerialized]
	public static int NORMAL = 1;
	[NonSerialized]
	public static int MINI = 2;
	[NonSerialized]
	public static int BIG = 3;

	public Mover()
	{
		state = STATE.START;
	}

	public ParticleSystem smoke;
	public bool running;
	public STATE state;
	public Vector3 start_scale;
	public float BEHIND_TIME;
	public float behind_time;
	public float FRONT_TIME;
	public float front_time;
	public float FRONT_SCALE;
	public float scale;
	public AlienManager alien_manager;
	public Game game;
	public bool sound_enabled;

	public virtual void Start()
	{
		start_scale = transform.localScale;
		// Starts one unit smaller on each axis; START grows it back at 0.01 per frame, about 100
		// frames.
		transform.localScale = transform.localScale - new Vector3(1f, 1f, 1f);
		// Integer Random.Range excludes its maximum, so this pause is 0 or 1 second.
		BEHIND_TIME = UnityEngine.Random.Range(0, 2);
		// Cached here; the field still works after the fall branch sets parent to null.
		game = (Game)transform.parent.GetComponent("Game");
	}

	public virtual void SetUFOId(int ufo_id)
	{
		UFO_ID = ufo_id;

		alien_manager.UFO_ID = ufo_id;
		int count = alien_manager.transform.childCount;

		for (int i = 0; i < count; i++)
		{
			Alien alien = (Alien)alien_manager.transform.GetChild(i).GetComponent("Alien");
			// Children without an Alien component are skipped.
			if (alien != null) alien.UFO_ID = ufo_id;
		}
	}

	public virtual void Update()
	{
		float action_delay_time = 0.5f;

		if (game.state == Game.GAME_PLAY)
		{
			if (running)
			{
				if (state == STATE.START)
				{
					if (transform.localScale.x < start_scale.x)
					{
						transform.localScale = transform.localScale + new Vector3(0.01f, 0.01f, 0.01f);
					}
					else
					{
						transform.localScale = start_scale;
						state = STATE.BEHIND;
					}
				}
				else if (state == STATE.BEHIND)
				{
					// While alien_manager.ALIEN_MAX is 30, the cycle holds in its current state.
					if (alien_manager.ALIEN_MAX != 30) Behind();
				}
				else if (state == STATE.FORWARD)
				{
					if (alien_manager.ALIEN_MAX != 30) Forward();
				}
				else if (state == STATE.FRONT)
				{
					if (alien_manager.ALIEN_MAX != 30) Front();
				}
				else if (state == STATE.BACK)
				{
					if (alien_manager.ALIEN_MAX != 30) Back();
				}
				else if (state == STATE.GO_SET)
				{
					StartCoroutine_Auto(GoSet());
				}
				else if (state == STATE.GO)
				{
					transform.localScale = transform.localScale + new Vector3(0.3f, 0.3f, 0.3f);
					// The object keeps growing 0.3 per frame until it is destroyed
					// action_delay_time (0.5 s) later.
					StartCoroutine_Auto(Finish(action_delay_time));
				}
			}
			else
			{
				if (!sound_enabled)
				{
					audio.Play();
					// The latch makes the fall sound play once.
					sound_enabled = true;
				}

				transform.Rotate(Vector3.forward * 0.3f);
				transform.parent = null;
				transform.localScale = transform.localScale - new Vector3(0.006f, 0.006f, 0.006f);
				transform.Translate(Vector3.down * 0.4f);
				// Range(0, 2) yields 0 or 1, so each frame drifts right by 0.1 or not at all.
				int range = 1 - UnityEngine.Random.Range(0, 2);
				transform.Translate(Vector3.right * 0.1f * range);

				StartCoroutine_Auto(Finish(4));
			}
		}
	}

	public virtual IEnumerator GoSet()
	{
		// The guard plus the state change before the yield make repeated calls no-ops; the
		// AlienManager stops, and GO follows two seconds later.
		if (state != STATE.GO_SET && state != STATE.GO)
		{
			alien_manager.running = false;
			state = STATE.GO_SET;
			yield return new WaitForSeconds(2f);
			state = STATE.GO;
		}
	}

	public virtual IEnumerator Finish(float time)
	{
		yield return new WaitForSeconds(time);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Behind()
	{
		// The check comes before the increment, so the switch happens one frame after behind_time
		// passes BEHIND_TIME.
		if (behind_time > BEHIND_TIME) state = STATE.FORWARD;
		behind_time = behind_time + Time.deltaTime;
	}

	public virtual void Front()
	{
		if (front_time > FRONT_TIME) state = STATE.BACK;
		front_time = front_time + Time.deltaTime;
	}

	public virtual void Forward()
	{
		float x = transform.localScale.x + 0.01f;
		transform.localScale = new Vector3(x, transform.localScale.y, transform.localScale.z);

		float y = transform.localScale.y + 0.01f;
		transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);

		float z = transform.localScale.z + 0.01f;
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z);

		scale += 0.01f;
		// scale tracks the growth above the base size; reaching FRONT_SCALE starts a FRONT pause
		// of 1–4 whole seconds.
		if (scale >= FRONT_SCALE)
		{
			scale = FRONT_SCALE;
			behind_time = 0;
			state = STATE.FRONT;
			FRONT_TIME = UnityEngine.Random.Range(1, 5);
		}
	}

	public virtual void Back()
	{
		float x = transform.localScale.x - 0.01f;
		transform.localScale = new Vector3(x, transform.localScale.y, transform.localScale.z);

		float y = transform.localScale.y - 0.01f;
		transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);

		float z = transform.localScale.z - 0.01f;
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z);

		scale -= 0.01f;
		// Back at the base size, the cycle resumes with a new 0- or 1-second BEHIND pause.
		if (scale <= 0)
		{
			scale = 0;
			front_time = 0;
			state = STATE.BEHIND;
			BEHIND_TIME = UnityEngine.Random.Range(0, 2);
		}
	}

	public virtual void Main()
	{
	}
}
