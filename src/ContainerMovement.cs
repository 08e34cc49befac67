using UnityEngine;

public class ContainerMovement : MonoBehaviour
{
    float speed = 15f;
    Rigidbody containerRigidbody;
    // Start is called before the first frame update
    void Start()
    {
        this.containerRigidbody = GetComponent<Rigidbody>(); //リジッドボディの指定
    }

    void FixedUpdate()
    {
        float xInput = Input.GetAxis("Horizontal"); //横方向の値を読み取る
        float yInput = Input.GetAxis("Vertical"); //縦方向の値を読み取る

        Vector3 movement = new Vector3(xInput * this.speed, yInput * this.speed, 0); //値×スピードの値の計算
        this.containerRigidbody.velocity = movement; //入力した情報を代入

        Vector3 v = this.transform.position; //位置情報を代入

        v.x = Mathf.Clamp(v.x, -6.2f, 2.5f); //値の補正　制限をかけている
        v.y = Mathf.Clamp(v.y, -4.6f, 3.8f); //値の補正　制限をかけている
        this.transform.position = v; //位置補正によって求めた値をpositionに代入
    }
}
