/*
 * Drives one bird along a trade route: it starts the bird at a random point and alternates between
 * two animation actions and speeds. chgAction reschedules itself after NextInt(10, 40) seconds.
 * The first call switches from action 0 to action 2 at speed 2, and later calls toggle between 1
 * and 2. Invokes are cancelled on enable and disable so only one chain runs.
 */
using UnityEngine;

public class SBird : MonoBehaviour
{
    public MyTradeRoute tradeRoute;
    public MyTradeShip bird;
    public Animator action;
    private int curAction = 0;
    void OnEnable () {
        CancelInvoke();
        float idx = NumEx.NextInt(0, 100)/100f;
        bird.finishPercent = idx;
        chgAction();
    }
    void OnDisable(){
        CancelInvoke();
    }

    void chgAction(){
        if(curAction < 2){
            curAction = 2;
            bird.maxSpeed = 2;
        }else{
            curAction = 1;
            bird.maxSpeed = 1;
        }
        action.SetInteger("Action", curAction);

        int time = NumEx.NextInt(10, 40);
        Invoke("chgAction", time);
    }
}
