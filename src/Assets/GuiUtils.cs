/*
 * Wraps one screen rectangle with an optional per-draw effect: Start selects blinking or click
 * shading, each Draw with a texture advances it and tints GUI.color for that one texture, and End
 * resets it. Static helpers turn integers and times into digit textures from Textures.t_num.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiUtils
{

	/// <summary>
	/// Left at its default 0, the idle state.
	/// </summary>
	[NonSerialized]
	public static int GUI_NONE;
	[NonSerialized]
	public static int GUI_BRINK = 1;
	[NonSerialized]
	public static int GUI_CLICK = 2;

	public int running;
	public float count;
	public Color change_color;
	public Rect running_rect;
	public Rect rect_ignore;
	public Rect rect;

	public GuiUtils(float left, float top, float width, float height)
	{
		running = GUI_NONE;
		rect_ignore = new Rect(0, 0, 0, 0);
		rect = new Rect(left, top, width, height);
	}

	public virtual void Start(int running)
	{
		// End zeroes count, so restarting an effect replays it from the beginning.
		End();
		this.running = running;
	}

	public virtual void Draw(Texture2D texture)
	{
		if (texture != null)
		{
			Color tmp = GUI.color;

			if (running == GUI_BRINK)
			{
				Brink();
			}
			else if (running == GUI_CLICK)
			{
				Click();
			}

			GUI.DrawTexture(rect, texture);

			// Restoring the saved colour keeps an effect's tint from carrying into later GUI
			// calls.
			GUI.color = tmp;
		}
	}

	public virtual void DrawWithColor(Color color, Texture2D texture)
	{
		// While an effect runs, Brink or Click overwrites GUI.color, so the given colour applies
		// only when idle.
		Color tmp = GUI.color;
		GUI.color = color;

		Draw(texture);

		GUI.color = tmp;
	}

	public virtual void End()
	{
		running = GUI_NONE;
		count = 0;
	}

	public virtual void Brink()
	{
		// Alpha rises from 0 to 1 over count 0–1, holds at 1 until 1.5, then falls to 0 by 2;
		// count 1.75 gives 0.5. At 0.008 per draw, one cycle spans 250 draws.
		float frame = count % 2;
		if (frame < 1)
		{
			change_color = new Color(1, 1, 1, frame);
		}
		else if (frame < 1.5f)
		{
			change_color = new Color(1, 1, 1, 1);
		}
		else
		{
			change_color = new Color(1, 1, 1, (2 - frame) * 2);
		}
		count += 0.008f;

		GUI.color = change_color;
	}

	public virtual void Click()
	{
		// Grey tint whose alpha starts at 0.3 and rises 0.01 per draw, reaching 1 after 70 draws.
		float frame = count + 0.3f;
		change_color = new Color(0.8f, 0.8f, 0.8f, frame);
		count += 0.01f;

		GUI.color = change_color;
	}

	/// <summary>
	/// digit 1 is the ones place and 4 the thousands. Higher places return null when the number is
	/// too small, so leading zeros are not drawn: 47 gives 7, 4 and null for digits 1–3. Any other
	/// digit value also gives null.
	/// </summary>
	public static Texture2D GetNumberTexture(int number, int digit)
	{
		int num = -1;

		if (digit == 1)
		{
			num = number % 10;
		}
		else if (digit == 2)
		{
			if (number >= 10)
			{
				num = number / 10 % 10;
			}
		}
		else if (digit == 3)
		{
			if (number >= 100)
			{
				num = number / 100 % 10;
			}
		}
		else if (digit == 4)
		{
			if (number >= 1000)
			{
				num = number / 1000 % 10;
			}
		}

		return num != -1 ? Textures.t_num[num] : null;
	}

	public static Texture2D[] GetFloatTextures(float number)
	{
		Texture2D[] textures = new Texture2D[6];
		// Rounds to thousandths; indexes 0–1 get the integer part, 2 the dot and 3–5 the decimals.
		float record = (float)Math.Round(number * 1000);

		textures[2] = Textures.t_num_dot;

		int int_number = 0, dicimal = 0;
		// Below 1000 the rounded value is all decimals: 0.042 becomes 42 and is drawn as 00.042.
		if (record < 1000)
		{
			if (record < 100)
			{
				int_number = (int)record;
			}
			else if (record < 1000)
			{
				int_number = (int)(record);
			}

			textures[0] = Textures.t_num[0];
			textures[1] = Textures.t_num[0];
			textures[3] = Textures.t_num[int_number / 100 % 10];
			textures[4] = Textures.t_num[int_number / 10 % 10];
			textures[5] = GetNumberTexture(int_number, 1);
		}
		else if (record < 100000)
		{
			if (record < 10000)
			{
				// 12.3456 rounds to 12346 and splits into 12 and 346, drawn as 12.346; below 10000
				// the tens place is an explicit zero.
				int_number = (int)(record / 1000);
				dicimal = (int)(record % 1000);
				textures[0] = Textures.t_num[0];
			}
			else if (record < 100000)
			{
				int_number = (int)(record / 1000);
				dicimal = (int)(record % 1000);
				textures[0] = GetNumberTexture(int_number, 2);
			}

			textures[1] = GetNumberTexture(int_number, 1);

			// Pads the decimals to three places: 3.05 leaves 50 and draws as 03.050.
			if (dicimal < 10)
			{
				textures[3] = Textures.t_num[0];
				textures[4] = Textures.t_num[0];
				textures[5] = GetNumberTexture(dicimal, 1);
			}
			else if (dicimal < 100)
			{
				textures[3] = Textures.t_num[0];
				textures[4] = GetNumberTexture(dicimal, 2);
				textures[5] = GetNumberTexture(dicimal, 1);
			}
			else
			{
				textures[3] = GetNumberTexture(dicimal, 3);
				textures[4] = GetNumberTexture(dicimal, 2);
				textures[5] = GetNumberTexture(dicimal, 1);
			}
		}

		// From 100000 up, only the dot is set; Draw skips the null entries.
		return textures;
	}
}
