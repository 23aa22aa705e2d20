using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Pathfinding;

/** AI for following paths.
 * Requests paths from AstarPath and follows their waypoints. The object is moved with a CharacterController,
 * a Rigidbody or directly through its transform, whichever is present.
 * \n
 * Set #target to move towards a transform, or #targetPos to move towards a point in the world.
 */
public class AIPath2 : MonoBehaviour {
	public AICallback OnMoveCallback;
	/** Determines how often it will search for new paths.
	 * The value is in seconds between path requests.
	 */
	public float repathRate = 1F;

	/** Target to move towards.
	 * When set, its position is used as #targetPos.
	 */
	public Transform target;

	public Vector3 offsetPos = Vector3.zero;
    public Vector3 _targetPos = Vector3.zero;
    public Vector3 targetPos {
        get {
            if (target != null)
                _targetPos = target.position;
            return _targetPos;
        }
        set { _targetPos = value; }
    }
	
	/** Axis that is ignored when computing the movement direction.
	 */
	public IgnoreDirection ignoreDirection = IgnoreDirection.None;

	/** Enables or disables searching for paths.
	 * \see #canMove
	 */
	public bool canSearch = true;

	/** Enables or disables movement.
	 * \see #canSearch
	 */
	public bool canMove = true;

	/** Maximum velocity in units/second. */
	public float speed = 3;

	/** How quickly the agent turns. */
	public float turningSpeed = 5;
	
	/** Distance from the target point where the AI will start to slow down. */
	public float slowdownDistance = 0.6F;

	/** When within this distance to the next waypoint, the agent switches to the following waypoint. */
	public float pickNextWaypointDist = 2;

	public float forwardLook = 1;

	/** Distance from the end point to stop. */
	public float _endReachedDistance = 0.5F;
    public float cachendReachedDistance = 0.5F;
    public float endReachedDistance {
        set {
            cachendReachedDistance = value;
            _endReachedDistance = value;
        }
        get {
            return _endReachedDistance;
        }
    }
	
	/** When a path completes, step from its start point towards the feet position to advance the current waypoint. */
	public bool closestOnPathCheck = true;

	/** Cached Transform component */
	protected Transform tr;

	public Path path;

	protected CharacterController controller;
	protected NavmeshController navController;
	
	/** Cached Rigidbody component */
	protected Rigidbody rigid;

	/** Minimum velocity for moving */
	protected float minMoveScale = 0.05f;

	protected int currentWaypointIndex = 0;

	/** Holds if the Start function has been run.
	 * Used to test if coroutines should be started in OnEnable.
	 */
	private bool startHasRun = false;

	private float lastRepath = -9999F;

	/** Whether a new path may be requested. */
	protected bool canSearchAgain = true;

	/** Holds if the end-of-path is reached
	 * \see TargetReached
	 */
	public bool targetReached = false;

	private	bool waitingForRepath;

	/** Point to which the agent is currently moving.
	 *
	 * \see #targetDirection
	 */
	protected Vector3 targetPoint;

	/** Direction to #targetPoint */
	protected Vector3 targetDirection;

    /** Ignores directions. */
    protected Vector3 ignoreVector = Vector3.one;

    /** If the end of path is reached.
     * \see #endReachedDistance
     */
    public bool TargetReached { get { return targetReached; } set { targetReached = value; } }

    public bool isShowTrace = true;

    private Vector3 oldPos = Vector3.zero;

	public enum IgnoreDirection {
		None,
		X,
		Y,
		Z
	}

	/** Called when the component is first added.
	 *
	 * Most variables are given a value in Awake
	 */
	protected virtual void Awake () {

		// get a cached tr, "tr" is shorter than "transform" :)
		tr = transform;

		// get some components
		controller = GetComponent<CharacterController>();
		navController = GetComponent<NavmeshController>();
        rigid = rigidbody;

        cachendReachedDistance = _endReachedDistance;
	}

	/** Called when the component is enabled */
	protected virtual void OnEnable () {
		if (startHasRun ) {
			StartCoroutine (RepeatTrySearchPath());
		}
	}

	/** Run at start */
	protected virtual void Start () {

		switch (ignoreDirection) {
		case IgnoreDirection.None:
			ignoreVector = Vector3.one;
			break;
		case IgnoreDirection.X:
			ignoreVector = new Vector3(0 , 1 , 1);
			break;
		case IgnoreDirection.Y:
			ignoreVector = new Vector3(1 , 0 , 1);
			break;
		case IgnoreDirection.Z:
			ignoreVector = new Vector3(1 , 1 , 0);
			break;
		}
	}

    public void doRepeatTrySearchPath() {
        StopCoroutine("RepeatTrySearchPath");
        StartCoroutine(RepeatTrySearchPath());
    }

	/** Tries a path search every #repathRate seconds.
	 * \see #canSearch
	 */
	public IEnumerator RepeatTrySearchPath () {
		while (true) {
			TrySearchPath ();
			yield return new WaitForSeconds (repathRate);
		}
	}

	public void TrySearchPath () {
		if (Time.time - lastRepath >= repathRate && canSearchAgain && canSearch) {// only test every #repatRate seconds
			SearchPath();
		} else {
			StartCoroutine(WaitForRepath());
		}
	}

	protected IEnumerator WaitForRepath () {
		if (waitingForRepath) yield break; // Only one coroutine at a time
		waitingForRepath = true;

		yield return new WaitForSeconds (repathRate-(Time.time-lastRepath));

		waitingForRepath = false;

		TrySearchPath ();
	}

	/** Start a path search.
	 *
	 * Sets lastRepath to the current time, sets #canSearchAgain to false and requests a path
	 * from the feet position to #targetPos. Once the path has been calculated OnPathComplete is called.
	 *
	 */
	public virtual void SearchPath () {

		lastRepath = Time.time;
		//This is where we should search to
		Vector3 targetPosition = targetPos;

		canSearchAgain = false;

		ABPath p = ABPath.Construct (GetFeetPosition() ,targetPosition, OnPathComplete);

		AstarPath.StartPath (p ,false);
	}
    
    private void drawLine(Path p) {
        if (p == null || p.vectorPath == null)
            return;
        for (int i = 1; i < p.vectorPath.Count; i++) {
            Debug.DrawLine(p.vectorPath[i - 1], p.vectorPath[i], Color.red);
        }
    }

	/** Called when the end of path has been reached.
	 *
	 * \see #targetReached
	 */
	public virtual void OnTargetReached () {
	}

	/** Called when the agent is about to be destroyed */
	public void OnDestroy () {
	}

	/** Called when this agent is disabled */
	public void OnDisable () {

		StopAllCoroutines ();

		if (path != null) path.Release (this);
		path = null;
        
	}

	/** Called when a path has completed.
	 * Only ABPaths are handled. */
	public virtual void OnPathComplete (Path _p) {
		ABPath p = _p as ABPath;

		if (p == null)
			throw new System.Exception ("This function only handles ABPaths, do not use special path types");

		p.Claim (this);

		if (path != null) path.Release (this);
		path = p;

        for (int i = 0; i < path.vectorPath.Count - 1; i++) {
            path.vectorPath[i] = path.vectorPath[i] + offsetPos;
        }

		// Reset some variables
		currentWaypointIndex = 0;

		//Set the targetReached bool to false
		targetReached = false;

		//Mark that it is OK to calculate a path now, if we want to, maybe some other script wants to calculate a path instantaneously
		canSearchAgain = true;

        //Move to the path closest to our current position
        if (closestOnPathCheck) {
            Vector3 currentPosition = p.startPoint;
            Vector3 feet = GetFeetPosition();

            float distance1 = Vector3.Distance(currentPosition, feet);
            Vector3 dir = (feet - currentPosition);
            dir /= distance1;
            int steps = (int)(distance1 / pickNextWaypointDist);
            for (int i = 0; i < steps; i++) {
                CalculateVelocity(currentPosition);
                currentPosition += dir;
            }
        }
		
	}

	/** Returns the feet position of the character.
	 * If you are using a CharacterController, this will return the position of the character at the feet of it.
	 */
	public virtual Vector3 GetFeetPosition () {
		// Handle null reference errors
		if (tr == null) {
			return transform.position;
		}
		if (controller != null) {
			return tr.position - Vector3.up * controller.height*0.5f;
		} else {
			return tr.position;
		}
	}

	/** Called each update to move the character.
	 * In this function the path is also updated and #targetReached is soon to be updated */
	public virtual void Update () {

        if (isShowTrace) {
            drawLine(path);
        }

		if (!canMove) { return; }

		// Get velocity in world-space
		Vector3 velocity = CalculateVelocity (GetFeetPosition());

		// Rotate towards targetDirection (filled in by CalculateVelocity)
		if (targetDirection != Vector3.zero)
			RotateTowards (targetDirection);

		if (navController != null) {
		} else if (controller != null) {
			controller.SimpleMove (velocity);
		} else if (rigid != null) {
			rigid.AddForce(velocity);
		} else {
			transform.Translate(velocity * Time.deltaTime, Space.World);
		}
        if (!targetReached && OnMoveCallback != null) {
            OnMoveCallback(this);
        }
	}

	/** Squared distance between two points on the XZ plane. */
	protected float XZSqrMagnitude (Vector3 a, Vector3 b) {
		float dx = b.x-a.x;
		float dz = b.z-a.z;
		return dx*dx + dz*dz;
	}

	/** Recalculate #targetDirection and #targetPoint.
	 * \returns the velocity to move with */
	protected Vector3 CalculateVelocity (Vector3 currentPosition) {

		if (tr == null)
			return Vector3.zero;

		if (path == null || path.vectorPath == null || path.vectorPath.Count == 0)
			return Vector3.zero;

		List<Vector3> vPath = path.vectorPath;

        if (vPath.Count == 1) {
            vPath.Insert(0 , currentPosition);
        }

		//The agent has reached the end of the path
		if (currentWaypointIndex >= vPath.Count) {
			currentWaypointIndex = vPath.Count-1;
		}

        if (currentWaypointIndex <= 1)
            currentWaypointIndex = 1;

		while (true) {
			if (currentWaypointIndex < vPath.Count-1) {
				float dist = XZSqrMagnitude (vPath[currentWaypointIndex], currentPosition);
                if (dist < pickNextWaypointDist * pickNextWaypointDist) { //往前走到下一个点
					currentWaypointIndex++;
				} else {
					break;
				}
			} else {
				break;
			}
		}

		// Direction to target

		Vector3 dir = vPath[currentWaypointIndex]-vPath[currentWaypointIndex-1];



		Vector3 targetPoint = CalculateTargetPoint (currentPosition, vPath[currentWaypointIndex-1],vPath[currentWaypointIndex]);

        dir = targetPoint - currentPosition;
        dir = new Vector3(dir.x * ignoreVector.x, dir.y * ignoreVector.y , dir.z * ignoreVector.z);

		float targetDist = dir.magnitude;

		float speedFactor = Mathf.Clamp01(targetDist / slowdownDistance);

		this.targetDirection = dir;
		this.targetPoint = targetPoint;

            // ==== The agent has reached the end of the path ====

			// Check if the distance to the end of the path is less than the specified value
            if (currentWaypointIndex == vPath.Count - 1 && targetDist <= endReachedDistance) {
				
				if (!targetReached) { targetReached = true; OnTargetReached (); }
				
				return Vector3.zero;
			}
		
		// Direction the agent is looking in
        Vector3 forward = tr.forward;

		// Dot product
		float dot    =  Vector3.Dot (dir.normalized , forward);

        // 计算理论速度

		float theoreticalSpeed = this.speed * Mathf.Max(dot,minMoveScale) * speedFactor;

		if (Time.deltaTime > 0) {
			theoreticalSpeed = Mathf.Clamp (theoreticalSpeed , 0 , targetDist/Time.deltaTime);
		}

        // 将速度标量变成一个向量

        return forward * theoreticalSpeed;

	}

	/** Rotates in the specified direction.
	 * Rotates around the Y-axis.
	 *
	 * \see turningSpeed
	 */
	protected virtual void RotateTowards (Vector3 dir) {

		Quaternion rot = tr.rotation;
		Quaternion toTarget = Quaternion.LookRotation(dir);
		
		rot = Quaternion.Slerp (rot , toTarget , turningSpeed * Time.deltaTime);

        Vector3 euler = rot.eulerAngles;
        euler.z = 0;
        euler.x = 0;
        rot = Quaternion.Euler(euler);
		
		tr.rotation = rot;
	}

	/** Calculates target point from the current line segment.
	 * \param p Current position
	 * \param a Line segment start
	 * \param b Line segment end
	 */
	protected Vector3 CalculateTargetPoint (Vector3 p , Vector3 a , Vector3 b) {

		a.y = p.y;
		b.y = p.y;

		float magn = (a-b).magnitude;
		if (magn == 0) return a;

		float closest = AstarMath.Clamp01 (AstarMath.NearestPointFactor (a,b,p));
		Vector3 point = (b-a)*closest + a;
		float distance = (point-p).magnitude;

		float clampedRadius = Mathf.Clamp (forwardLook - distance , 0 , forwardLook);

		float f = clampedRadius / magn;

		closest = Mathf.Clamp (closest + f, 0, 1);

		return (b-a)*closest + a;
	}
}
