/*
 * Runs one swarm of aliens belonging to one UFO: it moves the swarm, triggers random speech and
 * cries, and turns up to TOUCH_MAX touches into grabs through one of three weapon modes chosen by
 * game.weapon. Each frame, Update calls SpeechControll, then Moving, then one touch handler per
 * finger, and finally places the catcher arms. The touch handlers call ProcRaycast, which records
 * hit aliens in the aliens grid (row = finger id, column = alien ID) or starts the thunder shake.
 * Cancel, AlienFinished and AlienForceEnd clear or release those grid entries, and AlienFinished
 * stops the manager once ALIEN_MAX aliens have finished.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;


[Serializable]
public class AlienManager : MonoBehaviour 
{
	/// <summary>
	/// Fingers whose fingerId is TOUCH_MAX or higher are ignored, and the per-finger arrays below
	/// are sized from this value when the object is created.
	/// </summary>
	[NonSerialized]
	static public int TOUCH_MAX = 4;
	
	/// <summary>
	/// ProcRaycast only grabs aliens whose UFO_ID equals this value.
	/// </summary>
	public int	UFO_ID;
	public Game game;
	
	/// <summary>
	/// Starts as AFTER and switches to PANIC when the first alien finishes, which changes the
	/// speech set chosen in SpeechControll.
	/// </summary>
	public ALIEN_TYPE type = ALIEN_TYPE.AFTER;
	/// <summary>
	/// Screen position where each finger went down; Vector2.zero means no drag is being tracked for
	/// that finger.
	/// </summary>
	public Vector2[] touch_pos = new Vector2[TOUCH_MAX];
	/// <summary>
	/// Besides sizing the grid, this selects the movement mode in Moving: exactly 30 patrols
	/// between two targets, 1 wanders at double speed.
	/// </summary>
	public int ALIEN_MAX = 30;

	/// <summary>
	/// Indexed [fingerId, alien.ID], so every alien ID must be below ALIEN_MAX.
	/// </summary>
	public Alien[,] aliens;
	public bool running = false;
	
	public Transform[] targets = new Transform[6];
	public Transform target;
	public Transform center;
	public Speech[] speech = new Speech[3];//SAFE,SAFE_AFTER, PANIC
	public int alien_count = 0;

	public AudioClip []clip_cry = new AudioClip[3];
	
	/// <summary>
	/// One flag shared by all fingers, so Cancel(i) for any single finger clears it.
	/// </summary>
	public bool catcher_alien = false;
	/// <summary>
	/// Current catcher finger positions; the arms are only shown when entries 0 and 1 are both
	/// non-zero.
	/// </summary>
	public Vector2[] catcher_pos = new Vector2[TOUCH_MAX];
	public int target_pos;

	#region interface
	public virtual void Start()
	{
		// The grid is allocated once here, so changing ALIEN_MAX after Start does not resize it.
		aliens = new Alien[TOUCH_MAX,ALIEN_MAX];
	}
	
	public virtual void Cry()
	{
		// Only starts a cry when no clip is playing, with a 1 in 5 chance per call.
		if( !audio.isPlaying && Random.Range(0,5) == 0 )
		{
			int audio_index = Random.Range(0,4);
			// Indices 1 and 3 both map to clip 1, so clip 1 plays half the time and clips 0 and 2
			// a quarter each.
			if(audio_index == 1 || audio_index == 3)
				audio.clip = clip_cry[1];
			else
				audio.clip = clip_cry[audio_index];
			
			audio.Play();
		}
	}
	
	public virtual void Update ()
	{
		// Set to false by AlienFinished once the count is reached, which freezes movement, speech
		// and touch input.
		if(running == false) return;

		SpeechControll();
		
		Moving();
		
		for( int i = 0 ; i < Input.touchCount && i < TOUCH_MAX ; i++ )
		{
			Touch touch = Input.GetTouch(i);
			// The first condition caps how many touches are read, and this one guards the array
			// index, because finger ids can exceed the touch count.
			if(touch.fingerId < TOUCH_MAX == false) continue;
			
			if(game.weapon == 1)//catcher
				TouchEventCatcher( touch, touch.fingerId );
			else if(game.weapon == 2)//thunder
				TouchEventThunder( touch, touch.fingerId );
			else
				TouchEvent( touch, touch.fingerId );
		}
		
		//AREA -------------------------
		if( catcher_pos[0] != Vector2.zero && catcher_pos[1] != Vector2.zero )
		{
			// Both arm positions use finger 0's y plus 20 pixels, and they keep the left arm's
			// current depth so the arms stay in their plane.
			Vector3 pos_s = Camera.main.WorldToScreenPoint(game.catcher_arm_l.transform.position);
			Vector3 pos0 = Camera.main.ScreenToWorldPoint( new Vector3(catcher_pos[0].x, catcher_pos[0].y + 20, pos_s.z) );
			Vector3 pos1 = Camera.main.ScreenToWorldPoint( new Vector3(catcher_pos[1].x, catcher_pos[0].y + 20, pos_s.z) );
			// The left arm goes to whichever finger has the larger x.
			if(catcher_pos[0].x < catcher_pos[1].x)
			{
				game.catcher_arm_l.transform.position = pos1;
				game.catcher_arm_r.transform.position = pos0;
			}else{
				game.catcher_arm_l.transform.position = pos0;
				game.catcher_arm_r.transform.position = pos1;
			}

			game.catcher_arm_l.SetActiveRecursively(true);
			game.catcher_arm_r.SetActiveRecursively(true);

			// Fires once per grab: game.catcher stays true until a catcher finger lifts and
			// TouchEventCatcher resets it.
			if(!game.catcher && catcher_alien)//mouth
			{
				game.catcher = true;//fire done
				
				game.catcher_audio.audio.Stop();
				game.catcher_audio.audio.Play();

				// The aliens are released before Cancel restores layers and clears the grid and
				// catcher flags.
				AlienForceEnd();
				Cancel();
			}
		}
	}
	
	public virtual void TouchEvent( Touch t, int i )
	{
		if( t.phase == TouchPhase.Began )//down
		{
			touch_pos[i] = new Vector2(t.position.x, t.position.y);
			// Grabbed aliens are moved to layer 2 (Ignore Raycast), so repeated rays from the same
			// point do not hit them again.
			ProcRaycast(touch_pos[i], i);
		}else if( t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Ended)
		{
			// Later phases raycast from the finger's start position, not its current one, so only
			// aliens under the start point are grabbed.
			if( t.phase != TouchPhase.Ended)
				ProcRaycast(touch_pos[i], i);
			
			if( touch_pos[i] != Vector2.zero)//!0
			{	
				float cur_dist = t.position.y - touch_pos[i].y;
				// Any upward drag of half a pixel or more (screen y grows upward) releases
				// everything this finger holds, marking each as putting.
				if(cur_dist >= 0.5f )//moved
				{
					for( int n = 0 ; n < ALIEN_MAX ; n++ )
					{
						if( aliens[i,n] != null )
						{
							aliens[i,n].gameObject.layer = 2;
							aliens[i,n].putting = true;
							aliens[i,n] = null;
							Cry();
						}
					}
				}else//! moved
				{
					// A tap that ends without moving up just drops the grab and restores the
					// aliens' layer.
					if(t.phase == TouchPhase.Ended)//up
					{
						touch_pos[i] = Vector2.zero;
						Cancel(i);
					}
				}
			}
		}else if( t.phase == TouchPhase.Canceled)
		{
			Cancel(i);
		}
	}
	
	public virtual void TouchEventCatcher( Touch t, int i )
	{
		if( t.phase == TouchPhase.Began )//down
		{
			touch_pos[i] = new Vector2(t.position.x, t.position.y);
			
			// catcher_pos is set on touch-down, so two touching fingers are enough for Update to
			// show the arms.
			catcher_pos[i] = new Vector2(t.position.x, t.position.y);
		}else if( t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary )
		{
			catcher_pos[i] = new Vector2(t.position.x, t.position.y);
			
			// Stops raycasting once any finger has caught an alien, until a Cancel clears the
			// flag.
			if(catcher_alien == false)
			{
				Vector2 pos = new Vector2(t.position.x, t.position.y);
				catcher_alien = ProcRaycast(pos, i);
			}
		}else if( t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)// up
		{
			// Lifting any catcher finger hides both arms and re-arms game.catcher for the next
			// catch.
			game.catcher_arm_l.SetActiveRecursively(false);
			game.catcher_arm_r.SetActiveRecursively(false);

			game.catcher = false;//mouth
			Cancel(i);
		}
	}
	
	public virtual void TouchEventThunder( Touch t, int i )
	{
		if( t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary )
		{
			// game.thunder stays true while ShakeCamera runs, so no new strike can start during
			// the shake.
			if(!game.thunder)
			{
				Vector2 pos = new Vector2(t.position.x, t.position.y);
				// With weapon 2, ProcRaycast always returns false, so this clears the shared flag.
				catcher_alien = ProcRaycast(pos, i);
			}

		}else if( t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)// up
		{
			Cancel(i);
		}
	}
	
	public virtual void Cancel()
	{
		for( int i = 0 ; i < TOUCH_MAX ; i++ )
		{
			Cancel(i);
		}
	}
	/// <summary>
	/// Restores each held alien to the Default layer so it can be hit again, then empties the
	/// finger's row.
	/// </summary>
	public virtual void Cancel(int i)
	{
		for( int n = 0 ; n < ALIEN_MAX ; n++ )
		{
			if( aliens[i,n] != null ) aliens[i,n].gameObject.layer = LayerMask.NameToLayer("Default");
			aliens[i,n] = null;
		}
		catcher_alien = false;
		catcher_pos[i] = Vector2.zero;
	}
	#endregion

	#region control
	public virtual void Moving()
	{
		// Patrol mode: it moves at 30 units per second and flips between targets[3] and targets[4]
		// each time it arrives exactly.
		if( ALIEN_MAX == 30 )
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target.localPosition, 30 * Time.deltaTime);
			if(transform.localPosition == target.localPosition)
			{
				if( target_pos == 3 )
					target_pos = 4;
				else
					target_pos = 3;

				target = targets[target_pos];
			}
		}else{
			int speed = 10;
			if(ALIEN_MAX == 1)
				speed = 20;

			// Range(0,40) > 5 is true for 34 of 40 values, so about 85% of frames move and the
			// rest may retarget.
			if( Random.Range(0,40) > 5 )
			{
				if(target != null)
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, target.localPosition, speed * Time.deltaTime);
			}else{
				// A value of 0 to 9 (10 of 40) picks a random patrol target, and 31 to 39 (9 of
				// 40) picks center; any other value keeps the target.
				int tIndex = Random.Range(0,40);
				if(tIndex < 10)
					target = targets[Random.Range(0,6)];
				else if(tIndex > 30)
					target = center;
			}
		}
	}
	
	public virtual bool ProcRaycast(Vector2 pos, int touch_index)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		// RaycastAll returns every collider on the ray, so one tap can grab several overlapping
		// aliens.
		RaycastHit []hits =  Physics.RaycastAll(ray);
		

		bool catcher_alien = false;
		foreach( RaycastHit hit in hits )
		{
			Alien alien = (Alien)hit.collider.gameObject.GetComponent(typeof(Alien));
			if(alien != null)
			{
				if(alien.UFO_ID == UFO_ID)
				{
					// An alien already in this slot is simply overwritten by the same reference.
					aliens[touch_index,alien.ID] = alien;
					aliens[touch_index,alien.ID].gameObject.layer = 2;
					
					// In catcher mode only the first matching alien is taken, and the method
					// reports success.
					if(game.weapon == 1)
					{
						catcher_alien = true;
						break;				
					}
				}
			}else{
				//ufo thunder
				if(hit.collider.gameObject.name == "ufo" && game.weapon == 2 && hit.collider.transform.parent == transform.parent)
				{
					// Only a collider named "ufo" under the same parent as this manager starts the
					// thunder.
					game.thunder = true;
					StartCoroutine(ShakeCamera());
					AlienForceEnd();
				}
			}
		}
		
		return catcher_alien;
	}
	
	
	/// <summary>
	/// Plays the thunder sound, darkens the background and shakes the camera, then puts everything
	/// back and re-arms the thunder.
	/// </summary>
	public virtual IEnumerator ShakeCamera()
	{

		game.thunder_audio.audio.Stop();
		game.thunder_audio.audio.Play();
		
		//back ground 
		Camera.mainCamera.clearFlags = (CameraClearFlags)0;
		// The color is saved here and restored after the shake.
		Color bgc = Camera.mainCamera.backgroundColor;
		Camera.mainCamera.backgroundColor = new Color(0,0,0,0.5f);

		//camera shake
		float camera_x = Camera.mainCamera.transform.position.x;	
        // The first +4 step followed by alternating -8/+8 steps swings the camera between x+4 and
        // x-4 around its start, with each wait lasting at least one frame.
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 4f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);   
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x + 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        Camera.mainCamera.transform.position = new Vector3( Camera.mainCamera.transform.position.x - 8f, Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z );
        yield return new WaitForSeconds(0.01f);
        
		// back ground recover
		Camera.mainCamera.transform.position = new Vector3(camera_x ,Camera.mainCamera.transform.position.y ,Camera.mainCamera.transform.position.z);

		// Cleared only after the shake finishes, which keeps TouchEventThunder from raycasting
		// during it.
		game.thunder = false;
		
		// The clear flags are set to Depth afterwards, not to the value that was in place before
		// the shake.
		Camera.mainCamera.clearFlags = CameraClearFlags.Depth;
		Camera.mainCamera.backgroundColor = bgc;
		
		yield return null;
	}
	
	
	
	/// <summary>
	/// Finishes are ignored once running is false, so the count stops at ALIEN_MAX.
	/// </summary>
	public virtual void AlienFinished(Alien alien)
	{
		if(running == false)
			return;

		type = ALIEN_TYPE.PANIC;
		alien_count++;
		Game.total_alien_count++;

		// Equality only: with ALIEN_MAX 30, the 30th finished alien stops this manager.
		if( alien_count == ALIEN_MAX )
			running = false;

		// Removes the alien from every finger's row so later releases or cancels do not touch it.
		for( int i = 0 ; i < TOUCH_MAX ; i++ )
			aliens[i,alien.ID] = null;
	}

	public virtual void AlienForceEnd()
	{
		// The current weapon is passed back to game.UseWeapon before the aliens are released.
		game.UseWeapon(game.weapon);
		int childCount = this.transform.childCount;
		// Only direct children are checked, and children without an Alien component are skipped.
		for( int i = 0 ; i < childCount ; i++ )
		{
			Alien alien = (Alien)this.transform.GetChild(i).gameObject.GetComponent(typeof(Alien));
			if(alien != null)
				alien.putting = true;
		}
	}
	
	/// <summary>
	/// FIRST and AFTER both use SAFE lines but differ in how many they pick from; every other type
	/// uses PANIC lines.
	/// </summary>
	public virtual void SpeechControll()
	{
		if(type == ALIEN_TYPE.FIRST)
			Speeching(Speech.SAFE, Speech.SAFE_MAX);
		else if(type == ALIEN_TYPE.AFTER)
			Speeching(Speech.SAFE, Speech.SAFE_AFTER_MAX);
		else
			Speeching(Speech.PANIC, Speech.PANIC_MAX);
	}
	
	/// <summary>
	/// Each idle bubble has a 1 in 200 chance per call to play a random line from 0 to max-1.
	/// </summary>
	public virtual void Speeching( int type, int max )
	{
		for(int i = 0 ; i < speech.Length ; i++)
			if( !speech[i].isPlay && 10 == Random.Range(0,200) )
				speech[i].Play(type, Random.Range(0,max));
	}
	#endregion
}
