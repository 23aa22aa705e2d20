/*
 * Wraps a pooled visual effect. play borrows an effect by name from SEffectPool, places it and
 * starts its AnimationProc. When the animation ends, onFinish returns the effect to the pool under
 * the same name, reparents it to the island and calls the caller's callback with the effect
 * itself. The caller's callback parameter is kept on the AnimationProc, where finish handlers such
 * as the cannon's read it back.
 */
using UnityEngine;

/// <summary> 特效
/// </summary>
public class SEffect : MonoBehaviour {

    /// <summary>
    /// The name under which the effect goes back to the pool; play sets it to the borrowed name.
    /// </summary>
    public string effectName = string.Empty;
    /// <summary>
    /// Effect names that can be passed to play and the pool.
    /// </summary>
    public const string C_BombBuilding = "BombBuilding";
    public const string C_BombLandmine = "BombLandmine";
    public const string C_BombShip = "BombShip";
    public const string C_BombWaterMine = "BombWaterMine";
    public const string C_BombAir = "BombAir";
    public const string C_BombIceStorm = "BombIceStorm";
    public const string C_BombSwirl = "BombSwirl";
    public const string C_BombMissile = "BombMissile";
    public const string C_EffectCao = "EffectCao";
    public const string C_EffectShuihua = "EffectShuihua";
    public const string C_Explosion_01 = "Explosion_01";
    public const string C_FKaihuo_01 = "FKaihuo_01";
    public const string C_OnHit = "OnHit";
    public const string C_OnHitCannonball = "OnHitCannonball";
    public const string C_Creating = "Creating";
    public const string C_FinishCreating = "FinishCreating";
    public const string C_AttackCureMagic = "AttackCureMagic";
    public const string C_AttackWildMagic = "AttackWildMagic";
    public const string C_FireRange = "FireRange";
    public const string C_BuildingRuins = "BuildingRuins";
    public const string C_EffectDeploy = "EffectDeploy";
    public const string C_BombIceBullet = "BombIceBullet";
    public const string C_AttackSpirit = "AttackSpirit";
    public const string C_EffectRepair = "EffectRepair";
    public const string C_BombIceFire = "BombIceFire";

    private AnimationProc _animation;
    /// <summary>
    /// Looks up the AnimationProc once and caches it; this property hides the inherited animation
    /// member.
    /// </summary>
    public AnimationProc animation {
        get {
            if (_animation == null) {
                _animation = GetComponent<AnimationProc>(); ;
            }
            return _animation;
        }
    }

    private Transform _tr;
    public Transform transform{
        get{
            if(_tr == null){
                _tr = gameObject.transform;
            }
            return _tr;
        }
    }
    public AnimationProc.FinishCallback finishCallback;
    public bool returnAuto = true;

    public static SEffect play (string name, Vector3 pos, AnimationProc.FinishCallback callback, object callbackPara, bool returnAuto = true) {
        SEffect effect = SEffectPool.borrowEffect(name);
        // Returns null when the pool yields no effect, so callers must check the result.
        if(effect == null) return null;
        effect.effectName = name;
        effect.show(pos, callback, callbackPara, returnAuto);
        return effect;
    }

    // 显示，同时播放动画
    public void show (Vector3 pos, AnimationProc.FinishCallback callback, object callbackPara, bool returnAuto = true) {
        transform.position = pos;
        transform.localScale = Vector3.one;
        finishCallback = callback;
        animation.callbackPara = callbackPara;
        this.returnAuto = returnAuto;
        // The animation's finish is routed through onFinish, which then calls the stored callback.
        animation.onFinish = new AnimationProc.FinishCallback(onFinish);
        NGUITools.SetActive(gameObject, true);
    }

    public void onFinish(object obj){
        // With returnAuto false, the effect stays active and out of the pool unless the animation
        // finishes with null; the caller must then return it.
        if(returnAuto || obj == null){
            SEffectPool.returnEffect(effectName, this);
            NGUITools.SetActive(gameObject, false);
        }
        // The effect is reparented whether or not it was returned to the pool.
        transform.parent = SIsland.self.transform;
        if(finishCallback != null){
            finishCallback(this);
        }
    }

}
