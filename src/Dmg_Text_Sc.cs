/*
 * Moves a pooled damage number. When shown, it is placed at a point, given its text, and pushed up
 * and sideways by a random impulse. Once it falls to y −3 or lower, FixedUpdate returns it to
 * Old_Trans and deactivates it, which frees the slot for the pools in Boss_Enemy_Sc.
 */
using UnityEngine;

public class Dmg_Text_Sc : MonoBehaviour {

    public float x_Point;
    public float y_Point;
    public bool is_Move;
    public Transform this_Trans;
    public Vector2 Old_Trans;
    public Vector2 Old_Pos;
    private Rigidbody2D this_Rig;

    void Awake()
    {
        this_Trans = gameObject.transform;
        this_Rig = gameObject.GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (gameObject.transform.position.y <= -3.0f)
        {
            this_Trans.transform.position = Old_Trans;
            gameObject.SetActive(false);
        }
    }
    public void is_Dmg_Text(int num,Vector3 vec)
    {
        transform.position = vec;
        GetComponent<TextMesh>().text = num+"";

        if (!gameObject.active)
        {
            gameObject.SetActive(true);
        }

        x_Point = UnityEngine.Random.RandomRange(-0.5f,0.5f);
        y_Point = UnityEngine.Random.RandomRange(1.0f, 1.3f);

        // The direction has x from −0.5 to 0.5 and y from 1.0 to 1.3, scaled by 5 or 6. For
        // example, (0.2, 1.1) × 6 gives an impulse of (1.2, 6.6).
        this_Rig.AddForce(new Vector2(x_Point,y_Point)*UnityEngine.Random.RandomRange(5,7),ForceMode2D.Impulse);
    }
}
