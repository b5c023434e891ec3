/*
 * Animates one thrown yut stick and scores it when it lands. rollButton.YutMove gives it a random
 * speed, drift, spin and face (randResult 1 or 2). The stick moves back along z, slows, returns,
 * and once its z passes -3 it adds randResult - 1 to GameControl.temp_result. The fourth landing
 * turns the total into GameControl.yutSideThrown, applying the backdo and mo rules, and resets the
 * shared counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class UckMove : MonoBehaviour {
    public bool Move;               
    public bool Land;               
    public float moveSpeed;        
    public float yDirection;        
    public float randRotate;        
    public float moveRotate;        
    public int randResult;          
    public int turnState;

    Vector3 moveVelocity = Vector3.back; 
    Vector3 moveRandom = new Vector3(0f, 0f, 1f);
    public float xDirection = 1f;
    Animator anim;  
    TextChange yutResultText;
    /// <summary>
    /// Refers to the stick named uck1, whose face decides the backdo case.
    /// </summary>
    UckMove backdo;
    
    void Start() {
        yutResultText = GameObject.Find("yutResult").GetComponent<TextChange>();
        backdo = GameObject.Find("uck1").GetComponent<UckMove>();
        anim = GetComponent<Animator>();

    }
    void Update() {
        // Speed v starts at 4 to 5 along Vector3.back and falls by 6 a second, so z climbs back
        // past -3 about v/3 seconds later, which is 1.3 to 1.7 s. Setting Land stops the score
        // from being added twice.
        if (transform.position.z > -3 && !Land) {
            moveSpeed = 0;
            moveRotate = 0;
            Move = false;
            anim.SetInteger("RandResult", randResult - 0);
            anim.SetInteger("RL_turn", 0);
            GameControl.temp_result += randResult - 1;
            GameControl.yut_count++;
            // Example: faces 2,1,1,1 with uck1 showing 2 total 1 and become -1. Four faces of 1
            // total 0, which becomes 5. A result of 4 or 5 earns an extra throw.
            if(GameControl.yut_count == 4)
            {
                if(backdo.randResult == 2 && GameControl.temp_result == 1) //backdo condition
                {
                    GameControl.temp_result = -1;
                }
                else if(GameControl.temp_result == 0) //modo condition
                {
                    GameControl.temp_result = 5;
                }

                if(GameControl.temp_result == 4 || GameControl.temp_result == 5)
                {
                    rollButton.oneMoreChance++;
                }
                GameControl.yutSideThrown = GameControl.temp_result;
                Debug.Log("윳결과 : " + GameControl.yutSideThrown);
                GameControl.yut_count  = 0;
                GameControl.temp_result = 0;
            }
            // Each landing increases End, and ResultTextSet shows the name once all four sticks
            // have landed.
            yutResultText.End++;
            Land = true;
            yutResultText.ResultTextSet();
        }
        else {
            // Before the landing check passes, speed keeps dropping by 6 a second (0.1 a frame at
            // 60 frames a second), so the sticks land at the same time at any frame rate.
            moveSpeed -= 6f * Time.deltaTime;
        }
        if (Move) {
            anim.SetInteger("RL_turn", turnState);

            moveRandom = new Vector3(xDirection, yDirection, 0); //무작위 x,y축 값을 받아서
            gameObject.transform.position += moveVelocity * moveSpeed * Time.deltaTime;
            // Scale grows while speed is positive and shrinks once speed turns negative.
            transform.localScale += new Vector3(0.2f,0.2f,0.2f) * moveSpeed * Time.deltaTime;
            gameObject.transform.position += moveRandom * 1f * Time.deltaTime;                  //x,y축으로 휘날리게 해준다.
            moveRotate += randRotate;
            transform.Rotate(0, 0, moveRotate * Time.deltaTime);                                //윷말 회전
        }
    }
    public void PositionReset()   //처음 위치로 돌아가는 함수
    {   
        anim.SetInteger("RandResult",0);
        // Resting exactly at z -3 does not satisfy the landing test, which needs z above -3.
        Vector3 originalPos = new Vector3(0f, 0f, -3f);
        gameObject.transform.position = originalPos;
        Vector3 originalscale = new Vector3(0.2f, 0.2f , 0.2f);
        gameObject.transform.localScale = originalscale;
        transform.rotation = Quaternion.identity;
        yutResultText.TextReset();
    }

    public void PositionUnder() {
        Vector3 originalPos = new Vector3(0f, 0f, 3f);
        gameObject.transform.position = originalPos;
        yutResultText.TextReset();
    }

}
