using UnityEngine;

public class BallWM : MonoBehaviour
{
    float speed = 30f, minSpeed = 20f, maxSpeed = 40f;
    Rigidbody myRigidbody;
    Transform myTransform;
    // Start is called before the first frame update
    void Start()
    {
        this.myRigidbody = this.GetComponent<Rigidbody>(); //リジットボディの指定
        this.myRigidbody.velocity = new Vector3(this.speed, this.speed, 0); //スピードの値を掛け算したベクトルを出して、値の入ったリジットボディに代入
        this.myTransform = this.transform; //座標の指定
    }

    // Update is called once per frame
    void Update()
    {
        //速度の変更（MinとMaxの間にしておく）
        Vector3 v1 = this.myRigidbody.velocity; //ベクトル方向速度を指定
        float s1 = Mathf.Clamp(v1.magnitude, this.minSpeed, this.maxSpeed); //スピードの値をminとmaxの値の間に指定
        s1 = (float)((s1 - this.speed) * 0.9 + this.speed); //スピードの値を１０％へらす+もともと固定しているスピード
        this.myRigidbody.velocity = v1.normalized * s1; //ベクトル速度の向き×スピードの値を計算
    }
}
