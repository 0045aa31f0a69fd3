/*
 * Runs one round of a Unity alien-catching game: a help screen, a countdown, timed play across a
 * fixed list of waves, and a result screen, all driven by the integer `state`. `StartGame` resets
 * the counters and copies the weapon stock, then starts `CountUp`. `CountUp` shows the two start
 * images and moves the game into play with the first mover. Each frame, `Update` handles clicks
 * for the current state and, during countdown or play, starts `PlayUpdate`. `PlayUpdate` spawns
 * the next wave, follows movers with the camera, and ends the round on the last wave or at the
 * time limit. `OnGUI` draws the HUD, the pause prompt, the help screen and the results from the
 * same shared fields.
 */
using System;
using UnityEngine;

[Serializable]
public class Game : MonoBehaviour
{
	/// <summary>
	/// State codes stored in `state` and `pre_state`; `Update`, `PlayUpdate` and `OnGUI` branch on
	/// them.
	/// </summary>
	[NonSerialized]
	public static int GAME_NONE = 0;

	[NonSerialized]
	public static int GAME_HELP = 1;

	[NonSerialized]
	public static int GAME_COUNT = 2;

	[NonSerialized]
	public static int GAME_PLAY = 3;

	[NonSerialized]
	public static int GAME_STOP = 4;

	[NonSerialized]
	public static int GAME_CLEARED = 5;

	public int state;

	public int pre_state;

	/// <summary>
	/// Elapsed play seconds; it is advanced only in `PlayUpdate`, shown in `OnGUI` and submitted as
	/// the record.
	/// </summary>
	public float time;

	public bool cleared;

	public bool new_record;

	public Mover prefab;

	public Mover prefab_mini;

	public Mover prefab_big;

	/// <summary>
	/// Slots for the movers of the current wave, filled by row position; only the first
	/// `mover_count` slots are read by the loops.
	/// </summary>
	public Mover[] mover;

	public int mover_count;

	public Transform mover_default;

	[NonSerialized]
	public static int TIME_MAX = 90;

	/// <summary>
	/// Wave table: each row is one wave, read left to right until the first `NONE`, and
	/// `mover_info_pos` selects the row.
	/// </summary>
	[NonSerialized]
	public static int[][] mover_info = new int[][]
	{
		new int[]
		{
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.NORMAL,
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.NORMAL,
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.MINI,
			Mover.MINI,
			Mover.MINI,
			Mover.MINI,
			Mover.MINI,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.NORMAL,
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.NORMAL,
			Mover.NORMAL,
			Mover.NORMAL,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		},
		new int[]
		{
			Mover.BIG,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE,
			Mover.NONE
		}
	};

	public int mover_info_pos;

	/// <summary>
	/// `TOTAL_ALIEN` is the sum over the whole table; `total_alien_count` is compared against it to
	/// show how many aliens are left.
	/// </summary>
	[NonSerialized]
	public static int TOTAL_ALIEN;

	[NonSerialized]
	public static int total_alien_count;

	public bool running;

	public ParticleSystem count_up;

	public Manager manager;

	public GameObject bgm;

	public int weapon;

	/// <summary>
	/// Remaining uses per weapon, indexed as in `weapon`: 0 swipe, 1 catcher, 2 thunder; copied
	/// from `Data.weapon` each game.
	/// </summary>
	public int[] weapon_data;

	public bool thunder;

	public GameObject thunder_audio;

	public bool catcher;

	public GameObject catcher_audio;

	public GameObject catcher_arm_l;

	public GameObject catcher_arm_r;

	public Game()
	{
		// `pre_state` holds the state to return to when the pause prompt is dismissed.
		state = GAME_NONE;
		pre_state = state;
		// Eight slots matches the row length of `mover_info`, so a full row fits.
		mover = new Mover[8];
		weapon_data = new int[Data.WEAPON_COUNT];
	}

	public virtual void StartHelp()
	{
		state = GAME_HELP;
	}

	public virtual void StartGame()
	{
		// `mover_count` starts at 1 because slot 0 is expected to hold the first wave's mover
		// already; `CountUp` starts `mover[0]` without checking it.
		catcher_arm_l.SetActiveRecursively(false);
		catcher_arm_r.SetActiveRecursively(false);
		mover_info_pos = 0;
		total_alien_count = 0;
		TOTAL_ALIEN = 0;
		time = 0.00001f;
		running = true;
		mover_count = 1;
		// Each NORMAL adds 10, each MINI adds 1 and each BIG adds 30; with the table as shown, 11
		// NORMAL, 5 MINI and 1 BIG give 110 + 5 + 30 = 145.
		for (int i = 0; i < mover_info.Length; i++)
		{
			for (int j = 0; j < mover_info[i].Length; j++)
			{
				if (mover_info[i][j] == Mover.NORMAL)
				{
					TOTAL_ALIEN += 10;
				}
				else if (mover_info[i][j] == Mover.MINI)
				{
					TOTAL_ALIEN++;
				}
				else if (mover_info[i][j] == Mover.BIG)
				{
					TOTAL_ALIEN += 30;
				}
			}
		}
		// Copies the stock so uses in this game do not change `Data.weapon`.
		for (int k = 0; k < Data.WEAPON_COUNT; k++)
		{
			weapon_data[k] = Data.weapon[k];
		}
		bgm = GameObject.Find("BGM");
		state = GAME_COUNT;
		StartCoroutine_Auto(CountUp());
	}

	public virtual System.Collections.IEnumerator CountUp()
	{
		yield return new WaitForSeconds(0.5f);
		// Each wait loop holds the countdown while the game is paused (`GAME_STOP`) and resumes it
		// once the pause is cancelled.
		while (state != GAME_COUNT && state != GAME_PLAY)
		{
			yield return new WaitForSeconds(0.5f);
		}
		count_up.renderer.material.mainTexture = Textures.t_start_1;
		count_up.Play();
		yield return new WaitForSeconds(1.5f);
		while (state != GAME_COUNT && state != GAME_PLAY)
		{
			yield return new WaitForSeconds(0.5f);
		}
		count_up.Stop();
		count_up.renderer.material.mainTexture = Textures.t_start_2;
		count_up.Play();
		bgm = GameObject.Find("BGM");
		bgm.audio.Play();
		yield return new WaitForSeconds(1.5f);
		while (state != GAME_COUNT && state != GAME_PLAY)
		{
			yield return new WaitForSeconds(0.5f);
		}
		count_up.Stop();
		// Destroying the particle object means this countdown can only play once for this object.
		UnityEngine.Object.Destroy(count_up.gameObject);
		time = 0.001f;
		state = GAME_PLAY;
		// Play begins with the preplaced first mover; later waves are spawned by `PlayUpdate`.
		mover[0].running = true;
		mover[0].alien_manager.running = true;
		mover[0].alien_manager.game = this;
	}

	public virtual void Update()
	{
		if (running)
		{
			// While `running` is true, only countdown, play and pause are handled; help and
			// results are handled in the outer branches after `running` becomes false.
			if (state == GAME_PLAY || state == GAME_COUNT)
			{
				// A fresh `PlayUpdate` coroutine is started every frame during countdown or play;
				// it does work only once `state` is `GAME_PLAY`.
				StartCoroutine_Auto(PlayUpdate());
				if (Input.GetMouseButtonDown(0))
				{
					// Unity reports the mouse position from the bottom of the screen, while GUI
					// rects are measured from the top, so y is flipped before hit tests.
					Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if (GuiResources.game_stop.rect.Contains(point))
					{
						GuiResources.game_stop.Start(GuiUtils.GUI_CLICK);
					}
					if (state == GAME_PLAY)
					{
						if (GuiResources.game_weapon_swipe.rect.Contains(point))
						{
							GuiResources.game_weapon_swipe.Start(GuiUtils.GUI_CLICK);
						}
						else if (GuiResources.game_weapon_catcher.rect.Contains(point))
						{
							// Weapon buttons react only while the weapon has uses left, matching
							// `OnGUI`, which hides buttons with a zero count.
							if (weapon_data[1] != 0)
							{
								GuiResources.game_weapon_catcher.Start(GuiUtils.GUI_CLICK);
							}
						}
						else if (GuiResources.game_weapon_thunder.rect.Contains(point) && weapon_data[2] != 0)
						{
							GuiResources.game_weapon_thunder.Start(GuiUtils.GUI_CLICK);
						}
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if (GuiResources.game_stop.rect.Contains(point))
					{
						audio.Play();
						bgm.audio.Stop();
						// Saving the current state lets "no" return to countdown or play,
						// whichever was interrupted.
						pre_state = state;
						state = GAME_STOP;
						for (int i = 0; i < mover_count; i++)
						{
							if (mover[i] != null)
							{
								mover[i].alien_manager.running = false;
							}
						}
						Textures.StartGameStop();
					}
					if (state == GAME_PLAY)
					{
						if (GuiResources.game_weapon_swipe.rect.Contains(point))
						{
							GuiResources.game_weapon_swipe.Start(GuiUtils.GUI_CLICK);
							weapon = 0;
						}
						else if (GuiResources.game_weapon_catcher.rect.Contains(point))
						{
							if (weapon_data[1] != 0)
							{
								SwitchWeapon(1);
							}
						}
						else if (GuiResources.game_weapon_thunder.rect.Contains(point) && weapon_data[2] != 0)
						{
							SwitchWeapon(2);
						}
					}
					// Every button is ended on any release, so a press dragged off a button clears
					// its click look without acting.
					GuiResources.game_weapon_swipe.End();
					GuiResources.game_weapon_catcher.End();
					GuiResources.game_weapon_thunder.End();
					GuiResources.game_stop.End();
				}
			}
			else if (state == GAME_STOP)
			{
				if (Input.GetMouseButtonDown(0))
				{
					Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if (GuiResources.b_yes.rect.Contains(point))
					{
						GuiResources.b_yes.Start(GuiUtils.GUI_CLICK);
					}
					else if (GuiResources.b_no.rect.Contains(point))
					{
						GuiResources.b_no.Start(GuiUtils.GUI_CLICK);
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if (GuiResources.b_yes.rect.Contains(point))
					{
						audio.Play();
						Textures.StopGameStop();
						manager.GameFinished();
					}
					else if (GuiResources.b_no.rect.Contains(point))
					{
						audio.Play();
						bgm.audio.Play();
						Textures.StopGameStop();
						// Movers resume and music restarts; the countdown resumes by itself
						// through its wait loops.
						state = pre_state;
						for (int i = 0; i < mover_count; i++)
						{
							if (mover[i] != null)
							{
								mover[i].alien_manager.running = true;
							}
						}
					}
					GuiResources.b_yes.End();
					GuiResources.b_no.End();
				}
			}
		}
		else if (state == GAME_HELP)
		{
			if (Input.GetMouseButtonUp(0))
			{
				audio.Play();
				state = GAME_NONE;
				// Records that help has been read before `StartGame` resets everything for a new
				// round.
				PlayerPrefs.SetInt(".HELP_READ", Data.YES);
				Textures.StopHelp();
				Textures.StartGame();
				state = GAME_COUNT;
				StartGame();
			}
		}
		else if (state == GAME_CLEARED)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (cleared)
				{
					if (GuiResources.b_back.rect.Contains(point))
					{
						GuiResources.b_back.Start(GuiUtils.GUI_CLICK);
					}
					else if (GuiResources.b_tweet.rect.Contains(point))
					{
						GuiResources.b_tweet.Start(GuiUtils.GUI_CLICK);
					}
				}
				else if (GuiResources.b_failure_back.rect.Contains(point))
				{
					GuiResources.b_failure_back.Start(GuiUtils.GUI_CLICK);
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (cleared)
				{
					if (GuiResources.b_back.rect.Contains(point))
					{
						audio.Play();
						Textures.StopCleared();
						manager.GameFinished();
					}
					else if (GuiResources.b_tweet.rect.Contains(point))
					{
						audio.Play();
						WebMediator.DoTweet(Data.GetTweetStr(time));
					}
				}
				else if (GuiResources.b_failure_back.rect.Contains(point))
				{
					audio.Play();
					Textures.StopCleared();
					manager.GameFinished();
				}
				GuiResources.b_back.End();
				GuiResources.b_tweet.End();
				GuiResources.b_failure_back.End();
			}
		}
	}

	/// <summary>
	/// Spends one use of a weapon, then reselects it through `SwitchWeapon`, which falls back to
	/// swipe (0) if that was the last use.
	/// </summary>
	public virtual void UseWeapon(int index)
	{
		weapon_data[index] -= 1;
		SwitchWeapon(index);
	}

	public virtual void SwitchWeapon(int index)
	{
		// Cancels the action in progress on each mover that is not yet full before the weapon
		// changes.
		for (int i = 0; i < mover_count; i++)
		{
			if (mover[i] != null)
			{
				if (mover[i].alien_manager.alien_count != mover[i].alien_manager.ALIEN_MAX)
				{
					mover[i].alien_manager.Cancel();
				}
			}
		}
		// With no uses left, the catcher arms are hidden and the catcher flag is cleared,
		// whichever weapon was asked for.
		if (weapon_data[index] == 0)
		{
			catcher_arm_l.SetActiveRecursively(false);
			catcher_arm_r.SetActiveRecursively(false);
			catcher = false;
			weapon = 0;
		}
		else
		{
			weapon = index;
		}
	}

	public virtual System.Collections.IEnumerator PlayUpdate()
	{
		if (state == GAME_PLAY)
		{
			// Full movers are stopped and counted, and empty slots are counted too, so the wave is
			// finished when every slot up to `mover_count` is full or empty.
			int finish_count = 0;
			for (int i = 0; i < mover_count; i++)
			{
				if (mover[i] != null)
				{
					if (mover[i].alien_manager.alien_count == mover[i].alien_manager.ALIEN_MAX)
					{
						if (!mover[i].smoke.isPlaying)
						{
							mover[i].smoke.Play();
						}
						mover[i].running = false;
						mover[i].alien_manager.running = false;
						finish_count++;
					}
				}
				else
				{
					finish_count++;
				}
			}
			// The camera follows only the first unfinished mover, moving at 40 units per second
			// and keeping its own z; it stays still while `thunder` is set.
			for (int i = 0; i < mover_count; i++)
			{
				if (mover[i] != null && mover[i].alien_manager.alien_count < mover[i].alien_manager.ALIEN_MAX)
				{
					if (!thunder)
					{
						Vector3 target = new Vector3(mover[i].transform.position.x, mover[i].transform.position.y, UnityEngine.Camera.mainCamera.transform.position.z);
						UnityEngine.Camera.mainCamera.transform.position = Vector3.MoveTowards(UnityEngine.Camera.mainCamera.transform.position, target, 40f * Time.deltaTime);
					}
					break;
				}
			}
			if (finish_count == mover_count)
			{
				for (int i = 0; i < mover_count; i++)
				{
					mover[i] = null;
				}
				mover_info_pos++;
				// Past the last row the round is won: movers stop, the time goes to
				// `Data.UpdateRecord`, a clear sound plays, and after 3 seconds the result screen
				// opens.
				if (mover_info_pos >= mover_info.Length)
				{
					running = false;
					for (int i = 0; i < mover_count; i++)
					{
						if (mover[i] != null)
						{
							mover[i].running = false;
							mover[i].alien_manager.running = false;
						}
					}
					new_record = Data.UpdateRecord(time);
					// The normal clip is kept and restored half a second after the clear sound is
					// started.
					AudioClip tmp_snd = audio.clip;
					audio.clip = (Resources.Load("se/cleared") as AudioClip);
					audio.Play();
					Data.UpdateTotalAlienCount(total_alien_count);
					yield return new WaitForSeconds(2f);
					WebMediator.PreloadNendWeb();
					cleared = true;
					bgm.audio.Stop();
					yield return new WaitForSeconds(1f);
					state = GAME_NONE;
					Textures.StopGame();
					Textures.StartCleared(true, new_record);
					state = GAME_CLEARED;
					yield return new WaitForSeconds(0.5f);
					audio.clip = tmp_snd;
					Resources.UnloadUnusedAssets();
					yield break;
				}
				// The wave counter restarts at 0 and counts up as each mover of the new row is
				// created.
				mover_count = 0;
				int[] info = mover_info[mover_info_pos];
				int index = 0;
				while (index < info.Length && info[index] != Mover.NONE)
				{
					// `Random.Range` on ints excludes the upper bound, so `coef` runs from -5 to 4
					// and shifts x, y and z together.
					int coef = UnityEngine.Random.Range(-5, 5);
					// Layout by index, with coef 0: index 3 gives x = -10 + 20 = 10, y = -5 + 15 =
					// 10 and z = -30; since z is subtracted, the mover is placed 30 units further
					// along z than `mover_default`.
					int x = 0 - index % 2 * 10;
					x += 20 * (index / 2) + coef;
					int y = -5 + index * 5 + coef;
					int z = 0 - index * 10 + coef;
					Vector3 pos = new Vector3(mover_default.position.x + x, mover_default.position.y + y, mover_default.position.z - z);
					if (info[index] == Mover.NORMAL)
					{
						mover[index] = (UnityEngine.Object.Instantiate(prefab, pos, transform.rotation) as Mover);
					}
					else if (info[index] == Mover.MINI)
					{
						mover[index] = (UnityEngine.Object.Instantiate(prefab_mini, pos, transform.rotation) as Mover);
					}
					else if (info[index] == Mover.BIG)
					{
						mover[index] = (UnityEngine.Object.Instantiate(prefab_big, pos, transform.rotation) as Mover);
					}
					mover[index].alien_manager.game = this;
					mover[index].UFO_ID = mover_count;
					mover[index].SetUFOId(mover_count + mover_info_pos * mover_count);
					// Later movers in a row are smaller: index 3 loses 0.3 on each axis from the
					// prefab scale.
					Vector3 scale = mover[index].transform.localScale;
					scale.x -= 0.1f * index;
					scale.y -= 0.1f * index;
					scale.z -= 0.1f * index;
					mover[index].transform.localScale = scale;
					// The movers are parented to this object, so they move with it.
					mover[index].transform.parent = transform;
					mover_count++;
					mover[index].running = true;
					mover[index].alien_manager.running = true;
					index++;
				}
			}
			// Reaching `TIME_MAX` (90 seconds) fails the round: movers run `GoSet`, and after 3
			// seconds the result screen opens with `cleared` still false.
			if (time >= TIME_MAX)
			{
				bgm.audio.Stop();
				for (int i = 0; i < mover_count; i++)
				{
					if (mover[i] != null)
					{
						mover[i].StartCoroutine_Auto(mover[i].GoSet());
					}
				}
				running = false;
				// Clamps the shown time to the limit so it never reads past 90.
				time = TIME_MAX;
				yield return new WaitForSeconds(2f);
				WebMediator.PreloadNendWeb();
				yield return new WaitForSeconds(1f);
				state = GAME_NONE;
				Textures.StopGame();
				Textures.StartCleared(false, false);
				state = GAME_CLEARED;
			}
			else
			{
				time += Time.deltaTime;
			}
		}
		yield break;
	}

	public virtual void OnGUI()
	{
		if (state == GAME_PLAY || state == GAME_STOP || state == GAME_COUNT)
		{
			GuiResources.game_time_back.Draw(Textures.t_game_time_back);
			GuiResources.game_count_back.Draw(Textures.t_game_count_back);
			// The first time digit is drawn only from 10 seconds up, so times under 10 show no
			// leading zero.
			Texture2D[] cur_times = GuiUtils.GetFloatTextures(time);
			if (time >= 10f)
			{
				GuiResources.game_time[0].Draw(cur_times[0]);
			}
			for (int i = 1; i < cur_times.Length; i++)
			{
				GuiResources.game_time[i].Draw(cur_times[i]);
			}
			// Aliens left is the table total minus those counted so far; its digits fill the three
			// count slots.
			int aliens_left = TOTAL_ALIEN - total_alien_count;
			GuiResources.game_count[0].Draw(GuiUtils.GetNumberTexture(aliens_left, 3));
			GuiResources.game_count[1].Draw(GuiUtils.GetNumberTexture(aliens_left, 2));
			GuiResources.game_count[2].Draw(GuiUtils.GetNumberTexture(aliens_left, 1));
			GuiResources.game_stop.Draw(Textures.t_game_stop);
			if (state == GAME_STOP)
			{
				GuiResources.black_back.Draw(Textures.t_black_back);
				GuiResources.game_stop_prompt.Draw(Textures.t_game_stop_prompt);
				GuiResources.b_yes.Draw(Textures.t_b_yes);
				GuiResources.b_no.Draw(Textures.t_b_no);
			}
			// The selected weapon is drawn at full alpha, and the others are drawn at half alpha.
			if (weapon == 0)
			{
				GuiResources.game_weapon_swipe.Draw(Textures.t_game_weapon_swipe);
			}
			else
			{
				GuiResources.game_weapon_swipe.DrawWithColor(new Color(1f, 1f, 1f, 0.5f), Textures.t_game_weapon_swipe);
			}
			if (weapon_data[1] != 0)
			{
				if (weapon == 1)
				{
					GuiResources.game_weapon_catcher.Draw(Textures.t_game_weapon_catcher);
					// The remaining-use count is used as an index into the count images drawn over
					// the catcher button.
					GuiResources.game_weapon_catcher.Draw(Textures.t_game_weapon_count[weapon_data[1]]);
				}
				else
				{
					GuiResources.game_weapon_catcher.DrawWithColor(new Color(1f, 1f, 1f, 0.5f), Textures.t_game_weapon_catcher);
					GuiResources.game_weapon_catcher.DrawWithColor(new Color(1f, 1f, 1f, 0.5f), Textures.t_game_weapon_count[weapon_data[1]]);
				}
			}
			if (weapon_data[2] != 0)
			{
				if (weapon == 2)
				{
					GuiResources.game_weapon_thunder.Draw(Textures.t_game_weapon_thunder);
					GuiResources.game_weapon_thunder.Draw(Textures.t_game_weapon_count[weapon_data[2]]);
				}
				else
				{
					GuiResources.game_weapon_thunder.DrawWithColor(new Color(1f, 1f, 1f, 0.5f), Textures.t_game_weapon_thunder);
					GuiResources.game_weapon_thunder.DrawWithColor(new Color(1f, 1f, 1f, 0.5f), Textures.t_game_weapon_count[weapon_data[2]]);
				}
			}
		}
		else if (state == GAME_CLEARED)
		{
			GuiResources.black_back.Draw(Textures.t_black_back);
			GuiResources.cleared_title.Draw(Textures.t_cleared_title);
			GuiResources.cleared_back.Draw(Textures.t_cleared_back);
			// A clear shows the record time, the back button and the tweet button; a failure shows
			// only its own back button.
			if (cleared)
			{
				GuiResources.cleared_record.Draw(Textures.t_cleared_record);
				GuiResources.b_back.Draw(Textures.t_b_back);
				GuiResources.b_tweet.Draw(Textures.t_b_tweet);
				Texture2D[] textures = GuiUtils.GetFloatTextures(time);
				if (time >= 10f)
				{
					GuiResources.cleared_time[0].Draw(textures[0]);
				}
				for (int i = 1; i < textures.Length; i++)
				{
					GuiResources.cleared_time[i].Draw(textures[i]);
				}
			}
			else
			{
				GuiResources.b_failure_back.Draw(Textures.t_b_back);
			}
		}
		else if (state == GAME_HELP)
		{
			GuiResources.black_back.Draw(Textures.t_black_back);
			GuiResources.help.Draw(Textures.t_help);
		}
	}
}
