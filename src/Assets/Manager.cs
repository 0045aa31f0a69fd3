/*
 * Runs the title and weapon-selection screens and hands play off to an instantiated Game prefab.
 * Start loads the data, textures and GuiResources layouts. Update matches taps against those
 * rectangles and changes state. OnGUI draws the screen that state selects. Each switch passes
 * through STATE_NONE while Textures swaps the texture sets, then sets the new state.
 */
using System;
using UnityEngine;

[Serializable]
public class Manager : MonoBehaviour
{

	/// <summary>
	/// Default 0, which no branch in Update or OnGUI matches.
	/// </summary>
	[NonSerialized]
	public static int STATE_NONE;
	[NonSerialized]
	public static int STATE_TITLE = 1;
	[NonSerialized]
	public static int STATE_GAME = 2;
	[NonSerialized]
	public static int STATE_WEAPON = 3;

	public Manager()
	{
		state = STATE_NONE;
	}

	public int state;
	public Game game;
	public Vector3 default_camera_pos;
	[NonSerialized]
	public static int weapon_pos;

	public virtual void Start()
	{
		Resources.UnloadUnusedAssets();
		Data.Init();
		Textures.Init();
		Textures.StartTitle();
		GuiResources.Init();

		state = STATE_TITLE;

		WebMediator.Install();
		WebMediator.Show();

		// Saved so that GameFinished can put the camera back after play.
		default_camera_pos = Camera.mainCamera.transform.position;
	}

	public virtual void Update()
	{
		//バックキーにEscapeが使用されている
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			if (state == STATE_GAME)
			{
				GameFinished();
			}
			else if (state == STATE_WEAPON)
			{
				StopWeapon();
			}
			else if (state == STATE_TITLE)
			{
				WebMediator.Quit();
			}
		}


		//タップイベント(タイトル)
		if (state == STATE_TITLE)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Input.mousePosition has its origin at the bottom left while GUI rects use the
				// top left, so y is flipped before hit testing.
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				// A press only starts the click shading on the button under the finger; the action
				// waits for the release.
				if (GuiResources.title_start.rect.Contains(point))
				{
					GuiResources.title_start.Start(GuiUtils.GUI_CLICK);
				}
				else if (GuiResources.title_prom.rect.Contains(point))
				{
					GuiResources.title_prom.Start(GuiUtils.GUI_CLICK);
				}
				else if (GuiResources.title_weapon.rect.Contains(point))
				{
					GuiResources.title_weapon.Start(GuiUtils.GUI_CLICK);
				}
				else if (GuiResources.title_appc.rect.Contains(point))
				{
					GuiResources.title_appc.Start(GuiUtils.GUI_CLICK);
				}
				else if (GuiResources.title_self.rect.Contains(point))
				{
					GuiResources.title_self.Start(GuiUtils.GUI_CLICK);
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				// An action fires only if the release lands inside a button; all five effects are
				// ended afterwards, whether or not one fired.
				if (GuiResources.title_start.rect.Contains(point))
				{
					audio.Play();
					//ゲーム開始
					WebMediator.Hide();
					state = STATE_NONE;

					// The loaded "game" prefab becomes a child of this object and receives this
					// Manager in its manager field.
					GameObject game_object = UnityEngine.Object.Instantiate(Resources.Load("game")) as GameObject;
					game = (Game)game_object.GetComponent("Game");
					game.transform.parent = this.transform;
					game.manager = this;

					Textures.StopTitle();
					state = STATE_GAME;

					Textures.StartHelp();
					game.StartHelp();
				}
				else if (GuiResources.title_prom.rect.Contains(point))
				{
					audio.Play();
					Application.OpenURL(Data.GetPromLink(Data.prom_icon));
				}
				else if (GuiResources.title_weapon.rect.Contains(point))
				{
					//武器のタップ
					audio.Play();
					StartWeapon();
				}
				else if (GuiResources.title_appc.rect.Contains(point))
				{
					//「アプリセレクション」のタップ
					audio.Play();
					WebMediator.ShowAppC();
				}
				else if (GuiResources.title_self.rect.Contains(point))
				{
					//「自社アプリ」のタップ
					audio.Play();
					Application.OpenURL("market://search?q=pub:MIVERA");
				}

				GuiResources.title_start.End();
				GuiResources.title_prom.End();
				GuiResources.title_weapon.End();
				GuiResources.title_appc.End();
				GuiResources.title_self.End();
			}
		}
		//タップイベント(武器)
		else if (state == STATE_WEAPON)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (GuiResources.weapon_prev.rect.Contains(point))
				{
					if (weapon_pos != 0)
					{
						GuiResources.weapon_prev.Start(GuiUtils.GUI_CLICK);
					}
				}
				else if (GuiResources.weapon_next.rect.Contains(point))
				{
					// Next responds only while weapon_pos is below both LEVEL.MAX and
					// Data.GetLevel(): with level 2 the player steps 0, 1, 2 and stops. The same
					// test guards press, release and drawing, so the arrow is hidden exactly when
					// it would not respond.
					int level = Data.GetLevel();
					if (weapon_pos < (int)Data.LEVEL.MAX && level > weapon_pos)
					{
						GuiResources.weapon_next.Start(GuiUtils.GUI_CLICK);
					}
				}
				else if (GuiResources.weapon_back.rect.Contains(point))
				{
					GuiResources.weapon_back.Start(GuiUtils.GUI_CLICK);
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				Vector3 point = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (GuiResources.weapon_prev.rect.Contains(point))
				{
					if (weapon_pos != 0)
					{
						//左ボタン
						audio.Play();
						weapon_pos--;
						Textures.ChangeWeapon(weapon_pos);
					}
				}
				else if (GuiResources.weapon_next.rect.Contains(point))
				{
					int level = Data.GetLevel();
					if (weapon_pos < (int)Data.LEVEL.MAX && level > weapon_pos)
					{
						//右ボタン
						audio.Play();
						weapon_pos++;
						Textures.ChangeWeapon(weapon_pos);
					}
				}
				else if (GuiResources.weapon_back.rect.Contains(point))
				{
					audio.Play();

					StopWeapon();
				}

				GuiResources.weapon_prev.End();
				GuiResources.weapon_next.End();
				GuiResources.weapon_back.End();
			}
		}
	}

	public virtual void GameFinished()
	{
		// The state check makes a second call, or a call from another screen, do nothing.
		if (state == STATE_GAME)
		{
			UnityEngine.Object.Destroy(game.gameObject);
			game = null;
			state = STATE_NONE;

			Textures.StopGame();
			Textures.StopGameStop();
			Textures.StopCleared();
			// Runs after the game textures are stopped and before the title textures load.
			Resources.UnloadUnusedAssets();

			Textures.StartTitle();

			state = STATE_TITLE;

			WebMediator.RemoveNendWeb();
			WebMediator.Show();

			Camera.mainCamera.transform.position = default_camera_pos;
		}
	}

	public virtual void StartWeapon()
	{
		WebMediator.Hide();
		weapon_pos = 0;
		state = STATE_NONE;

		Textures.StopTitle();
		Textures.StartWeapon();

		state = STATE_WEAPON;
	}

	public virtual void StopWeapon()
	{
		WebMediator.Show();
		state = STATE_NONE;

		Textures.StopWeapon();
		Textures.StartTitle();

		state = STATE_TITLE;
	}

	public virtual void OnGUI()
	{
		if (state == STATE_TITLE)
		{
			GuiResources.title.Draw(Textures.t_title);
			GuiResources.title_record.Draw(Textures.t_title_record);

			GuiResources.title_start.Draw(Textures.t_title_start);
			GuiResources.title_prom.Draw(Textures.t_title_prom);
			GuiResources.title_weapon.Draw(Textures.t_title_weapon);

			GuiResources.title_appc.Draw(Textures.t_title_appc);
			GuiResources.title_self.Draw(Textures.t_title_self);

			// Shown only below Game.TIME_MAX; the tens slot is skipped under 10, so 3.5 draws as
			// 3.500 rather than 03.500.
			if (Data.record < Game.TIME_MAX)
			{
				Texture2D[] textures = GuiUtils.GetFloatTextures(Data.record);

				if (Data.record >= 10)
				{
					GuiResources.title_record_time[0].Draw(textures[0]);
				}

				for (int i = 1; i < textures.Length; i++)
				{
					GuiResources.title_record_time[i].Draw(textures[i]);
				}
			}
		}
		else if (state == STATE_WEAPON)
		{
			GuiResources.weapon_title.Draw(Textures.t_weapon_title);
			GuiResources.weapon_desc.Draw(Textures.t_weapon_desc);

			if (weapon_pos != 0)
			{
				GuiResources.weapon_prev.Draw(Textures.t_b_prev);
			}
			int level = Data.GetLevel();
			if (weapon_pos < (int)Data.LEVEL.MAX && level > weapon_pos)
			{
				GuiResources.weapon_next.Draw(Textures.t_b_next);
			}
			GuiResources.weapon_back.Draw(Textures.t_b_back);


			GuiResources.weapon_level_back.Draw(Textures.t_weapon_level_back);
			// Only the ones digit of the level is drawn.
			GuiResources.weapon_level.Draw(GuiUtils.GetNumberTexture(level, 1));

			GuiResources.weapon_nlevel_back.Draw(Textures.t_weapon_nlevel_back);
			// Unused leading places come back null, so the four-digit display shows no leading
			// zeros.
			int next_level = Data.GetNextLevelReminder();

			for (int i = 0; i < GuiResources.weapon_nlevel.Length; i++)
			{
				GuiResources.weapon_nlevel[i].Draw(GuiUtils.GetNumberTexture(next_level, i + 1));
			}
		}
	}

	public virtual void Main()
	{
	}
}
