/*
 * Wraps MyAIPath with a direct-move mode and a wander mode. init keeps the caller's callbacks and
 * installs private wrappers that forward to them. The wrappers also enable movement after a path
 * completes when requested, and in wander mode schedule the next random destination after
 * m_replanInterval. Each start method first cancels a pending wander, so a scheduled wander cannot
 * replace the new goal. pause and regain freeze Update and restore movement.
 */
using UnityEngine;

using Pathfinding;

/** 扩展AIPath
 * 
 * 加入了以下功能： 
 * 1)可以跳跃
 * 2)随机选一个目的地,用作AI闲逛
 * 
 */
public class SAIPath : MyAIPath {

    AICallback m_onCompletePath;
    AICallback m_onMove;
    AICallback m_onArrive;

    /// <summary>
    /// 0 means a direct target and 1 means wandering; only 1 makes arrival schedule another wander.
    /// </summary>
    private int state = 0;
    private bool canMoveWhenComplete = false;
    private SGrid4Terrain.TerrainType terrainType;

    private bool isMoving = false;
    private bool isPase = false;

    public float m_replanInterval = 1f;

    public void init(AICallback onCompletePath, AICallback onMove, AICallback onArrive) {
        CancelInvoke("wander");
        m_onCompletePath = onCompletePath;
        m_onArrive = onArrive;
        m_onMove = onMove;
        OnCompletePath = lonCompletePath;
        OnArrive = lonArrive;
        OnMoveCallback = lonMove;
        base.init(lonCompletePath, lonMove, lonArrive);
    }

    public void startPathFinding(Vector3 targetPos) {
        CancelInvoke("wander");
        state = 0;
        this.targetPos = targetPos;
        target = null;
        canSearch = true;
        canMoveWhenComplete = false;
        SearchPath();
    }

    public void startPathFindingAndMove(Vector3 targetPos) {
        CancelInvoke("wander");
        state = 0;
        this.targetPos = targetPos;
        target = null;
        canSearch = true;
        canMoveWhenComplete = true;
        SearchPath();
    }

    public void startPathFinding(Transform target) {
        CancelInvoke("wander");
        state = 0;
        this.target = target;
        canSearch = true;
        canMoveWhenComplete = false;
        SearchPath();
    }

    public void startPathFindingAndMove(Transform target) {
        CancelInvoke("wander");
        state = 0;
        this.target = target;
        canSearch = true;
        canMoveWhenComplete = true;
        SearchPath();
    }

    public void stopPathFinding() {
        CancelInvoke("wander");
        canSearch = false;
        canMove = false;
    }

    /// <summary>
    /// Parameterless overload called by Invoke("wander"); it reuses the terrain type from the last
    /// wander call.
    /// </summary>
    public void wander() {
        wander(this.terrainType);
    }

    public void wander(SGrid4Terrain.TerrainType ttype) {
        terrainType = ttype;
        CancelInvoke("wander");
        state = 1;
        Vector3 v3 = SGrid4Terrain.self.ChooseRandomDestination(ttype);
        target = null;
        targetPos = v3;
        canSearch = true;
        canMove = true;
        SearchPath();
    }

    public void stopWander() {
        CancelInvoke("wander");
        state = 0;
        canSearch = false;
        canMove = false;
    }

    private void lonCompletePath(System.Object p) {

        if (m_onCompletePath != null) {
            m_onCompletePath(p);
        }

        // Only the AndMove variants set this flag; the plain variants compute a path without
        // enabling movement here.
        if (canMoveWhenComplete) {
            canMove = true;
        }


    }

    private void lonArrive(System.Object obj) {
        if (m_onArrive != null) {
            m_onArrive(obj);
        }
        if (state == 0) {
        } else if (state == 1) {
           Invoke("wander", m_replanInterval);
        }
    }

    private void lonMove(System.Object obj) {
        if (m_onMove != null) {
            m_onMove(obj);
        }
    }

    public override void Update() {
        if (!isPase)
            base.Update();
    }

    /// <summary>
    /// While paused, Update is skipped entirely, so no movement or trace drawing happens. isMoving
    /// records that movement was on, so regain turns it back on only in that case.
    /// </summary>
    public void pause() {
       
        isPase = true;
        if (canMove) {
            canMove = false;
            isMoving = true;
        }
    }

    public void regain() {
        isPase = false;
        if (isMoving)
            canMove = true;
        isMoving = false;
    }
}
