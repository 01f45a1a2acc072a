/*
 * Each frame, while no countdown is running and no crash has happened, this picks the vehicle's
 * Animation (Heavyanim when PlayerPrefs "CARNO" is 2, otherwise Harleyanim), sets its clip speeds
 * from the band Move.Speed falls in, and crossfades "RUN". It then moves the Player along x in the
 * direction named by ButtonName, clamped to [minX, maxX], while this button is held. OnPointerDown
 * and OnPointerUp set _isPressed. ModCheck and the WaitForMod coroutine let the speed-milestone
 * step (TurnSpeed +1, Delta +0.0125) fire at most once every two seconds.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class Btn_Controls : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
/*MonoBehaviour is C# class that must be attached to game Object to make work*/
{
	/// <summary>
	/// Matched exactly in the switch in Update: any value other than "Left" or "Right" gives
	/// neither movement nor rotation straightening.
	/// </summary>
	public string ButtonName; //could be Left or Right
	/// <summary>
	/// Start overwrites any inspector value with 8. It is scaled by deltaTime, so it is in x units
	/// per second.
	/// </summary>
	public float TurnSpeed;
	public  bool _isPressed;
	private GameObject Player;
	public float maxX = -6.0f; // set maxX to the x coordinate that the center of the target can't move beyond.
	public float minX =-18.0f; // set minX to the x coordinate that the center of the target can't move beyond.
	/// <summary>
	/// While true, the next speed milestone may fire. It turns false when one fires and true again
	/// two seconds later.
	/// </summary>
	public bool ModCheck;
	public float Delta;
	public Transform Heavyanim;
	public Transform Harleyanim;
	/// <summary>
	/// Re-fetched from Heavyanim or Harleyanim before every use, so it holds the last component
	/// fetched.
	/// </summary>
	private Animation anim;

	void Start () 
	{
		_isPressed = false; // Left or Right button isn't being pressed
		TurnSpeed = 8.0f;
		Delta=0.2f;
		ModCheck=true;
		// Update dereferences Player, so an object tagged "Player" must exist when Start runs.
		Player = GameObject.FindGameObjectWithTag ("Player");
	}

	// Update is called once per frame
	void Update ()
	{    // performs every frame
		// Both flags are static and set by other scripts. During the countdown or after a crash,
		// this button neither animates nor steers.
		if (!GameControllerScript.Check_Count_Down && !CarCollisionScript.CollisionOccurs) 
	{
			// Any CARNO other than 2, including 0 when the key was never saved, takes the
			// Harleyanim branch.
			if(PlayerPrefs.GetInt("CARNO")==2)
			{
				// The four bands (≤30, 30–40, 40–50, >50) do not overlap, so one applies. For
				// example, Speed 45 gives Drive clips 0.35 and RUN 2.4.
				if (Move.Speed <= 30)
				{
					this.anim=Heavyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=0.2f;
					anim["DriveRight"].speed=0.2f;
					anim["RUN"].speed=1.0f;
				}
				if (Move.Speed > 30 && Move.Speed <= 40)
				{
					this.anim=Heavyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=0.25f;
					anim["DriveRight"].speed=0.25f;
					anim["RUN"].speed=1.7f;
				}
				if (Move.Speed > 40 && Move.Speed <= 50)
				{
					this.anim = Heavyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=0.35f;
					anim["DriveRight"].speed=0.35f;
					anim["RUN"].speed = 2.4f;
				}
				if (Move.Speed > 50)
				{
					this.anim = Heavyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed = 0.5f;
					anim["DriveRight"].speed=0.5f;
					anim["RUN"].speed = 3.0f;
				}
			}
			else
			{
				// Same bands and RUN speeds as above, but this vehicle's Drive clips play at
				// 1.0–1.3 instead of 0.2–0.5.
				if (Move.Speed <= 30)
				{
					this.anim=Harleyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=1.0f;
					anim["DriveRight"].speed=1.0f;
					anim["RUN"].speed=1.0f;					
				}
				if (Move.Speed > 30 && Move.Speed <= 40)
				{
					this.anim=Harleyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=1.1f;
					anim["DriveRight"].speed=1.1f;
					anim["RUN"].speed=1.7f;					
				}
				if (Move.Speed > 40 && Move.Speed <= 50)
				{
					this.anim = Harleyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed=1.2f;
					anim["DriveRight"].speed=1.2f;
					anim["RUN"].speed = 2.4f;					
				}
				if (Move.Speed > 50)
				{
					this.anim = Harleyanim.GetComponent<Animation>();
					anim["DriveLeft"].speed = 1.3f;
					anim["DriveRight"].speed=1.3f;
					anim["RUN"].speed = 3.0f;					
				}
			}

			// RUN is crossfaded every frame. A held button then stops it and plays a Drive clip
			// later in the same frame.
			if(PlayerPrefs.GetInt("CARNO")==2)	{
				this.anim=Heavyanim.GetComponent<Animation>();
				anim.CrossFade("RUN");
			}
			else
			{
				this.anim=Harleyanim.GetComponent<Animation>();
				anim.CrossFade("RUN");
			}
		    // Fires only when Speed is an exact multiple of 10. ModCheck stops this from firing on
		    // every frame that Speed stays there.
		    if (Move.Speed % 10 == 0 && ModCheck==true)
		    {
		    	// For example, after three milestones Delta is 0.2 + 3 × 0.0125 = 0.2375 and
		    	// TurnSpeed is 11.
		    	Delta=Delta+(0.0125f);
			    TurnSpeed+=1;
				ModCheck=false;
			    StartCoroutine (WaitForMod());
		    }

		 	switch (ButtonName)
			{
				case "Left":
			       	if (_isPressed == true && Player.transform.position.x>minX)
					{ 
							if(PlayerPrefs.GetInt("CARNO")==2)
							{
								// The clip only switches while x is strictly between -17.8 and
								// -6.0. These limits are fixed here and do not follow edits to
								// minX or maxX.
								if(Player.transform.position.x<-6.0f)
								{
									if(Player.transform.position.x>-17.8f)
									{
										this.anim=Heavyanim.GetComponent<Animation>();
										anim.Stop("RUN");
										anim.Stop("DriveRight");
										anim.Play("DriveLeft");
									}
								}
							}
							else
							{
								if(Player.transform.position.x<-6.0f)
								{
									if(Player.transform.position.x>-17.8f)
									{
										this.anim=Harleyanim.GetComponent<Animation>();
										anim.Stop("RUN");
										anim.Stop("DriveRight");
										anim.Play("DriveLeft");
									}
								}
							}
							// At TurnSpeed 8 and 60 fps, each frame moves the car about 0.133
							// units.
							Player.transform.position=new Vector3(Player.transform.position.x-TurnSpeed*Time.deltaTime,Player.transform.position.y,Player.transform.position.z);
							Vector3 pos = Player.transform.position;
							// Clamping stops overshoot. For example, x = -17.9 minus 0.133 gives
							// -18.033, which is clamped to -18.
							pos.x = Mathf.Clamp(pos.x, minX, maxX);
							Player.transform.position=pos;
					}	
					else
					{
						// Runs when the button is not held or the car is at the bound. Each frame
						// halves the remaining angle to identity, for example 40° → 20° → 10°.
						Player.transform.rotation = Quaternion.Slerp(Player.transform.rotation, Quaternion.identity, 0.5f);

					}
				break;

				case "Right":
					// Mirrors the Left case. Movement is gated on x < maxX, and the step is added.
					if (_isPressed == true && Player.transform.position.x<maxX)
					{ 
							if(PlayerPrefs.GetInt("CARNO")==2)
							{
								if(Player.transform.position.x<-6.0f)
								{
									if(Player.transform.position.x>-17.8f)
									{
										this.anim=Heavyanim.GetComponent<Animation>();
										anim.Stop("RUN");
										anim.Stop("DriveLeft");
										anim.Play("DriveRight");
									}
								}
							}
							else
							{
								if(Player.transform.position.x<-6.0f)
								{
									if(Player.transform.position.x>-17.8f)
									{
										this.anim=Harleyanim.GetComponent<Animation>();
										anim.Stop("RUN");
										anim.Stop("DriveLeft");
										anim.Play("DriveRight");
									}
								}
							}
							Player.transform.position=new Vector3(Player.transform.position.x+TurnSpeed*Time.deltaTime,Player.transform.position.y,Player.transform.position.z);
							Vector3 pos = Player.transform.position;
							// Same clamp as the Left case, so x never ends a frame above maxX.
							pos.x = Mathf.Clamp(pos.x, minX, maxX);
							Player.transform.position=pos;
					}
					else
					{
						Player.transform.rotation = Quaternion.Slerp(Player.transform.rotation, Quaternion.identity, 0.5f);

					}
				break;

		}
}

	}
	public void OnPointerDown(PointerEventData eventData) 
	{
		_isPressed = true;
	}
	public void OnPointerUp(PointerEventData eventData) 
	{
		_isPressed = false;
	}
	IEnumerator WaitForMod()
	{
		// WaitForSeconds counts scaled time, so a paused game also holds the gate closed.
		yield return new WaitForSeconds (2.0f);
		ModCheck=true;
	}
}
