/*
 * These tests call Data, GuiUtils and Textures directly, with no Host start. Parallel runs are
 * switched off for the whole assembly because Player, Data and the console are statics the tests
 * share and change.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules that need no scene: the record string, the levels, the digit textures and the blink.
public class RulesTests
{
	[Theory]
	[InlineData(42.195f, "42.195")]
	[InlineData(5.03f, "05.030")]
	[InlineData(7.004f, "07.004")]
	[InlineData(0.5f, "00.500")]
	[InlineData(32.1f, "32.100")]
	public void RecordGoesToTextAndBack(float record, string text)
	{
		Assert.Equal(text, Data.RecordFloatToStr(record));
		// Three decimals, and a time under 10 gets a leading zero: 5.03 gives "05.030" and back.
		Assert.Equal(record, Data.RecordStrToFloat(text), 3);
		Assert.Equal(text, Data.RecordFloatToStr(Data.RecordStrToFloat(text)));
	}

	/// <summary>
	/// At 4000 the level is 3 with 5000 left, so level 4 begins at 9000, the next row; at 17000
	/// nothing is left.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 1000, 0, 0)]
	[InlineData(999, 1, 1, 0, 0)]
	[InlineData(1000, 2, 3000, 1, 0)]
	[InlineData(4000, 3, 5000, 3, 0)]
	[InlineData(9000, 4, 8000, 3, 1)]
	[InlineData(17000, 5, 0, 3, 3)]
	public void LevelFollowsTheAliensLifted(int total, int level, int reminder, int catcher, int thunder)
	{
		// A fresh array per case, so the uses checked come from these calls and not from an
		// earlier case.
		Data.weapon = new int[Data.WEAPON_COUNT];
		Data.total_alien_count = total;
		Assert.Equal(level, Data.GetLevel());
		Assert.Equal(reminder, Data.GetNextLevelReminder());
		Assert.Equal(new[] { 0, catcher, thunder }, Data.weapon);
	}

	[Fact]
	public void NumberTexturesLeaveLeadingDigitsBlank()
	{
		Textures.Init();
		// Places count from 1 at the ones digit: place 1 of 145 is 5 and place 3 is 1.
		Assert.Equal("num_5", GuiUtils.GetNumberTexture(145, 1).name);
		Assert.Equal("num_1", GuiUtils.GetNumberTexture(145, 3).name);
		// A place beyond the number's digits gives null, drawn as a blank.
		Assert.Null(GuiUtils.GetNumberTexture(145, 4));
		Assert.Equal("num_0", GuiUtils.GetNumberTexture(1000, 2).name);
	}

	[Fact]
	public void BlinkFadesInHoldsThenFadesOutBeforeItStartsAgain()
	{
		GuiUtils blink = new GuiUtils(0, 0, 10, 10);
		blink.Start(GuiUtils.GUI_BRINK);
		Texture2D texture = new Texture2D();
		float[] alpha = new float[250];
		for (int frame = 0; frame < alpha.Length; frame++)
		{
			blink.Draw(texture);
			alpha[frame] = blink.change_color.a;
		}
		// Each Draw moves the blink one step: half at frame 62, full at 150, half again at 218,
		// near zero by 249.
		Assert.Equal(0.5f, alpha[62], 1);
		Assert.Equal(1, alpha[150]);
		Assert.Equal(0.5f, alpha[218], 1);
		Assert.True(alpha[249] < 0.05f);
	}

	[Theory]
	[InlineData(42.195f, "4,2,dot,1,9,5")]
	[InlineData(5.03f, "0,5,dot,0,3,0")]
	[InlineData(0.05f, "0,0,dot,0,5,0")]
	[InlineData(32.1f, "3,2,dot,1,0,0")]
	public void TimeTexturesShowEveryDigit(float time, string digits)
	{
		Textures.Init();
		Texture2D[] textures = GuiUtils.GetFloatTextures(time);
		// A null texture would show as an empty entry through ?.
		Assert.Equal(digits, string.Join(",", System.Array.ConvertAll(textures, texture => texture?.name.Substring(4))));
	}
}
