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
		float i = (float)UnityEngine.Screen.width/UnityEngine.Screen.height;
		ratio_type = !( i <= (float)SAMPLE_RATIO ) ? RATIO_TYPE.HEIGHT : RATIO_TYPE.WIDTH;
	}
	[NonSerialized]
	public static int SAMPLE_WIDTH = 640;
	[NonSerialized]
	public static int SAMPLE_HEIGHT = 960;
	[NonSerialized]
	public static float SAMPLE_RATIO = (float)0.6666f;
	[NonSerialized]
	public static RATIO_TYPE ratio_type = RATIO_TYPE.WIDTH;
	public static Size GetRect( float rw, float rh ) {
		return ratio_type == RATIO_TYPE.WIDTH ? GetRectByWidth( (float)rw, (float)rh ) : GetRectByHeight( (float)rw, (float)rh );
	}
	public static Size GetRectByWidth( float rw, float rh ) {
		float ws = (float)rw/((float)SAMPLE_WIDTH);
		float rr = (float)rh/(float)rw;
		float w = UnityEngine.Screen.width * ws;
		float h = w*rr;
		return new Size( (float)w, (float)h );
	}
	public static Size GetRectByHeight( float rw, float rh ) {
		float hs = (float)rh/ (float)SAMPLE_HEIGHT;
		float rr = (float)rw/(float)rh;
		float h =UnityEngine.Screen.height * hs;
		float w =h*rr;
		return new Size( (float)w, (float)h );
	}	
	public virtual void Main() {
	}
}
