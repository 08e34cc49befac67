using UnityEngine;

public class WallParentWM : MonoBehaviour
{
    float speed = 20f;
    Rigidbody myRigidbody;
    float input;
    // Start is called before the first frame update
    void Start()
    {
        this.myRigidbody = this.GetComponent<Rigidbody>(); //リジットボディの指定
    }

    // Update is called once per frame
    void Update()
    {
        this.input = Input.GetAxis("Vertical"); //値-１～１を読み取る
        this.myRigidbody.velocity = new Vector3(0, this.input * this.speed, 0); //リジットボディのベクトル速度に値×スピードを代入
        this.transform.position = this.transform.position + new Vector3(0, this.input * speed * Time.deltaTime, 0); //ポジションにベクトル値×速さ×時間を加算
    }
}
