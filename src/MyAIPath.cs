/*
 * Adds a reachability test and a jump step to AIPath2. SearchPathWithJump asks canReach for a
 * path; if the path ends close enough to the goal, the agent simply follows it. Otherwise it walks
 * to the path's end, and OnTargetReached lifts it 3 units, appends a point three grid nodes
 * towards the goal and lets it move again. Reaching that point runs the reach test again from
 * there, so jumping and searching alternate until the goal lies within endReachedDistance. A plain
 * SearchPath turns jump mode off.
 */
using UnityEngine;

using Pathfinding;

/** 扩展AIPath
 * 
 * 加入了以下功能： 
 * 1)可以跳跃
 * 
 * 用法：
 * 1)找可达点
 * 
 *   canReach(tr , distance , finedCallback , unfindCallback);
 * 
 *   finedCallback:找到可达点
 *   unfindCallback:找不到可达点，这个节点无效
 */
public class MyAIPath : AIPath2 {

    public bool canJump = false;
    public Transform midTarget;
    public AICallback OnCompletePath;
    public AICallback OnArrive;
    bool isDoneJump = false;
    Vector3 endPos = Vector3.zero;
    public void init(AICallback onCompletePath, AICallback onMove, AICallback onArrive) {
        OnCompletePath = onCompletePath;
        OnArrive = onArrive;
        OnMoveCallback = onMove;
    }

    protected override void Awake() {
        cachendReachedDistance = endReachedDistance;
        base.Awake();
       
    }

    public override Vector3 GetFeetPosition() {
        return base.GetFeetPosition();
    }

    /// <summary>
    /// Returns the waypoint after the current one, or targetPos when the path has no such point.
    /// </summary>
    public Vector3 GetSeekPosition() {
        if (path != null && path.vectorPath != null && path.vectorPath.Count > currentWaypointIndex + 1)
            return path.vectorPath[currentWaypointIndex + 1];

        return targetPos;
    }

    protected override void OnEnable() {
        base.OnEnable();
    }

    
    public override void OnPathComplete(Path _p) {
        base.OnPathComplete(_p);
        if (OnCompletePath != null) {
            OnCompletePath(_p);
        }
    }

    /// <summary>
    /// Arrival stops search and movement and restores the configured stop distance. With canJump
    /// set, y is flattened to 0 and the distance to targetPos, without the ignored axis, decides
    /// the next step. If it is farther than endReachedDistance, the agent jumps first and searches
    /// again after landing; if it is within that distance, the agent has arrived.
    /// </summary>
    public override void OnTargetReached() {
        base.OnTargetReached();

        canSearch = false;
        canMove = false;
        endReachedDistance = cachendReachedDistance;
        if (canJump) {
            Vector3 pos = transform.position;
            pos.y = 0;
            transform.position = pos;

            Vector3 lineDir = targetPos - GetFeetPosition();
            lineDir = new Vector3(lineDir.x * ignoreVector.x, lineDir.y * ignoreVector.y, lineDir.z * ignoreVector.z);
            float xzDistance = lineDir.magnitude;
            if (xzDistance > endReachedDistance) {
                if (!isDoneJump) {
                    doJump();
                } else {
                    SearchPathWithJump();
                }
            } else {
                if (OnArrive != null) {
                    OnArrive(this);
                }
            }
        } else {
            if (OnArrive != null) {
                OnArrive(this);
            }
        }
        
    }

    public void doJump() {
        Vector3 pos = transform.position;
        pos.y += 3;
        transform.position = pos;

        // Written to the field, not the property, so cachendReachedDistance keeps the configured
        // value that OnTargetReached restores.
        _endReachedDistance = 0.5f;
        
        isDoneJump = true;
        Vector3 lineDir = targetPos - GetFeetPosition();
        // Example: with a node size of 1, the extra waypoint lies 3 units from the feet towards
        // targetPos. Clearing TargetReached lets arrival fire again there.
        lineDir = lineDir.normalized * AstarPath.active.astarData.gridGraph.nodeSize * 3;
        
        Vector3 temp = GetFeetPosition() + lineDir;
        path.vectorPath.Add(temp);
        TargetReached = false;
        canMove = true;
       
    }

    protected override void RotateTowards(Vector3 dir) {
        base.RotateTowards(dir);
    }

    /// <summary>
    /// Every ordinary search, including the repeating one, switches jump mode off.
    /// </summary>
    public override void SearchPath() {
        canJump = false;
        base.SearchPath();
    }

    public void SearchPathWithJump(Vector3 toPos) {
        target = null;
        targetPos = toPos;
        SearchPathWithJump();
    }

    public void SearchPathWithJump() {
        canJump = true;
        isDoneJump = false;

        canReach(targetPos, endReachedDistance, canArriveTarget, cannotArriveTarget);

    }

    /// <summary>
    /// Reachable: the configured stop distance is restored and jump mode ends, so arrival only
    /// reports OnArrive.
    /// </summary>
    private void canArriveTarget(Path p) {
        endReachedDistance = cachendReachedDistance;
        canJump = false;
        OnPathComplete(p);
        canMove = true;
    }

    private void cannotArriveTarget(Path p) {
        // Unreachable: jump mode stays on with a 0.5 stop distance, so the agent walks to the
        // path's end and OnTargetReached then decides to jump.
        _endReachedDistance = 0.5f;
        OnPathComplete(p);
        canMove = true;
    }

    protected override void Start() {
        base.Start();
    }

    public override void Update() {
        base.Update();
    }
   
    /// <summary>
    /// 判断某位置是否可达
    /// </summary>
    /// <param name="pos"> 位置 </param>
    /// <param name="distance"> 误差值 </param>
    /// <param name="canReachCallback">可达回调</param>
    /// <param name="cannotReachCallback">不可达回调</param>
    public void canReach(Vector3 pos , float distance, OnPathDelegate canReachCallback, OnPathDelegate cannotReachCallback) {
        endPos = pos;
        // A distance under 0.001 becomes 0.2; for example, 0 yields 0.2.
        reachDistance = distance < 0.001f ? 0.2f : distance;
        this.canReachCallback = canReachCallback;
        this.cannotReachCallback = cannotReachCallback;
        ABPath ap = ABPath.Construct(GetFeetPosition(), pos, OnPathCompleteForReach);
        AstarPath.StartPath(ap, false);
    }

    /// <summary>
    /// Uses the transform's position at call time; later moves of tr are not followed.
    /// </summary>
    public void canReach(Transform tr , float distance, OnPathDelegate canReachCallback, OnPathDelegate cannotReachCallback) {

        this.canReachCallback = canReachCallback;
        this.cannotReachCallback = cannotReachCallback;

        canReach(tr.position, distance, canReachCallback, cannotReachCallback);
    }

    OnPathDelegate canReachCallback;
    OnPathDelegate cannotReachCallback;
    float reachDistance = 0.5f;
    /// <summary>
    /// Calls AIPath2's handler directly, so the path is claimed and stored but OnCompletePath is
    /// not raised here; the chosen callback raises it through OnPathComplete. A path is reachable
    /// when its last point lies within reachDistance of endPos, ignoring the ignored axis. For
    /// example, an end at (10,0,10.3) against a goal at (10,0,10) gives 0.3, which is reachable at
    /// 0.5.
    /// </summary>
    void OnPathCompleteForReach(Path p) {
        base.OnPathComplete(p);
        if (path == null || path.error || path.vectorPath == null || path.vectorPath.Count == 0) {
            if (cannotReachCallback != null)
                cannotReachCallback.Invoke(path);

            return;
        }
        int count = path.vectorPath.Count - 1;
        Vector3 lineDir = endPos - path.vectorPath[count];
        lineDir = new Vector3(lineDir.x * ignoreVector.x, lineDir.y * ignoreVector.y, lineDir.z * ignoreVector.z);
        if (lineDir.magnitude <= reachDistance) {
            if (canReachCallback != null)
                canReachCallback.Invoke(path);
        } else {
            if (cannotReachCallback != null)
                cannotReachCallback.Invoke(path);
        }
    }
}
