/*
 * Shows a speech-bubble texture on this object's particle system and resets it when playback ends.
 * Play chooses a texture from the safe or panic arrays in Textures, which Textures.StartGame
 * fills, sets it as the material texture and starts the system. Update polls each frame and clears
 * the texture once the system has stopped playing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Speech : MonoBehaviour {
	public bool isPlay;
	public Speech() {
	}
	[NonSerialized]
	public static int SAFE = 1;
	[NonSerialized]
	public static int PANIC = 2;
	[NonSerialized]
	public static int SAFE_MAX = 3;
	[NonSerialized]
	public static int SAFE_AFTER_MAX = 7;
	[NonSerialized]
	public static int PANIC_MAX = 7;
	public virtual void Start() {
		this.isPlay = false;
	}
	public virtual void Update() {
		if ( this.isPlay && ! this.particleSystem.isPlaying ) {
			this.particleSystem.renderer.material.mainTexture = null;
			this.isPlay = false;
		}
	}
	public virtual void Play( int type, int pattern ) {
		// Any type other than SAFE selects the panic array. pattern must be 0 to 6 to index either
		// array.
		if ( type == SAFE ) {
			this.particleSystem.renderer.material.mainTexture = Textures.t_speech_safe[pattern];
		} else {
			this.particleSystem.renderer.material.mainTexture = Textures.t_speech_panic[pattern];
		}
		this.particleSystem.Play();
		this.isPlay = true;
	}
	public virtual void Stop() {
		// Stopping also clears the texture and flag at once, so Update does not need to do it.
		this.particleSystem.Stop();
		this.particleSystem.renderer.material.mainTexture = null;
		this.isPlay = false;
	}
	public virtual void Main() {
	}
}
