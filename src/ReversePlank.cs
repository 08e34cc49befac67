using UnityEngine;

public class ReversePlank : MonoBehaviour
{
    float speed = 2000f;
    Rigidbody myRigidbody;
    // Start is called before the first frame update
    void Start()
    {
        this.myRigidbody = this.GetComponent<Rigidbody>(); //リジットボディの指定
    }

    // Update is called once per frame
    void Update()
    {
        float p = Input.GetAxis("Horizontal"); //値の読み取り
        if (p > 0.1) //値が0.1より大きいなら
        { 
            p = 1;
        }
        else if (p < -0.1) //値がー0.1未満ならー１を代入
        {
            p = -1;
        }
        else //先の二つ以外なら０を代入
        {
            p = 0;
        }
        this.myRigidbody.velocity = new Vector3(p * Time.deltaTime * speed, 0, 0); //リジットボディのベクトル速度を計算
    }


}
