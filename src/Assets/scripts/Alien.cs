/// <summary>
/// Plays a timed escape animation for an alien once putting is set. Update advances texture_index
/// at most one stage per frame, with each stage gated by accumulated time. Each stage swaps the
/// texture through ChangeTexture and nudges the object up. Leaving stage 0 reports to the parent's
/// AlienManager, and from stage 7 the alien also drifts up and spins. Stage 10 starts Finish, which
/// destroys the object three seconds later.
/// </summary>
[System.Serializable]
public class Alien : UnityEngine.MonoBehaviour
{
	public int ID;
	public int UFO_ID;
	public UnityEngine.GameObject image;
	public bool putting;
	/// <summary>
	/// Current animation stage, 0 to 10; each branch in Update fires only while the index is below
	/// its own stage number.
	/// </summary>
	public int texture_index;
	/// <summary>
	/// Seconds accumulated while putting is true, compared against the stage thresholds.
	/// </summary>
	public float time;
	public UnityEngine.Vector3 default_pos = new UnityEngine.Vector3(0f, 0f, 0f);
	public Alien()
	{
	}
	
	public virtual void Start()
	{
		default_pos = transform.position;
	}
	
	public virtual void Update()
	{
		if (putting) 
		{
			// Scales every threshold, so stages start at 0.06, 0.06, 0.12, 0.18, 0.24, 0.30, 0.36,
			// 0.6, 0.75 and 0.9 seconds.
			int slowdown = 3;
			if (time >= 0.02f * slowdown && texture_index < 1) 
			{
				// Runs once, on the frame the alien leaves stage 0; the parent transform must
				// carry an AlienManager.
				AlienManager alienManager = (AlienManager)transform.parent.GetComponent(typeof(AlienManager));
				alienManager.AlienFinished(this);
				ChangeTexture(1);
			}
			else
			{
				// Because the branches are gated by texture_index, a long stall that passes
				// several thresholds still steps through the stages on successive frames, one per
				// frame.
				if (time >= 0.02f * slowdown && texture_index < 2) 
				{
					ChangeTexture(2);
					float newY = transform.position.y + 0.02f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.04f * slowdown && texture_index < 3) 
				{
					ChangeTexture(3);
					float newY = transform.position.y + 0.02f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.06f * slowdown && texture_index < 4) 
				{
					ChangeTexture(4);
					float newY = transform.position.y + 0.04f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.08f * slowdown && texture_index < 5) 
				{
					ChangeTexture(5);
					float newY = transform.position.y + 0.04f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.1f * slowdown && texture_index < 6) 
				{
					ChangeTexture(6);
					float newY = transform.position.y + 0.04f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.12f * slowdown && texture_index < 7) 
				{
					ChangeTexture(7);
					float newY = transform.position.y + 0.02f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.2f * slowdown && texture_index < 8) 
				{
					ChangeTexture(8);
					// Stage 8 jumps the alien 2 units at once, far beyond the earlier 0.02 and
					// 0.04 steps.
					float newY = transform.position.y + 2f;
					UnityEngine.Vector3 position = transform.position;
					position.y = newY;
					transform.position = position;
				}
				else if (time >= 0.25f * slowdown && texture_index < 9)
				{
					ChangeTexture(9);
				}
				else
				{
					// No branch matches after stage 10, so Finish is started once.
					if (time >= 0.3f * slowdown && texture_index < 10) 
					{
						ChangeTexture(10);
						StartCoroutine_Auto(Finish());
					}
				}
			}
			if (texture_index >= 7)
			{
				// Rise speed follows world height; for example, a lossyScale.y of 0.5 gives 25
				// units per second.
				float riseSpeed = 50 * transform.lossyScale.y;
				transform.Translate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * riseSpeed);
				// A negative x scale marks a mirrored alien, so it spins the other way at 60
				// degrees per second.
				int direction = transform.localScale.x >= 0 ? 1 : -1;
				transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 60 * direction);
			}
			// Added after the checks, so the first frame tests time as it stood before this frame.
			time += UnityEngine.Time.deltaTime;
		}
	}
	
	public virtual void ChangeTexture(int index)
	{
		if (index == 0)
		{
			image.renderer.material.mainTexture = Textures.t_alien_0;
		}
		else
		{
			if (index == 1) 
			{
				image.renderer.material.mainTexture = Textures.t_alien_1_0;
			}
			else
			{
				if (index == 2) 
				{
					image.renderer.material.mainTexture = Textures.t_alien_1_1;
				}
				else
				{
					if (index == 3) 
					{
						image.renderer.material.mainTexture = Textures.t_alien_1_2;
					}
					else
					{
						if (index == 4) 
						{
							image.renderer.material.mainTexture = Textures.t_alien_2_0;
						}
						else
						{
							if (index == 5) 
							{
								image.renderer.material.mainTexture = Textures.t_alien_2_1;
							}
							else
							{
								if (index == 6) 
								{
									image.renderer.material.mainTexture = Textures.t_alien_2_2;
								}
								else
								{
									if (index == 7) 
									{
										image.renderer.material.mainTexture = Textures.t_alien_4;
									}
									else
									{
										if (index == 8) 
										{
											image.renderer.material.mainTexture = Textures.t_alien_4;
										}
										else
										{
											if (index == 9) 
											{
												image.renderer.material.mainTexture = Textures.t_alien_5;
											}
											else
											{
												if (index == 10) 
												{
													// Range(0, 100) yields 0 to 99, and 34 of those are
													// multiples of 3. So this texture appears about a
													// third of the time; otherwise stage 9's texture
													// stays.
													int roll = UnityEngine.Random.Range(0, 100);
													if (roll % 3 == 0)
													{
														image.renderer.material.mainTexture = Textures.t_alien_6;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Recorded even when no texture was swapped.
		texture_index = index;
	}
	
	public virtual System.Collections.IEnumerator Finish()
	{
		yield return new UnityEngine.WaitForSeconds(3f);
		UnityEngine.Object.Destroy(gameObject);
	}
}
