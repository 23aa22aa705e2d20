/*
 * Animates a pooled air-raid object that drops from a point above and beside a target down onto
 * it, spinning the whole time. play sets the path and activates the object. Update advances a 0 to
 * 1 progress value and places the object along the path through disCurve. When progress reaches 1
 * it calls the finish callback, hides the object and, if autoReturn is set, puts it back into the
 * air-raid pool.
 */
using UnityEngine;

public class SAttackAirRaid : MonoBehaviour
{
    public AnimationCurve disCurve;

    private Transform tr;
    /// <summary>
    /// Caches the Transform on first use; this property hides the inherited transform member.
    /// </summary>
    public Transform transform {
        get {
            if (tr == null) {
                tr = gameObject.transform;
            }
            return tr;
        }
    }
    public float speed = 1f;

    /// <summary> 播放本次的时间
    /// </summary>
    private float time = 0f;
    private Vector3 diff = Vector3.zero;
    /// <summary> 起始点及目标点的位置
    /// </summary>
    private Vector3 fromPos = Vector3.zero;
    private Vector3 toPos = Vector3.zero;
    private DelegateWithParam onFinish;
    public System.Object callbackPara;
    private bool isPlaying = false;
    private bool autoReturn = true;

    void Update () {
        transform.Rotate(Vector3.up, Time.deltaTime * 180f);
        if(isPlaying){
			if(time > 0){
				// The first step advances linearly. After that, each step is scaled by six times
				// the curve value at the current progress, so the object moves faster where the
				// curve is high.
				time += Time.deltaTime * speed * disCurve.Evaluate(time) * 6;
			}else{
				time += Time.deltaTime * speed;
			}
            if(time > 1){
                time = 1;
            }
            transform.position = fromPos + (diff) * disCurve.Evaluate(time);
            // An exact comparison is reliable here because progress was clamped to 1 just above.
            if(time == 1){
                isPlaying = false;
                if(onFinish != null){
                    onFinish(this);
                }
                NGUITools.SetActive(gameObject, false);
                if(autoReturn){
                    SEffectPool.attackAirRaidPool.returnObject(this);
                }
            }
        }
    }

    public void play(Vector3 pos, float speed, DelegateWithParam callback, System.Object callbackPara, bool autoReturn = true){
        this.autoReturn = autoReturn;
        this.speed = speed;
        transform.localScale = Vector3.one;
        onFinish = callback;
        this.callbackPara = callbackPara;
        toPos = pos;
        // The start point is 15 units above the target and offset by 3 on x and z: for a target at
        // (0,0,0), the raid starts at (3,15,3) and diff is (-3,-15,-3).
        fromPos = toPos + Vector3.up * 15 + new Vector3(3, 0, 3);
        transform.position = fromPos;
        // 目标点
        diff = toPos - fromPos;
        time = 0;
        isPlaying = true;
        NGUITools.SetActive(gameObject, true);
    }
}
