/*
 * Fires projectiles from a shooter to a target, plays the impact effect and reports hits, limiting
 * load through counters shared by all instances. bulletMap counts bullets in flight per
 * start-cell/end-cell line, baozhaMap counts running explosions per grid cell, and kaiHuoMap
 * counts fire animations. Each counter goes up when something starts and down, floored at 0, in
 * the matching finish callback. fire stores the target and picks a fire point. whenFireAn then
 * launches a pooled bullet or, if the line is full, simulates one half a second later. onFinshFire
 * plays the impact, reports a hit on a live target and returns the bullet.
 */
using UnityEngine;
using System.Collections;

public class SCannon : MonoBehaviour
{
    // 开火动画的最大次数
    private const int maxKaihuoTime = 1;
    // 同一路线上同时飞行的子弹最大次数
    private const int maxbulletTime = 1;
    // 同一格子上同时播放的爆炸最大次数
    public const int maxBaozhaTime = 1;
    public Transform left;
    public Transform right;
    public Transform firePoint;
    // 开火次数对应instanceId
    public static Hashtable kaiHuoMap = new Hashtable();
    // 子弹次数对应路线key
    public static Hashtable bulletMap = new Hashtable();
    // 爆炸次数对应格子索引
    public static Hashtable baozhaMap = new Hashtable();
    private DelegateWithParam onFinishCallback;
    private Transform target;
    private Transform attacker;
    private Vector3 targetPos = Vector3.zero;
    private bool isOffense = true;

    public DBBullet bulletData;

    public SCannon (){
    }

    /// <summary>
    /// Resets all shared counters; without this, counts held by bullets or effects that never
    /// finished would keep limiting new ones.
    /// </summary>
    public static void clean () {
        kaiHuoMap.Clear();
        bulletMap.Clear();
        baozhaMap.Clear();
    }

    public void fire(Transform attacker, Transform target, DBBullet bulletData, DelegateWithParam finishCallback, bool isOffense){
        this.attacker = attacker;
        onFinishCallback = finishCallback;
        this.target = target;
        this.bulletData = bulletData;
        // The point one unit above the target is kept for the bulletless impact of a non-locking
        // bullet.
        targetPos = target.position + Vector3.up;
        this.isOffense = isOffense;
        if(isOffense){
            // 规定射击方向,防御塔不用处理射击方向
            if(left != null || right != null){
                firePoint = getFirePoint();
            }
        }
        whenFireAn(null);
    }

    // 开火后，开始发射子弹
    private void whenFireAn (object go) {
        int times = 0;
        if(go != null){
            SEffect se = go as SEffect;
            // This decrement runs only when an effect is passed in; fire passes null, so it is
            // skipped on that path.
            times = (int)MapEx.getInt(kaiHuoMap, se.animation.callbackPara);
            times--;
            times = times < 0 ? 0 : times;
            kaiHuoMap[se.animation.callbackPara] = times;
        }
        // 起点与目标所在的格子
        int startIdx = SGrid4Terrain.self.grid.grid.GetCellIndex(attacker.position);
        int endIdx = SGrid4Terrain.self.grid.grid.GetCellIndex(target.position);
        string linekey = startIdx + "_" + endIdx;
        times = (int)MapEx.getInt(bulletMap, linekey);
        // The check is <=, so with maxbulletTime at 1 a line holds up to two bullets: counts 0 and
        // 1 fire, and at count 2 the delayed bulletless attack runs instead.
        if(times <= maxbulletTime){
            FBullet fb = SEffectPool.borrowBullet(bulletData.Resouce);
            fb.transform.parent = SIsland.self.transform;
            fb.transform.position = firePoint.position;
            // The line key travels with the bullet so onFinshFire can lower the same counter.
            fb.callbackPara = linekey;
            fb.fire(target, bulletData.Speed, bulletData.Height, bulletData.Rotate, new DelegateWithParam(onFinshFire), isOffense, bulletData.LockTarget);
            bulletMap[linekey] = times + 1;
        }else{
			// noBulletAttack calls onFinshFire with null, which outside main mode still plays the
			// impact and reports the hit.
			Invoke("noBulletAttack", 0.5f);
        }
    }

    private void noBulletAttack(){
        onFinshFire(null);
    }

    private Transform getFirePoint () {
        Transform side = getFireSide();
        int cnt = side.childCount;
        int idx = NumEx.NextInt(0, cnt-1);
        return side.GetChild(idx);
    }

    private Transform getFireSide () {
        // Uses the side closer to the target; on a tie, the right side is chosen.
        float l = Vector3.Distance(left.position, target.position);
        float r = Vector3.Distance(right.position, target.position);
        if(l < r){
            return left;
        }
        return right;
    }

    // 子弹到达目标时播放爆炸效果
    public void hitEffect (Vector3 pos) {
        if(string.IsNullOrEmpty(bulletData.OnHitRes)){// 没有爆炸效果
            return;
        }
        int idx = SGrid4Terrain.self.grid.grid.GetCellIndex(pos);
        int times = (int)MapEx.getInt(baozhaMap, idx);
        if(times <= maxBaozhaTime){
            // The cell index becomes the animation's callback parameter, which whenBaozhaAn reads
            // back to lower this cell's count.
            SEffect.play(bulletData.OnHitRes, pos, new AnimationProc.FinishCallback(whenBaozhaAn), idx);
            Utl.playSound("aif/onhurt_1", 0.5f, 3);
            baozhaMap[idx] = times + 1;
        }
    }

    private void onFinshFire (object obj) {
        if(obj != null){
            FBullet firedBullet = (FBullet)obj;
            int times = (int)MapEx.getInt(bulletMap, firedBullet.callbackPara);
            times--;
            times = times < 0 ? 0 : times;
            bulletMap[firedBullet.callbackPara] = times;
            // On the main island a finished bullet is only returned to the pool, with no impact
            // effect and no hit report.
            if(GlVar.gameMode == GameMode.main){
                SEffectPool.returnBullet(bulletData.Resouce, firedBullet);
                return;
            }
            // A locking bullet explodes on its tracked unit's body, or on the stored target if it
            // has no unit; a non-locking bullet explodes where it hit.
            if(bulletData.LockTarget){
                if(firedBullet.targetUnit != null){
                    hitEffect(firedBullet.targetUnit.mbody.position + Vector3.up);
                }else{
                    hitEffect(target.position + Vector3.up);
                }
            }else{
                hitEffect(firedBullet.hitPoint);
            }
            // A hit is reported only when the target is set, the unit is alive and the bullet
            // ended within 2 units of the unit's body.
            if(firedBullet.target != null && firedBullet.targetUnit != null && !firedBullet.targetUnit.isDead
               && Vector3.Distance(firedBullet.transform.position, firedBullet.targetUnit.mbody.transform.position) < 2){
                if(onFinishCallback != null) onFinishCallback(firedBullet.targetobjID);
            }
            SEffectPool.returnBullet(bulletData.Resouce, firedBullet);
        }else if(GlVar.gameMode != GameMode.main){// 无子弹的爆炸(主岛上同样没有)
            if(bulletData.LockTarget){
                if(target != null) hitEffect(target.position + Vector3.up);
            }else{
                hitEffect(targetPos);
            }

            // Without a bullet, the hit is reported with the target's instance ID whenever the
            // target exists and is not dead.
            if(target != null && !target.GetComponent<SUnit>().isDead){
                if(onFinishCallback != null) onFinishCallback(target.GetInstanceID());
            }
        }
    }

    /// <summary> 爆炸动画结束时，减少该格子的爆炸次数
    /// </summary>
    private void whenBaozhaAn(object go){
        SEffect se = go as SEffect;
        int times = (int)MapEx.getInt(baozhaMap, se.animation.callbackPara);
        times--;
        times = times < 0 ? 0 : times;
        // With a null key, nothing is written back.
        if(se.animation.callbackPara != null){
            baozhaMap[se.animation.callbackPara] = times;
        }
    }
}

/// <summary> 子弹类型
/// </summary>
public class BullteType {
    /// <summary> 炮弹
    /// </summary>
    public const int cannonball = 1;
    /// <summary> 火炮弹
    /// </summary>
    public const int fireCannonball = 2;
    /// <summary> 空袭弹
    /// </summary>
    public const int airBomb = 3;
    /// <summary> 导弹
    /// </summary>
    public const int missile = 4;
    /// <summary> 火箭弹
    /// </summary>
    public const int fireMissile = 5;
    /// <summary> 电磁弹
    /// </summary>
    public const int electric = 6;
    /// <summary> 激光
    /// </summary>
    public const int laser = 7;
    /// <summary> 飞弹
    /// </summary>
    public const int flyMissile = 8;
}
