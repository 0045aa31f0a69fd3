/*
 * Computes, once, the screen rectangles of the GUI images and buttons from the current Screen size
 * and stores each in a static GuiUtils slot that other code draws into and hit-tests against. Init
 * works in GUI coordinates with the origin at the top left. Many rectangles are placed relative to
 * earlier ones (title_record, title_start, game_stop, cleared_back, weapon_back and others), so
 * the statements must keep their order. Nothing recomputes the rectangles if the screen size
 * changes after Init has run.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiResources : MonoBehaviour
{

	[NonSerialized]
	public static GuiUtils title;
	[NonSerialized]
	public static GuiUtils title_start;
	[NonSerialized]
	public static GuiUtils title_weapon;
	[NonSerialized]
	public static GuiUtils title_appc;
	[NonSerialized]
	public static GuiUtils title_self;
	[NonSerialized]
	public static GuiUtils title_record;
	[NonSerialized]
	public static GuiUtils title_prom;
	[NonSerialized]
	public static GuiUtils help;

	[NonSerialized]
	public static GuiUtils game_time_back;
	[NonSerialized]
	public static GuiUtils game_count_back;
	[NonSerialized]
	public static GuiUtils game_stop;

	[NonSerialized]
	public static GuiUtils game_weapon_swipe;
	[NonSerialized]
	public static GuiUtils game_weapon_catcher;
	[NonSerialized]
	public static GuiUtils game_weapon_thunder;

	[NonSerialized]
	public static GuiUtils black_back;
	[NonSerialized]
	public static GuiUtils game_stop_prompt;
	[NonSerialized]
	public static GuiUtils b_yes;
	[NonSerialized]
	public static GuiUtils b_no;

	[NonSerialized]
	public static GuiUtils cleared_title;
	[NonSerialized]
	public static GuiUtils cleared_back;
	[NonSerialized]
	public static GuiUtils cleared_record;
	[NonSerialized]
	public static GuiUtils b_back;
	[NonSerialized]
	public static GuiUtils b_failure_back;
	[NonSerialized]
	public static GuiUtils b_tweet;

	[NonSerialized]
	public static GuiUtils weapon_title;
	[NonSerialized]
	public static GuiUtils weapon_desc;
	[NonSerialized]
	public static GuiUtils weapon_prev;
	[NonSerialized]
	public static GuiUtils weapon_next;
	[NonSerialized]
	public static GuiUtils weapon_back;
	[NonSerialized]
	public static GuiUtils weapon_level_back;
	[NonSerialized]
	public static GuiUtils weapon_level;
	[NonSerialized]
	public static GuiUtils weapon_nlevel_back;

	/// <summary>
	/// Six slots per time display match the six textures from GuiUtils.GetFloatTextures: two
	/// integer digits, the dot and three decimals.
	/// </summary>
	[NonSerialized]
	public static GuiUtils[] title_record_time = new GuiUtils[6];
	[NonSerialized]
	public static GuiUtils[] game_time = new GuiUtils[6];
	[NonSerialized]
	public static GuiUtils[] game_count = new GuiUtils[3];
	[NonSerialized]
	public static GuiUtils[] cleared_time = new GuiUtils[6];
	/// <summary>
	/// Index i shows digit i+1 counted from the right, so Init fills this array from index 3 at the
	/// left down to 0 at the right.
	/// </summary>
	[NonSerialized]
	public static GuiUtils[] weapon_nlevel = new GuiUtils[4];

	/// <summary>
	/// Must run before any OnGUI drawing or hit test reads these fields; Manager.Start calls it
	/// after loading the textures.
	/// </summary>
	public static void Init()
	{
		int width = Screen.width;
		int height = Screen.height;
		int width_center = width / 2;
		int height_center = height / 2;
		// ad_height is kept clear above the title image and below the bottom buttons of the game
		// and weapon screens.
		float ad_height = height * 0.1041f;
		// Integer division: a 960-pixel-tall screen gives 12, and later expressions such as
		// padding / 2 also truncate (13 / 2 = 6).
		int padding = height / 80;
		Size size;

		//タイトル
		size = Size.GetRectByWidth(640, 960);
		title = new GuiUtils
		(
			0,
			ad_height,
			size.w,
			size.h
		);
		//記録
		size = Size.GetRectByWidth(444, 68);
		title_record = new GuiUtils
		(
			0,
			height_center + padding,
			size.w,
			size.h
		);
		// Digits are half the record band's height at a 25:40 width-to-height ratio and start at
		// its horizontal middle; a band 68 high gives digits 34 by 21.25, placed 17 below its top.
		float record_time_height = title_record.rect.height * 0.5f;
		float record_time_width = record_time_height * (25f / 40f);
		float record_time_top = title_record.rect.yMin + title_record.rect.height * 0.25f;
		float record_time_left = title_record.rect.width / 2f;
		title_record_time[0] = new GuiUtils
		(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);
		// Each following digit sits directly to the right of the previous one, with no gap.
		for (int i = 1; i < 6; i++)
		{
			record_time_left += record_time_width;
			title_record_time[i] = new GuiUtils
			(
				record_time_left,
				record_time_top,
				record_time_width,
				record_time_height
			);
		}
		//新記録ボタン
		size = Size.GetRectByWidth(100, 138);
		// record_time_left and record_time_top are reused as scratch positions for the widgets
		// below; title_self, for one, reuses the top that title_appc set.
		record_time_left = padding;
		record_time_top = title_record.rect.yMin - padding * 2f - size.h;
		title_prom = new GuiUtils
		(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		//スタート
		size = Size.GetRectByWidth(419, 118);
		// A negative left pushes the start button padding*2 pixels past the left screen edge.
		record_time_left = -(padding * 2);
		record_time_top = title_record.rect.yMin + title_record.rect.height + padding * 2;
		title_start = new GuiUtils
		(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		//武器
		size = Size.GetRectByWidth(190, 110);
		record_time_left = title_start.rect.xMin + title_start.rect.width - padding;
		// Centres the weapon button vertically on the start button, lowered by padding/2,
		// overlapping its right edge by padding.
		record_time_top = title_start.rect.yMin + title_start.rect.height / 2 - size.h / 2 + padding / 2;
		title_weapon = new GuiUtils
		(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		//さらにゲームを楽しもう
		size = Size.GetRectByWidth(288, 139);
		// title_appc ends and title_self begins at width_center, so the two share one row directly
		// under the start button.
		record_time_left = width_center - size.w;
		record_time_top = title_start.rect.yMin + title_start.rect.height;
		title_appc = new GuiUtils
		(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		//自社アプリ
		title_self = new GuiUtils
		(
			width_center,
			record_time_top,
			size.w,
			size.h
		);
		//遊び方
		float help_height = (height - ad_height) * 0.9f;
		float help_width = help_height * 0.666f;
		// Help takes 90% of the height above ad_height at a 0.666 width ratio; the 5% top offset
		// centres it within that band.
		help = new GuiUtils
		(
			width_center - help_width / 2,
			(height - ad_height) * 0.05f,
			help_width,
			help_height
		);

		//ゲーム中
		size = Size.GetRectByWidth(309, 69);
		game_time_back = new GuiUtils(
			0,
			padding,
			size.w,
			size.h
		);
		// Time digits are centred vertically on the panel and start 1/3.8 of the panel width in
		// from its left edge.
		size = Size.GetRectByWidth(25, 40);
		record_time_top = game_time_back.rect.yMin + game_time_back.rect.height / 2 - size.h / 2;
		record_time_left = game_time_back.rect.xMin + game_time_back.rect.width / 3.8f;

		game_time[0] = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		for (int i = 1; i < 6; i++)
		{
			record_time_left += size.w;
			game_time[i] = new GuiUtils(
				record_time_left,
				record_time_top,
				size.w,
				size.h
			);
		}

		size = Size.GetRectByWidth(226, 69);
		game_count_back = new GuiUtils(
			width - size.w,
			padding,
			size.w,
			size.h
		);
		size = Size.GetRectByWidth(25, 40);
		record_time_top = game_count_back.rect.yMin + game_count_back.rect.height / 2 - size.h / 2;
		record_time_left = game_count_back.rect.xMin + game_count_back.rect.width / 3;
		game_count[0] = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		record_time_left += size.w;
		game_count[1] = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		record_time_left += size.w;
		game_count[2] = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		//ゲーム終了
		size = Size.GetRectByWidth(86, 69);
		// game_stop sits in the bottom-right corner, padding above the ad_height strip.
		game_stop = new GuiUtils(
			width - size.w,
			height - ad_height - padding - size.h,
			size.w,
			size.h
		);

		//武器ボタン
		size = Size.GetRectByWidth(85, 80);
		// The three weapon buttons share game_stop's bottom edge and are spaced by padding from
		// the left: x = padding, 2*padding + w, 3*padding + 2w.
		record_time_top = game_stop.rect.yMin + game_stop.rect.height - size.h;

		game_weapon_swipe = new GuiUtils(
			padding,
			record_time_top,
			size.w,
			size.h
		);
		game_weapon_catcher = new GuiUtils(
			padding * 2 + size.w,
			record_time_top,
			size.w,
			size.h
		);
		game_weapon_thunder = new GuiUtils(
			padding * 3 + size.w * 2,
			record_time_top,
			size.w,
			size.h
		);

		//ゲーム終了confirm＞背景
		size = Size.GetRectByWidth(640, 1200);
		black_back = new GuiUtils(
			width_center - size.w / 2,
			height_center - size.h / 2,
			size.w,
			size.h
		);
		size = Size.GetRectByWidth(511, 337);
		game_stop_prompt = new GuiUtils(
			width_center - size.w / 2,
			height_center - size.h / 2,
			size.w,
			size.h
		);
		size = Size.GetRectByWidth(176, 67);
		// Buttons start 1/1.7 (about 59%) of the way down the prompt; yes ends padding/2 left of
		// the centre line and no starts padding right of it.
		record_time_top = game_stop_prompt.rect.yMin + game_stop_prompt.rect.height / 1.7f;
		record_time_left = width_center - padding / 2 - size.w;
		b_yes = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
		record_time_left = width_center + padding;
		b_no = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		//ゲームClear
		size = Size.GetRectByWidth(640, 68);
		cleared_title = new GuiUtils(
			0,
			padding,
			size.w,
			size.h
		);
		float cleared_back_width = width;
		float height_width_ratio = 1f * height / (1f * width);
		// On screens less than 1.6 times as tall as they are wide, the cleared panel loses a fifth
		// of the width: 768x1024 gives ratio 1.33, so width 768 - 153 = 615 and height 553.5,
		// while 800x1280 is exactly 1.6 and keeps 800.
		if (height_width_ratio < 1.6f)
		{
			cleared_back_width = width - (width / 5);
		}
		float cleared_back_height = cleared_back_width * 0.9f;
		record_time_top = 0;
		cleared_back = new GuiUtils(
			width_center - cleared_back_width / 2,
			record_time_top,
			cleared_back_width,
			cleared_back_height
		);


		// The record area is 53.125% of the panel width, centred vertically on the panel and
		// shifted right by padding.
		cleared_back_width = cleared_back.rect.width * 0.53125f;
		cleared_back_height = cleared_back_width * 0.3068f;
		record_time_top = cleared_back.rect.yMin + cleared_back.rect.height / 2 - cleared_back_height / 2;
		cleared_record = new GuiUtils(
			width_center - cleared_back_width / 2 + padding,
			record_time_top,
			cleared_back_width,
			cleared_back_height
		);

		// Cleared digits are 40% of the record area's height, placed padding/1.5 below it,
		// starting a fifth of its width in.
		record_time_height = cleared_record.rect.height * 0.4f;
		record_time_width = record_time_height * (25f / 40f);
		record_time_top = cleared_record.rect.yMin + cleared_record.rect.height + padding / 1.5f;
		record_time_left = cleared_record.rect.xMin + cleared_record.rect.width / 5;
		cleared_time[0] = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);
		for (int i = 1; i < 6; i++)
		{
			record_time_left += record_time_width;
			cleared_time[i] = new GuiUtils(
				record_time_left,
				record_time_top,
				record_time_width,
				record_time_height
			);
		}

		// b_back and b_tweet share a size of 27.5% of the panel width, 2.1 button heights above
		// the panel bottom; b_back ends padding/2 right of centre and b_tweet starts padding after
		// that.
		cleared_back_width = cleared_back.rect.width * 0.275f;
		cleared_back_height = cleared_back_width * 0.3806f;
		record_time_top = cleared_back.rect.yMin + cleared_back.rect.height - cleared_back_height * 2.1f;
		record_time_left = width_center - cleared_back_width + padding / 2;
		b_back = new GuiUtils(
			record_time_left,
			record_time_top,
			cleared_back_width,
			cleared_back_height
		);
		record_time_left = width_center + padding + padding / 2;
		b_tweet = new GuiUtils(
			record_time_left,
			record_time_top,
			cleared_back_width,
			cleared_back_height
		);

		// b_failure_back keeps that size but is centred horizontally and sits higher, 2.63 button
		// heights above the panel bottom.
		record_time_top = cleared_back.rect.yMin + cleared_back.rect.height - cleared_back_height * 2.63f;
		record_time_left = width_center - cleared_back_width / 2;
		b_failure_back = new GuiUtils(
			record_time_left,
			record_time_top,
			cleared_back_width,
			cleared_back_height
		);

		//武器タイトル
		size = Size.GetRectByWidth(384, 100);
		record_time_top = padding;
		record_time_left = width_center - size.w / 2;
		weapon_title = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		// 戻る
		size = Size.GetRectByWidth(176, 67);
		// weapon_back sits padding above the ad_height strip; the two level backgrounds then stack
		// upward from it, each padding above the one below.
		record_time_top = height - padding - size.h - ad_height;
		record_time_left = padding;

		weapon_back = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		// レベル背景
		size = Size.GetRectByWidth(614, 78);
		record_time_top = weapon_back.rect.yMin - padding - size.h;
		weapon_nlevel_back = new GuiUtils(
			0,
			record_time_top,
			size.w,
			size.h
		);

		size = Size.GetRectByWidth(304, 78);
		record_time_top = weapon_nlevel_back.rect.yMin - padding - size.h;
		weapon_level_back = new GuiUtils(
			0,
			record_time_top,
			size.w,
			size.h
		);
		// Level digits are sized from size.h of the level background: 60% of it tall, at 25:40,
		// and 20% of it down from the top.
		record_time_height = size.h * 0.6f;
		record_time_width = record_time_height * (25f / 40f);
		record_time_top = weapon_nlevel_back.rect.yMin + size.h * 0.2f;
		// Next-level digits start 11/18 of the background width in, thousands place first.
		record_time_left = weapon_nlevel_back.rect.width / 18 * 11;
		weapon_nlevel[3] = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);
		record_time_left += record_time_width;
		weapon_nlevel[2] = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);
		record_time_left += record_time_width;
		weapon_nlevel[1] = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);
		record_time_left += record_time_width;
		weapon_nlevel[0] = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);

		record_time_top = weapon_level_back.rect.yMin + size.h * 0.2f;
		record_time_left = weapon_level_back.rect.width / 10 * 7;
		weapon_level = new GuiUtils(
			record_time_left,
			record_time_top,
			record_time_width,
			record_time_height
		);

		// 説明
		size = Size.GetRectByWidth(550, 474);
		// Centres the description vertically on the midpoint between weapon_title's height and the
		// top of the level background.
		record_time_top = (weapon_title.rect.height + weapon_level_back.rect.yMin) / 2 - size.h / 2;
		record_time_left = width_center - size.w / 2;
		weapon_desc = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);

		size = Size.GetRectByWidth(86, 78);
		// The prev and next arrows sit at the left and right screen edges, centred vertically on
		// the description.
		record_time_top = weapon_desc.rect.yMin + weapon_desc.rect.height / 2 - size.h / 2;
		weapon_prev = new GuiUtils(
			0,
			record_time_top,
			size.w,
			size.h
		);
		record_time_left = width - size.w;
		weapon_next = new GuiUtils(
			record_time_left,
			record_time_top,
			size.w,
			size.h
		);
	}

	public virtual void Main()
	{

	}
}
