/*
 * Drives a ball whose speed follows horizontal input while physics keeps its direction: Start
 * launches it diagonally, Update rescales its velocity each frame, and hitting a
 * ReversePlank-tagged object sends it away from that object.
 */
using UnityEngine;

public class BallBS : MonoBehaviour
{
    float speed = 20f;
    float minSpeed = 10f;
    float maxSpeed = 40f;
    Rigidbody myRigidbody;
    Transform myTransform;
    float input;
    // Start is called before the first frame update
    void Start()
    {
        this.myRigidbody = this.GetComponent<Rigidbody>(); //リジットボディの指定
        this.myRigidbody.velocity = new Vector3(this.speed, this.speed, 0);　//スピードを指定
        this.myTransform = this.transform; //座標の指定
    }

    // Update is called once per frame
    void Update()
    {
        this.input = Input.GetAxis("Horizontal"); //値の読み取り
        Vector3 v = this.myRigidbody.velocity; //ベクトル方向速度を指定
        float normalSpeed;
        // Input above 0.3 picks 40, below -0.3 picks 10, and anything between keeps 20; for
        // example, an input of 0.5 turns a velocity of (20, 20, 0) into about (28.3, 28.3, 0).
        if(this.input < -0.3)
        {
            normalSpeed = minSpeed; //インプットが-０．３未満の時はminスピードを指定
        }
        else if (this.input > 0.3)
        {
            normalSpeed = maxSpeed; //インプットが0.3より大きい時はmaxスピードを指定
        }
        else
        {
            normalSpeed = speed; //インプットが-0.3以上0.3以下の時はスピードを指定
        }

        this.myRigidbody.velocity = v.normalized * normalSpeed; //ベクトル方向速度を指定時速度に掛けたものをリジッドボディのベクトル速度に指定
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("ReversePlank")) //コリィジョンスのオブジェクトのコンパレタグがリバースプランクなら
        {
            Vector3 v = collision.transform.position; //コリィジョンスのポジションを指定
            // The new direction runs from the plank's center to the ball, so where the ball
            // strikes sets the bounce angle, while its old speed is kept.
            Vector3 t = (this.myTransform.position - v).normalized; //マイトランスフォームポジションとコリィジョンスポジションを指定
            float s = this.myRigidbody.velocity.magnitude; //ベクトル方向速度を指定
            this.myRigidbody.velocity = t * s; //リジッジボディのベクトル速度がベクトル方向速度掛けたものを計算
        }
    }
}
