using UnityEngine;

public class ReversePlankBS : MonoBehaviour //値の計算
{
    int direction = 1;
    float speed = 12f;
    Rigidbody myRigidbody;
    // Start is called before the first frame update
    void Start()
    {
        this.myRigidbody = this.GetComponent<Rigidbody>(); //リジットボディの指定
    }

    // Update is called once per frame
    void Update()
    {
        myRigidbody.velocity = new Vector3(this.direction * this.speed, 0, 0); //リジットボディのベクトル速度を指定
    }

    void OnCollisionEnter(Collision collision) //ぶつかったら
    {
        if (collision.gameObject.CompareTag("Wall")) //ぶつかったのがwallなら
        {
            this.direction *= -1; //デレクトをマイナス１倍にする
        }
    }

}
