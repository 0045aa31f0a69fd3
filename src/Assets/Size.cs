/*
 * Scales UI rectangles laid out on a 640×960 reference to the current screen, fitting by width or
 * by height. Constructing any Size re-measures the screen and updates the static ratio_type that
 * GetRect reads.
 */
using System;

[Serializable]
public class Size {
	public float w;
	public float h;
	public float wh;
	public float hh;
	public Size( float w, float h ) {
		this.w = w;
		this.h = h;
		this.wh = w/2;
		this.hh = h/2;
		float screen_ratio = (float)UnityEngine.Screen.width/UnityEngine.Screen.height;
		// Screens relatively wider than about 2:3 scale by height; narrower ones scale by width.
		ratio_type = screen_ratio > SAMPLE_RATIO ? RATIO_TYPE.HEIGHT : RATIO_TYPE.WIDTH;
	}
	[NonSerialized]
	public static int SAMPLE_WIDTH = 640;
	[NonSerialized]
	public static int SAMPLE_HEIGHT = 960;
	[NonSerialized]
	public static float SAMPLE_RATIO = 0.6666f;
	[NonSerialized]
	public static RATIO_TYPE ratio_type = RATIO_TYPE.WIDTH;
	public static Size GetRect( float rw, float rh ) {
		return ratio_type == RATIO_TYPE.WIDTH ? GetRectByWidth( rw, rh ) : GetRectByHeight( rw, rh );
	}
	/// <summary>
	/// Example on a 1080-pixel-wide screen: rw=320, rh=160 gives ws=0.5, rr=0.5, w=540, h=270,
	/// keeping the 2:1 aspect.
	/// </summary>
	public static Size GetRectByWidth( float rw, float rh ) {
		float ws = rw/SAMPLE_WIDTH;
		float rr = rh/rw;
		float w = UnityEngine.Screen.width * ws;
		float h = w*rr;
		return new Size( w, h );
	}
	public static Size GetRectByHeight( float rw, float rh ) {
		float hs = rh/SAMPLE_HEIGHT;
		float rr = rw/rh;
		float h =UnityEngine.Screen.height * hs;
		float w =h*rr;
		return new Size( w, h );
	}	
	public virtual void Main() {
	}
}
