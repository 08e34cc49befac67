using UnityEngine;

public class WallWM : MonoBehaviour
{
    bool isHit;
    // Start is called before the first frame update
    void Start()
    {
        // 今回はなし
    }

    void LateUpdate()
    {
        isHit = false; //更新の最後にisHitをfalseに指定
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.CompareTag("WallLimit")) //オブジェクトのタグがwalllimitなら
        {
            this.isHit = true; //isHit (bool)をtrueに指定
        }
    }

    public bool getIsHit()
    {
        return this.isHit; //クラス外からisHitの値を呼ぶために作られた
    }

}
