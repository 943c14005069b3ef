/*
 * Animates one pooled coin: it is thrown upward by an impulse, falls under physics until it drops
 * to y = -0.3, then turns kinematic and eases with growing speed toward the target point given by
 * the drop call, deactivating itself once it reaches Move_Pos's height.
 */
using UnityEngine;

public class Gold_Move_Sc : MonoBehaviour {

	public int is_Move;
	public Transform Move_Pos;
	public Vector3 is_Pos;
	public float this_Speed;

	public Vector3 is_Moveeeee;

	public float x_Point;
	public float y_Point;
	public Rigidbody2D this_Rig;

	public GameObject Player;

	public bool is_DropOk;

	void Awake(){
		this_Speed = 0.03f;
		// Only a starting value; is_Gold_Drop replaces it with an absolute target position.
		is_Pos = Move_Pos.position - gameObject.transform.position;

		this_Rig = gameObject.GetComponent<Rigidbody2D>();
		is_DropOk= false;
	}
	void FixedUpdate () {
		if(gameObject.transform.position.y <= -0.3 && !is_DropOk){
			is_Move = 1;
			is_DropOk = true;
			this_Rig.isKinematic = true;
		}

		// Each step covers a growing fraction of the remaining gap, so the coin accelerates as
		// this_Speed rises by 0.055 per step.
		if(is_Move == 1){
			this_Speed += 0.055f;
			is_Moveeeee = is_Pos - gameObject.transform.position;
			gameObject.transform.position += is_Moveeeee * this_Speed* Time.deltaTime;

			if(gameObject.transform.position.y >= Move_Pos.position.y){
				this_Speed = 0.01f;
				is_Move = 0;
				is_DropOk = false;
				gameObject.SetActive(false);
			}
		}
	}
	public void is_Gold_Drop(Vector3 pos, Vector3 dir){
		//pos == 스폰할아이템의 위치
		is_Pos = dir;
		gameObject.SetActive(true);
		this_Rig.isKinematic = false;
		this.transform.position = pos;
		x_Point = UnityEngine.Random.RandomRange(-0.5f, 0.5f);
		y_Point = UnityEngine.Random.RandomRange( 1f, 1.3f);
		// The int RandomRange(3,4) always returns 3, so the impulse is the rolled vector times 3.
		this_Rig.AddForce( new Vector2(x_Point, y_Point) * UnityEngine.Random.RandomRange(3,4),ForceMode2D.Impulse );

	}
}
