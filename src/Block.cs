using UnityEngine;

public class Block : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision) //衝突した相手のタグを取得するため使用
    {
        //このオブジェクトにボールがぶつかったら
        if (collision.gameObject.CompareTag("Ball"))
        {
            Destroy(this.gameObject); //ブロックを破壊する
        }
    }
}
