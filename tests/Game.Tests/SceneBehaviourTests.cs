/*
 * Exercises in-scene behaviour of the start scene by stepping the engine loop with simulated time:
 * cannon shots, pooled effects, input on the background, path finding and assorted utilities. Each
 * test begins with Scene.start for a fresh engine and data folder, then sets the statics it needs,
 * such as GlVar.gameMode. run advances a fixed number of 0.1 s frames. Scene.runUntil instead
 * stops once a condition holds and gives up after 20 s of wall clock. Input reaches the game only
 * through send.
 */
using System;
using System.Collections;
using System.IO;
using Pathfinding;
using UnityEngine;
using Xunit;

public class SceneBehaviourTests {
	/// <summary>
	/// Steps round(seconds * 10) frames of 0.1 s, so run(0.6f) gives 6 frames and 0.6 s of game
	/// time; unlike Scene.runUntil it checks no condition.
	/// </summary>
	static void run(float seconds) {
		for (int i = Mathf.RoundToInt(seconds * 10); i > 0; i--) EngineLoop.step(0.1f);
	}

	/// <summary>
	/// Dispatches a UI event by name to the background's game object as the UI camera would; arg is
	/// the event's parameter, such as true or false for OnPress or a pixel delta for OnDrag.
	/// </summary>
	static void send(string method, object arg = null) {
		UICamera.Notify(SBackGround.self.gameObject, method, arg);
	}

	[Fact]
	public void CannonShotBlastsAndDamagesInAFightButOnlyDecoratesTheHomeIsland() {
		Scene.start();
		GameObject tower = new GameObject("tower");
		tower.transform.position = new Vector3(2.5f, 0, 2.5f);
		SCannon cannon = tower.AddComponent<SCannon>();
		cannon.firePoint = tower.transform;
		SShip ship = new GameObject("ship").AddComponent<SShip>();
		ship.transform.position = new Vector3(10.5f, 0, 2.5f);
		DBBullet bullet = new DBBullet { Resouce = "cannonball", OnHitRes = SEffect.C_OnHitCannonball, LockTarget = false, Speed = 10, Height = 2 };
		ArrayList hits = new ArrayList();
		DelegateWithParam onHit = o => hits.Add(o);
		// clean comes before each phase so that phase starts without the other phase's shots.
		SCannon.clean();
		GlVar.gameMode = GameMode.fight;
		for (int i = 0; i < 3; i++) cannon.fire(tower.transform, ship.transform, bullet, onHit, false);
		run(0.6f);	// two bullets fly 8 units at 10/s; the third shot on the route has no bullet and hits after 0.5 s
		Assert.Equal(new object[] { ship.transform.GetInstanceID() }, hits.ToArray());
		Assert.NotNull(GameObject.Find("OnHitCannonball(Clone)"));
		Assert.True(GameObject.Find("cannonball").transform.position.y > 2);	// an arc 2 high over the line to the target
		run(0.5f);
		// By 1.1 s both bullets, 8 units at 10/s or 0.8 s, have hit too, each passing the ship's
		// transform ID to onHit.
		Assert.Equal(new object[] { ship.transform.GetInstanceID(), ship.transform.GetInstanceID(), ship.transform.GetInstanceID() }, hits.ToArray());
		run(1f);
		// By 2.1 s after the shots the hit effect can no longer be found.
		Assert.Null(GameObject.Find("OnHitCannonball(Clone)"));

		hits.Clear();
		SCannon.clean();
		// On the home island the same shots still launch a cannonball but never call onHit or show
		// the hit effect; four rounds with 1.6 s each check that this holds round after round.
		GlVar.gameMode = GameMode.main;
		for (int round = 0; round < 4; round++) {
			for (int i = 0; i < 3; i++) cannon.fire(tower.transform, ship.transform, bullet, onHit, false);
			run(0.6f);
			Assert.Empty(hits);
			Assert.Null(GameObject.Find("OnHitCannonball(Clone)"));
			Assert.NotNull(GameObject.Find("cannonball"));
			run(1f);
		}
	}

	[Fact]
	public void AirRaidRangeRingFireworksAndCollectionsPlayAndGoBackToTheirPools() {
		Scene.start();
		SAttackAirRaid raid = SEffectPool.attackAirRaidPool.borrowObject();
		raid.disCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		Vector3 point = new Vector3(5, 0, 5);
		object landed = null;
		raid.play(point, 1, o => landed = o, null);
		run(0.3f);
		Assert.True(raid.transform.position.y > 1 && landed == null);
		// Landing calls back with the raid itself, leaves it on the point, deactivates it and
		// returns it to the pool, so the next borrow hands back the same object.
		Assert.True(Scene.runUntil(() => landed != null));
		Assert.Same(raid, landed);
		Assert.True(Vector3.Distance(point, raid.transform.position) < 0.001f);
		Assert.False(raid.gameObject.activeSelf);
		Assert.Same(raid, SEffectPool.attackAirRaidPool.borrowObject());

		// While shown, the range ring follows its target each frame; after hide it stays where it
		// last was.
		SAttackRange ring = Cfg.self.s_attackRangeMax;
		Transform target = new GameObject("target").transform;
		ring.show(target, 3, Color.red);
		target.position = new Vector3(7, 0, 9);
		run(0.1f);
		Assert.Equal(target.position, ring.tr.position);
		ring.hide();
		target.position = new Vector3(1, 0, 1);
		run(0.1f);
		Assert.Equal(new Vector3(7, 0, 9), ring.tr.position);

		// Fifty samples 0.2 s apart must see the firework in more than two places; after hide it
		// keeps its last position through 5 s.
		SCelebrateEffect.play();
		ArrayList bursts = new ArrayList();
		for (int i = 0; i < 50; i++) {
			run(0.2f);
			if (!bursts.Contains(SCelebrateEffect.self.lihua02.transform.localPosition)) bursts.Add(SCelebrateEffect.self.lihua02.transform.localPosition);
		}
		Assert.True(bursts.Count > 2);
		SCelebrateEffect.hide();
		Vector3 last = SCelebrateEffect.self.lihua02.transform.localPosition;
		run(5f);
		Assert.Equal(last, SCelebrateEffect.self.lihua02.transform.localPosition);

		// Collect effects are pooled per resource letter: once a gold or oil clone goes inactive,
		// the next play of that letter reuses it, even while the other letter's effect is still
		// running.
		SCollectRes.play(point, "g", 1);
		GameObject gold = GameObject.Find("gold(Clone)");
		Assert.True(Scene.runUntil(() => !gold.activeSelf));
		SCollectRes.play(point, "o", 2);
		GameObject oil = GameObject.Find("oil(Clone)");
		SCollectRes.play(point, "g", 3);
		Assert.Same(gold, GameObject.Find("gold(Clone)"));
		Assert.True(Scene.runUntil(() => !oil.activeSelf));
		SCollectRes.play(point, "o", 1);
		Assert.Same(oil, GameObject.Find("oil(Clone)"));
	}

	[Fact]
	public void TapsSelectOrReleaseBuildingsLongPressRepeatsOnlyInAFightAndSwipesLeaveATrail() {
		Scene.start();
		DBIsland island = null;
		Main.self.StartCoroutine(DBUtl.getNPCIsland(Application.streamingAssetsPath + "/npc/0.npc", o => island = (DBIsland)o));
		Assert.True(Scene.runUntil(() => island != null));
		SIsland.self.init(island, () => { }, FBattle.Type.none);
		SBuilding hq = SIsland.self.headquarters;
		Camera eye = new GameObject("eye").AddComponent<Camera>();
		eye.transform.position = new Vector3(0, 30, 0);
		eye.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));	// looking down: screen (x, y) over ground (x, 0, y)
		// With the camera straight down at height 30, the screen point (x, z) of the headquarters
		// maps back onto its ground position.
		Vector3 tap = Utl.getClickObjPosition(eye, new Vector2(hq.transform.position.x, hq.transform.position.z));
		Assert.True(Vector3.Distance(hq.transform.position, tap) < 0.01f);
		MyMainCamera.lastHit = new RaycastHit { point = tap };
		// A press, release and click with no drag selects the building under lastHit.
		send("OnPress", true);
		send("OnPress", false);
		send("OnClick");
		Assert.Same(hq, GlVar.selectedBuilding);

		// This cell has no unit: a press with a 30-pixel drag counts as a swipe and keeps the
		// selection, while a plain tap there clears it.
		MyMainCamera.lastHit = new RaycastHit { point = new Vector3(0.5f, 0, 0.5f) };
		Assert.Null(SGrid4Terrain.self.getUnit(MyMainCamera.lastHit.point));
		send("OnPress", true);
		send("OnDrag", new Vector2(30, 0));
		send("OnPress", false);
		send("OnClick");
		Assert.Same(hq, GlVar.selectedBuilding);
		send("OnPress", true);
		send("OnPress", false);
		send("OnClick");
		Assert.Null(GlVar.selectedBuilding);

		int calls = 0;
		SBackGround.self.onClickCallback = o => calls++;
		GlVar.gameMode = GameMode.fight;
		send("OnPress", true);
		for (int i = 0; i < 7; i++) EngineLoop.step(0.15f);	// after 0.5 s, then 0.2 s: in the 0.6 s and 0.9 s frames
		Assert.Equal(2, calls);
		// No calls come after the release, and in the main mode a 1 s hold gives none.
		send("OnPress", false);
		send("OnClick");
		run(1f);
		Assert.Equal(2, calls);
		GlVar.gameMode = GameMode.main;
		send("OnPress", true);
		run(1f);
		send("OnPress", false);
		Assert.Equal(2, calls);
		SBackGround.self.onClickCallback = null;

		// Touches Began, Moved, Moved, Ended at x 0, 10, 20 and 30 must yield a trail holding only
		// the two Moved positions.
		ArrayList trail = null;
		TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Moved, TouchPhase.Ended };
		for (int i = 0; i < phases.Length; i++) {
			Input.touches = new Touch[] { new Touch { phase = phases[i], position = new Vector2(10 * i, 0) } };
			Utl.getTouchTrade(null, o => trail = (ArrayList)o);
			EngineLoop.step(0.1f);
		}
		Assert.Equal(new object[] { new Vector2(10, 0), new Vector2(20, 0) }, trail.ToArray());
	}

	[Fact]
	public void UnitGoesAroundAWallCannotReachAnEnclosedCellAndWandersUntilStopped() {
		Scene.start();
		GridGraph graph = AstarPath.active.astarData.gridGraph;
		graph.walkable = new bool[40 * 40];
		for (int i = 0; i < graph.walkable.Length; i++) graph.walkable[i] = i % 40 != 5 || i / 40 > 8;	// a wall at x 5, z 0..8
		// The start cell (2, 2) and the goal (8, 2) lie on both sides of the wall, so the path has
		// to go round its top end, which the test checks as a point with z above 9.
		SAIPath ai = new GameObject("boat").AddComponent<SAIPath>();
		ai.transform.position = new Vector3(2.5f, 0, 2.5f);
		ArrayList arrivals = new ArrayList();
		ai.init(null, null, o => arrivals.Add(ai.targetPos));
		Vector3 goal = new Vector3(8.5f, 0, 2.5f);
		ai.startPathFindingAndMove(goal);
		Assert.True(Scene.runUntil(() => arrivals.Count > 0));
		Assert.True(Vector3.Distance(goal, ai.transform.position) < 1);
		Assert.Contains(ai.path.vectorPath, p => p.z > 9);

		// Blocking the eight cells around (20, 20) encloses the centre cell, so canReach answers
		// through its second callback.
		foreach (int i in new int[] { 19 * 40 + 19, 19 * 40 + 20, 19 * 40 + 21, 20 * 40 + 19, 20 * 40 + 21, 21 * 40 + 19, 21 * 40 + 20, 21 * 40 + 21 }) graph.walkable[i] = false;
		string reach = null;
		ai.canReach(new Vector3(20.5f, 0, 20.5f), 0.5f, p => reach = "can", p => reach = "cannot");
		Assert.True(Scene.runUntil(() => reach != null));
		Assert.Equal("cannot", reach);

		// With walkable set to null, wander keeps picking targets and calls the arrival callback
		// at each; two successive targets must differ, and after stopWander no arrival comes and
		// the boat stays put for 5 s.
		graph.walkable = null;
		arrivals.Clear();
		ai.wander(SGrid4Terrain.TerrainType.sea);
		Assert.True(Scene.runUntil(() => arrivals.Count >= 3));
		Assert.NotEqual(arrivals[1], arrivals[2]);
		ai.stopWander();
		Vector3 at = ai.transform.position;
		run(5f);
		Assert.Equal(3, arrivals.Count);
		Assert.Equal(at, ai.transform.position);
	}

	[Fact]
	public void TradeShipGridLinesSoundLimitAndExploreMode() {
		Scene.start();
		ArrayList nodes = new ArrayList { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4) };
		MyTradeRoute route = Utl.createTradeRoute(nodes, 1f, true);
		Assert.Equal(3, route.KeyTradeRouteNodes.Count);
		float start = Time.time;
		MyTradeShip ship = Utl.createTradeShip(2, 0, route);
		Assert.True(Scene.runUntil(() => Vector3.Distance(ship.transform.position, new Vector3(4, 0, 4)) < 0.25f));
		Assert.InRange(Time.time - start, 3.8f, 4.1f);	// 8 units at 2 a second

		SBirdes flock = new GameObject("Birds").AddComponent<SBirdes>();
		flock.birde2 = new GameObject("bird2");
		flock.birde2.SetActive(false);
		SBird bird = flock.birde2.AddComponent<SBird>();
		bird.bird = Utl.createTradeShip(1, 0, route);
		bird.action = flock.birde2.AddComponent<Animator>();
		flock.birde3 = new GameObject("bird3");
		flock.init();
		// init raised the bird's ship from the maxSpeed 1 it was created with to 2.
		Assert.Equal(2, bird.bird.maxSpeed);
		iPhoneSettings.generation = iPhoneGeneration.iPhone4;	// an old device shows fewer effects
		flock.init();
		iPhoneSettings.generation = iPhoneGeneration.Unknown;
		Assert.False(flock.birde2.activeSelf || flock.birde3.activeSelf);

		// A grid of 3 by 4 cells of size 1 gives 4 + 5 lines; entry 3 is the last row, from (0,
		// 0.1, 3) to (4, 0.1, 3), lifted by the 0.1 offset.
		ArrayList lines = Utl.drawGrid(Vector3.zero, 3, 4, 1f, Color.white, SIsland.self.gridRoot.transform, 0.1f);
		Assert.Equal((3 + 1) + (4 + 1), lines.Count);
		LineRenderer lastRow = (LineRenderer)lines[3];
		Assert.Equal(new Vector3(0, 0.1f, 3), lastRow.points[0]);
		Assert.Equal(new Vector3(4, 0.1f, 3), lastRow.points[1]);

		// Sound plays are logged to the console: an immediate repeat of the same clip is not
		// logged, a play 1.1 s later is, so the log holds two entries.
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Utl.playSound("sound/login", 1f);
			Utl.playSound("sound/login", 1f);
			run(1.1f);
			Utl.playSound("sound/login", 1f);
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Equal(2, log.ToString().Split("[Sound] login").Length - 1);

		// Explore mode shows the explore player, fog and water kept under the camera and hides the
		// island terrain and main camera; going back to normal reverses each of these.
		GlVar.gameMode = GameMode.normal;
		Utl.chgGameMode(GameMode.explore);
		Assert.True(SExplorePlayer.self.gameObject.activeSelf && RenderSettings.fog && Cfg.self.s_water.keepUnderCamera);
		Assert.False(Cfg.self.s_IslandTerrain.activeSelf || Cfg.self.s_MainCamera.gameObject.activeSelf);
		Utl.chgGameMode(GameMode.normal);
		Assert.False(SExplorePlayer.self.gameObject.activeSelf || RenderSettings.fog || Cfg.self.s_water.keepUnderCamera);
		Assert.True(Cfg.self.s_IslandTerrain.activeSelf && Cfg.self.s_MainCamera.gameObject.activeSelf);
	}
}
