/*
 * Moves the player up or down each frame within y of about -2 to 2, flipping direction on mouse
 * presses. Hitting a "Death"-tagged collider ends the game and moves the GameOver object into
 * view.
 */
using UnityEngine;

public class MyPlayer : MonoBehaviour
{
	public GameObject meshDown;
	public GameObject meshUp;

	public bool boolTap;

	private bool isUp = true;
	private int touchCount;

	public float speed = 3f;
	
	void Start ()
	{

	}
	
	void Update () 
	{
		speed = Literals.SPEED_JUMP;

		// Change Direction
		if (Input.GetMouseButtonDown (0) && touchCount < 4) {
			isUp = !isUp;
			touchCount++;
		}																			
		ChangePos ();
	}

	private void ChangePos()
	{
		// Add Position
		Vector3 pos = transform.position;

		if (isUp == true) 
		{
			// The bound is checked before moving, so y can pass 2 by one step: at speed 3 and a
			// 0.02 s frame, 1.99 becomes 2.05.
			if (pos.y < 2) 
			{
				meshUp.SetActive (true);
				meshDown.SetActive (false);
				pos.y += speed * Time.deltaTime;	
			}
		} 
		else 
		{
			if (pos.y > -2) 
			{
				meshUp.SetActive (false);
				meshDown.SetActive (true);
				pos.y -= speed * Time.deltaTime;
			}
		}
		transform.position = pos;
	}

	void OnCollisionEnter (Collision col)
	{	
		if (col.collider.tag == "Death" && boolTap == true && Literals.IS_GAME_OVER == false) 
		{
			GameObject go = GameObject.FindGameObjectWithTag ("GameOver");
			iTween.MoveTo (go, Vector3.zero, 1);
			GameObject.FindGameObjectWithTag ("Score").SetActive (false);
			Literals.IS_GAME_OVER = true;
			Literals.GAME_OVER_COUNT++;
		}
		touchCount = 0;
	}
}
