using System;
using System.Collections.Generic;
using UnityEngine;

// The InGame scene: the stadium, players, ball, cameras and controls the match scripts look up.
// Layout: the pitch runs along z with its centre at the origin, the bowler's end at -z and the striker's end at +z;
// about 2.93 units a metre (the stumps stand at z = +-29.46), the rope about 195 units out.
public static partial class Scenes
{
	static readonly string[] Grounds = { "BRIT OVAL", "EDGBASTON", "SWALEC" };

	// The shots a batsman can play, each with its own bat collider "Collider - <SHOT>".
	static readonly BATSMAN_STATES[] Shots = {
		BATSMAN_STATES.HOOK, BATSMAN_STATES.LEG_GLANCE, BATSMAN_STATES.BYE_AREA, BATSMAN_STATES.SCOOP, BATSMAN_STATES.LATE_CUT,
		BATSMAN_STATES.SQUARE_CUT, BATSMAN_STATES.FRONTFOOT_COVER_DRIVE, BATSMAN_STATES.COVER_DRIVE, BATSMAN_STATES.FRONTFOOT_OFF_DRIVE,
		BATSMAN_STATES.OFF_DRIVE, BATSMAN_STATES.STRAIGHT_DRIVE, BATSMAN_STATES.ON_DRIVE, BATSMAN_STATES.BIG_SHOT, BATSMAN_STATES.PULL,
		BATSMAN_STATES.HOOK_BOUNCE, BATSMAN_STATES.LEG_GLANCE_BOUNCE, BATSMAN_STATES.LATE_CUT_BOUNCE, BATSMAN_STATES.SQUARE_CUT_BOUNCE,
		BATSMAN_STATES.UPPER_CUT, BATSMAN_STATES.PULL_BOUNCE };

	// Clip lengths in seconds; a clip named here with a negative length loops (|length|), every other clip plays once.
	static readonly Dictionary<string, float> ClipLengths = new Dictionary<string, float> {
		{ "IDLE_STAND", -1f }, { "IDLE_TAP", -1f }, { "RUN", -1f }, { "RUNNER_STAND", -1f }, { "CANCEL_RUN", -1f },
		{ "CREASE_BAT", -1f }, { "EXIT_GROUND", -1f }, { "IDLE_STAND_TO_TAP", 0.5f }, { "SKIP_SHOT", 0.8f },
		{ "DISSAPOINTMENT", 2f }, { "BATSMAN_ENTER_GROUND_TYPE_1", 3f }, { "BATSMAN_ENTER_GROUND_TYPE_2", 3f },
		{ "Fielder_IDLE", -1f }, { "Fielder_MOVE_TOWARDS_BALL", -1f }, { "Fielder_WALK", -1f }, { "Fielder_WAIT_FOR_BALL_TO_COME_CLOSE", -1f },
		{ "Fielder_PICK_AND_THROW_TOWARD_WICKET_KEEPER", 1.2f }, { "Fielder_CATCH_BOWLER", 1.5f }, { "Fielder_APPEAL", 1.2f },
		{ "Bowler_IDLE", -1f }, { "Bowler_RUNCYCLE", -0.6f }, { "Bowler_SPIN_IDLE", -1f }, { "Bowler_SPIN_RUNCYCLE", -0.6f },
		{ "Bowler_IDLE_TO_RUN_POSE", 0.3f }, { "Bowler_SPIN_IDLE_TO_RUN_POSE", 0.3f }, { "Bowler_BODY_SETTLEMENT_1", 0.5f },
		{ "Bowler_SPIN_BODY_SETTLEMENT_1", 0.5f }, { "Bowler_WALKCYCLE", -1f }, { "Bowler_SPIN_WALKCYCLE", -1f }, { "Bowler_BOWLER_RETURN_BACK", -1f },
		{ "Bowler_RUNUP_FAST_LEFT", 1.5f }, { "Bowler_RUNUP_SPIN_LEFT", 1.2f }, { "Bowler_RUNUP_FAST_RIGHT", 1.5f }, { "Bowler_RUNUP_SPIN_RIGHT", 1.2f },
		{ "Keeper_IDLE", -1f }, { "Keeper_GET_READY", -1f }, { "Keeper_CATCH_RIGHT", 0.6f }, { "Keeper_CATCH_LEFT", 0.6f },
		{ "Umpire_IDLE", -1f }, { "Stumps_NORMAL", -1f },
		{ "BackView", 0.5f }, { "FollowFastBowler", 0.8f }, { "FollowSpinBowler", 0.8f }, { "TossUmpire", 2.5f }, { "TossCaptain", -1f } };

	static AnimationClip Clip(string name)
	{
		float length;
		if (!ClipLengths.TryGetValue(name, out length))
			length = name.EndsWith("_RETURN") ? 0.6f : (name.EndsWith("_GroundView") ? 3f : (name.StartsWith("Umpire_") ? 1.5f : 1f));
		AnimationClip clip = new AnimationClip(name, Mathf.Abs(length));
		clip.wrapMode = length < 0f ? WrapMode.Loop : WrapMode.Once;
		return clip;
	}

	// One clip for each name of an enum, named prefix + name, in the enum's order.
	static AnimationClip[] Clips(string prefix, Type states, int count)
	{
		AnimationClip[] clips = new AnimationClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = Clip(prefix + Enum.GetName(states, i));
		return clips;
	}

	// A scene object (inactive until its root is woken) at a world position.
	static GameObject Obj(string name, Vector3 position, string tag = null, Transform parent = null)
	{
		GameObject go = Make(name, tag, parent);
		go.transform.position = position;
		if (parent != null)
			go.SetActive(true);
		return go;
	}

	// A box collider whose size and centre are in world axes (the engine's colliders are not rotated).
	static GameObject Box(string name, string tag, Vector3 center, Vector3 size, bool trigger, Transform parent = null)
	{
		GameObject go = Obj(name, center, tag, parent);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static Animation Anim(GameObject go, AnimationClip playFirst, params AnimationClip[] clips)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (AnimationClip clip in clips)
			anim.AddClip(clip, clip.name);
		anim.clip = playFirst;
		return anim;
	}

	static Camera Cam(string name, Vector3 position, Transform parent, params AnimationClip[] clips)
	{
		GameObject go = Obj(name, position, null, parent);
		Camera cam = go.AddComponent<Camera>();
		cam.enabled = false;
		if (clips.Length > 0)
			Anim(go, null, clips);
		return cam;
	}

	static Renderer Model(string name, Vector3 position, Transform parent)
	{
		return Obj(name, position, null, parent).AddComponent<Renderer>();
	}

	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	static void InGame()
	{
		// Project setting: gravity in the game's units (about 2.93 a metre).
		Physics.gravity = V(0f, -28.7f, 0f);
		AddInGameResources();

		// The main camera first: BallCursor and TapControl read Camera.main when they wake.
		GameObject camera = Obj("Main Camera", V(0f, 42.53f, -160f), "MainCamera");
		camera.transform.eulerAngles = V(16.9f, 0f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		CameraManager cam = camera.AddComponent<CameraManager>();
		cam.backViewClip = Clip("BackView");
		cam.fasterClip = Clip("FollowFastBowler");
		cam.spinnerClip = Clip("FollowSpinBowler");
		Anim(camera, null, cam.backViewClip, cam.fasterClip, cam.spinnerClip);
		cam.PitchCameraPosition = V(-0.02f, 14.5f, 51.5f);
		cam.PitchCameraAngles = V(11.53f, 180f, 0f);
		GameObject cameras = Obj("Cameras", Vector3.zero);
		AnimationClip[] groundViews = new AnimationClip[Grounds.Length];
		for (int i = 0; i < Grounds.Length; i++)
			groundViews[i] = Clip(Grounds[i] + "_GroundView");
		cam.EntireGroundViewCamera = Cam("EntireGroundViewCamera", V(0f, 150f, -250f), cameras.transform, groundViews);
		cam.UmpireDecisionCamera = Cam("UmpireDecisionCamera", V(0f, 8f, -60f), cameras.transform);
		cam.WK_RH_StumpingCamera = Cam("WK_RH_StumpingCamera", V(-15f, 6f, 45f), cameras.transform);
		cam.WK_LH_StumpingCamera = Cam("WK_LH_StumpingCamera", V(15f, 6f, 45f), cameras.transform);
		cam.DissapointCamera = Cam("DissapointCamera", V(-10f, 6f, 20f), cameras.transform);
		cam.ExitCamera = Cam("ExitCamera", V(0f, 8f, 10f), cameras.transform);
		cam.BatsmanEnteringCamera = Cam("BatsmanEnteringCamera", V(-40f, 8f, 0f), cameras.transform, Clip("BatsmanEntering"));
		cam.CheerGirlsCamera = Cam("CheerGirlsCamera", V(0f, 10f, 150f), cameras.transform, Clip("CheerGirls"));
		cam.TossCamera = Cam("TossCamera", V(-704f, 10f, -30f), cameras.transform);
		cam.FieldViewCamera = Cam("FieldViewCamera", V(0f, 400f, 0f), cameras.transform);
		cam.BatsManRunningCamera = Cam("BatsManRunningCamera", V(0f, 120f, 0f), cameras.transform);
		cam.BowlerReturnBackCamera = Cam("BowlerReturnBackCamera", V(0f, 10f, -60f), cameras.transform, Clip("BowlerReturnBack"));
		cam.ShotAccuracyCamera = Cam("ShotAccuracyCamera", V(20f, 10f, 25f), cameras.transform);
		cam.NewEffectsParticleCamera = Cam("NewEffectsParticleCamera", V(0f, 10f, 0f), cameras.transform);
		camera.SetActive(true);
		cameras.SetActive(true);

		// The pitch's marks: where each ball length pitches, the batsmen's guard, the swipe bearing, the run ends.
		GameObject pitch = Obj("Pitch", Vector3.zero);
		Transform[] lengths = new Transform[5];
		for (int i = 0; i < lengths.Length; i++)
			lengths[i] = Obj("Length - " + (BALL_LENGTH_TYPES)i, V(0f, 0f, new float[] { 23f, 19f, 14f, 9f, 5f }[i]), null, pitch.transform).transform;
		Obj("RH_BatsMan_idle_Pos", V(1.5f, 0f, 27.5f), "RH_BatsMan_idle_Pos", pitch.transform);
		Obj("LH_BatsMan_idle_Pos", V(-1.5f, 0f, 27.5f), "LH_BatsMan_idle_Pos", pitch.transform);
		Transform swipe = Obj("Swipe_Direction_Indicator", V(0f, 1f, 27.5f), null, pitch.transform).transform;
		Obj("FireBallHitPoint", V(0f, 1f, 29.46f), null, pitch.transform);
		Transform[] runPositions = new Transform[4];
		for (int i = 0; i < 4; i++)
			runPositions[i] = Obj("RunPosition" + i, V(i % 2 == 0 ? -2.5f : 2.5f, 0f, i < 2 ? 27f : -27f), null, pitch.transform).transform;
		Transform fastBowlerPos = Obj("FastBowlerPos", V(1.5f, 0f, -31f), null, pitch.transform).transform;
		Transform spinBowlerPos = Obj("SpinBowlerPos", V(1.5f, 0f, -30f), null, pitch.transform).transform;
		Transform enter = Obj("BatsManEnterPosition", V(-60f, 0f, 20f), null, pitch.transform).transform;
		enter.eulerAngles = V(0f, 83f, 0f);
		Transform exit = Obj("ExitPosition", V(1.5f, 0f, 27f), null, pitch.transform).transform;
		exit.eulerAngles = V(0f, 270f, 0f);
		// The zones the ball and the batsmen pass through.
		Box("AccuracyZone", "AccuracyZone", V(0f, 10f, 8f), V(16f, 20f, 52f), true, pitch.transform);
		Box("Fielder_DeadZone", "Fielder_DeadZone", V(0f, 30f, 1.5f), V(50f, 60f, 93f), true, pitch.transform);
		Box("Wide - Off", "Wide", V(-6.25f, 3f, 28.5f), V(7.5f, 6f, 3f), true, pitch.transform);
		Box("Wide - Leg", "Wide", V(6.25f, 3f, 28.5f), V(7.5f, 6f, 3f), true, pitch.transform);
		GameObject creaseWK = Box("CreaseLine_WK", "CreaseLine_WK", V(0f, 3f, 25.9f), V(12f, 6f, 1f), true, pitch.transform);
		GameObject creaseUmpire = Box("CreaseLine_Umpire", "CreaseLine_Umpire", V(0f, 3f, -25.9f), V(12f, 6f, 1f), true, pitch.transform);
		foreach (float end in new float[] { 1f, -1f })
		{
			Box("CreasePoint", "CreasePoint", V(0f, 3f, 29f * end), V(12f, 6f, 0.5f), true, pitch.transform);
			Box("CreaseEnd", "CreaseEnd", V(0f, 3f, 30.5f * end), V(12f, 6f, 0.5f), true, pitch.transform);
		}
		GameObject pitchCollider = Box("PitchCollider", "Ground", V(0f, -2f, 0f), V(12f, 4f, 70f), false, pitch.transform);
		pitch.SetActive(true);

		// The ball, its shadow and the marks that follow it.
		GameObject ballObject = Obj("Ball", V(1.5f, 6.5f, -28.5f), "Ball");
		ballObject.AddComponent<Renderer>();
		ballObject.AddComponent<SphereCollider>().radius = 0.35f;
		ballObject.AddComponent<Rigidbody>().isKinematic = true;
		BallScript ball = ballObject.AddComponent<BallScript>();
		ball.ballShadow = Model("BallShadow", V(1.5f, 0.05f, -28.5f), pitch.transform).transform;
		ball.Accuracy_Ball = Obj("Accuracy_Ball", V(8f, 0f, -29.46f), null, pitch.transform).transform;
		ball.PitchCollider = pitchCollider.transform;
		string[] accuracy = { "VERY EARLY", "EARLY", "GOOD", "PERFECT", "GOOD", "LATE", "VERY LATE" };
		ball.shotAccuracyTypes = new Transform[accuracy.Length];
		for (int i = 0; i < accuracy.Length; i++)
			ball.shotAccuracyTypes[i] = Obj(accuracy[i], V(8f, 0f, 18f + 2f * i), null, pitch.transform).transform;

		GameObject cursor = Obj("Ball_Cursor", V(0f, 0f, 14f), "Ball_Cursor");
		Model("Cursor", V(0f, 0.05f, 14f), cursor.transform);
		BallCursor ballCursor = cursor.AddComponent<BallCursor>();
		ballCursor.xLimit = 4.5f;
		ballCursor.yLimit = 25f;
		cursor.SetActive(true);

		// The wicket keeper, his gloves and the zones where he takes the ball.
		GameObject keeperObject = Obj("WicketKeeper", V(0f, 0f, 40f));
		keeperObject.transform.eulerAngles = V(0f, 180f, 0f);
		WicketKeeper keeper = keeperObject.AddComponent<WicketKeeper>();
		keeper.animationClip = Clips("Keeper_", typeof(WICKET_KEEPER_STATES), 13);
		Anim(keeperObject, null, keeper.animationClip);
		ball.WicketKeeperGlovesPosition = Obj("Gloves", V(0f, 2.5f, 38f), null, keeperObject.transform).transform;
		Box("Wk_Body", "Wk_Body", V(0f, 6f, 40f), V(20f, 12f, 4f), true, keeperObject.transform);
		Box("WK_RightSide", "WK_RightSide", V(-15f, 10f, 40f), V(30f, 20f, 30f), true, keeperObject.transform);
		Box("WK_LeftSide", "WK_LeftSide", V(15f, 10f, 40f), V(30f, 20f, 30f), true, keeperObject.transform);
		keeperObject.SetActive(true);

		// The stumps at the striker's end: a prefab made anew for each ball.
		GameObject stumps = EngineLoop.NewAsset("Stumps_Batsman");
		stumps.transform.position = V(0f, 1.1f, 29.46f);
		stumps.tag = "Stumps";
		stumps.AddComponent<BoxCollider>().size = V(0.8f, 2.2f, 3f);
		stumps.AddComponent<Stumps>().animationClip = Clips("Stumps_", typeof(STUMPS_ANIMATION), 11);
		Anim(stumps, stumps.GetComponent<Stumps>().animationClip[(int)STUMPS_ANIMATION.NORMAL], stumps.GetComponent<Stumps>().animationClip);

		// The bowler, his release point, and his fielder copy that takes his place once the ball is bowled.
		GameObject bowlerObject = Obj("Bowler", fastBowlerPos.position);
		SkinnedMeshRenderer bowlerModel = Obj("BowlerModel", fastBowlerPos.position, null, bowlerObject.transform).AddComponent<SkinnedMeshRenderer>();
		BowlerScript bowler = bowlerObject.AddComponent<BowlerScript>();
		string[] bowlerClips = { "IDLE", "IDLE_TO_RUN_POSE", "RUNCYCLE", "THROWBALL", "BODY_SETTLEMENT_1", "SPIN_IDLE", "SPIN_IDLE_TO_RUN_POSE",
			"SPIN_RUNCYCLE", "SPIN_THROWBALL", "SPIN_BODY_SETTLEMENT_1", "WALKCYCLE", "RUNUP_FAST_LEFT", "RUNUP_SPIN_LEFT", "RUNUP_FAST_RIGHT",
			"RUNUP_SPIN_RIGHT", "SPIN_WALKCYCLE", "BOWLER_RETURN_BACK" };
		bowler.animationClip = new AnimationClip[bowlerClips.Length];
		for (int i = 0; i < bowlerClips.Length; i++)
			bowler.animationClip[i] = Clip("Bowler_" + bowlerClips[i]);
		Anim(bowlerModel.gameObject, null, bowler.animationClip);
		Anim(bowlerObject, null);
		bowler.SkinMeshRenderer = bowlerModel;
		bowler.BallReleasePosition = Model("BallReleasePosition", fastBowlerPos.position + V(0f, 6.5f, 2.5f), bowlerObject.transform).transform;
		bowler.BallThrowAnimationSpeed = 1f;
		bowler.ballReleaseNormalizedTime = 0.6f;
		bowler.FastBowlerPos = fastBowlerPos;
		bowler.SpinBowlerPos = spinBowlerPos;
		bowler.ball = ballObject.transform;
		bowlerObject.SetActive(true);
		ballObject.SetActive(true);

		// The fielders: nine in the field and the bowler's copy, with the twenty fielding sets they take their places from.
		AnimationClip[] fielderClips = Clips("Fielder_", typeof(FIELDER_STATES), 13);
		for (int i = 0; i < 10; i++)
		{
			bool bowlerCopy = i == 9;
			GameObject go = Obj(bowlerCopy ? "Bowler - Fielder" : "Fielder" + (i + 1), bowlerCopy ? fastBowlerPos.position : V(0f, 0f, 100f + i), "Fielder_Body");
			Fielder fielder = go.AddComponent<Fielder>();
			Anim(go, null);
			BoxCollider body = go.AddComponent<BoxCollider>();
			body.size = V(4f, 12f, 4f);
			body.center = V(0f, 6f, 0f);
			body.isTrigger = true;
			fielder.Ball = ballObject.transform;
			fielder.Swipe = swipe;
			fielder.NearPointToBall = Obj("NearPointToBall", go.transform.position).transform;
			fielder.DummyballPosition = Model("DummyBall", go.transform.position + V(0f, 4f, 0f), go.transform).transform;
			fielder.idleAnimationSpeed = fielder.walkAnimationSpeed = fielder.moveAnimationspeed = fielder.throwAnimationSpeed = 1f;
			fielder.walkMovespeed = 10f;
			fielder.RunSpeeed = 60f;
			if (bowlerCopy)
			{
				fielder.Bowler = bowlerObject.transform;
				bowler.Fielder = go;
			}
			go.SetActive(true);
		}
		for (int set = 0; set < 20; set++)
		{
			// sets 1-10 for a left-hander mirror sets 11-20 for a right-hander; each set turns the ring a little
			GameObject fieldingSet = Obj("Fielding - Type" + (set + 1), Vector3.zero);
			for (int i = 0; i < 9; i++)
			{
				float angle = (set % 10) * 7f + i * 40f + 20f;
				float radius = i % 3 == 0 ? 90f : (i % 3 == 1 ? 130f : 165f);
				float x = radius * Mathf.Sin(angle * Mathf.Deg2Rad) * (set < 10 ? -1f : 1f);
				Obj("Position" + (i + 1), V(x, 0f, radius * (float)Math.Cos(angle * Mathf.Deg2Rad)), null, fieldingSet.transform);
			}
			fieldingSet.SetActive(true);
		}

		// The non-striker, the umpire, and the joystick the batsmen hold (unused but looked up).
		GameObject runnerObject = Obj("Runner", runPositions[3].position);
		Runner runner = runnerObject.AddComponent<Runner>();
		runner.runMoveSpeed = 30f;
		Anim(runnerObject, null);
		// the VAMPIRE_BATSMAN power switches the non-striker's collider and controller off (IGC enableStorePower)
		runnerObject.AddComponent<CharacterController>();
		runnerObject.SetActive(true);
		GameObject umpireObject = Obj("Umpire", V(-3f, 0f, -36f));
		umpireObject.AddComponent<Umpire>().animationClip = Clips("Umpire_", typeof(UMPIRE_DECISION), 12);
		Anim(umpireObject, null, umpireObject.GetComponent<Umpire>().animationClip);
		umpireObject.SetActive(true);
		GameObject joystickObject = Obj("Controllers_MJ", Vector3.zero);
		UMJDemo_Joystick joystick = joystickObject.AddComponent<UMJDemo_Joystick>();
		joystickObject.SetActive(true);

		// The controller, with the HUD's components beside it.
		GameObject controller = Obj("InGameController", Vector3.zero);
		InGamecontroller game = controller.AddComponent<InGamecontroller>();
		BallIndicatorScript indicator = controller.AddComponent<BallIndicatorScript>();
		indicator.BallLengthTypes = lengths;
		indicator.BallCursorTrans = cursor.transform;
		indicator.bowlingMaxSpeed = 100;
		indicator.bowlingMinSpeed = 60;
		controller.AddComponent<Banners>();
		controller.AddComponent<Effects>();
		controller.AddComponent<Achievement>();
		controller.AddComponent<TapControl>();
		game.RunPositons = runPositions;
		game.FieldersAnimationClips = fielderClips;
		game.playerMaterial = new Material(); game.playerPropsMaterial = new Material(); game.PlayerhelmetPropsMaterial = new Material();
		game.opponentMaterial = new Material(); game.opponentPropsMaterial = new Material(); game.OpponenthelmatePropsmaterial = new Material();
		game.fielderMaterial = new Material(); game.FielderPropsMaterial = new Material(); game.RunnerMaterial = new Material();
		game.RunnerPropsMaterial = new Material(); game.RunnerHelmateMaterial = new Material(); game.WicketkeeperHelmateMaterial = new Material();
		game.stumps = stumps.transform;
		game.ExitPosition = exit;
		game.BatsManEnterPosition = enter;
		game.Ball_Trail = Obj("Ball_Trail", ballObject.transform.position, null, ballObject.transform);
		game._newFireWorksEffect = Obj("FireWorks", V(0f, 50f, 0f), null, controller.transform);

		// The two strikers (the player's side and the computer's), only one of them in at a time.
		for (int side = 0; side < 2; side++)
		{
			GameObject striker = Obj(side == 0 ? "Player Batsman" : "Opponent Batsman", V(1.5f, 0f, 27.5f), "BatsMan");
			striker.transform.eulerAngles = V(0f, 270f, 0f);
			SkinnedMeshRenderer mesh = Obj("BatsmanModel", striker.transform.position, null, striker.transform).AddComponent<SkinnedMeshRenderer>();
			Anim(mesh.gameObject, null);
			Anim(striker, null);
			BoxCollider body = striker.AddComponent<BoxCollider>();
			body.size = V(1.5f, 5.5f, 1f);
			body.center = V(0f, 2.75f, 0f);
			BatsmanScript batsman = striker.AddComponent<BatsmanScript>();
			batsman.skinnedMeshRenderer = mesh;
			batsman.NormalMesh = new Mesh();
			batsman.FlipMesh = new Mesh();
			batsman.Shotjoystick = joystick;
			batsman.CreaseLineAtWK = creaseWK.transform;
			batsman.CreaseLineAtUmpire = creaseUmpire.transform;
			batsman.idleAnimationSpeed = 1f;
			batsman.minForceToHit = 0.5f;
			// the bat's sweet spot two units in front of him, and a thin bat zone in front of that (world axes)
			batsman.pos = Obj("BatPoint", V(1.5f, 2f, 25.5f), null, striker.transform).transform;
			foreach (BATSMAN_STATES shot in Shots)
			{
				GameObject bat = Box("Collider - " + shot, "Bat", V(1.5f, 0f, 24.5f), V(12f, 9f, 2f), true, striker.transform);
				bat.GetComponent<BoxCollider>().center = V(0f, 4.5f, 0f);
			}
			if (side == 0)
				game.playerBatsMan_RH = striker.transform;
			else
				game.OpponentBatsMan_RH = striker.transform;
			striker.SetActive(side == 0);
		}

		GameObject slow = Obj("Batsman_SlowMotion", V(1.5f, 0f, 27.5f));
		Anim(slow, null, Clip("Batsman_SlowMotion"));
		slow.AddComponent<Batsman_Slow_Animation>();
		slow.SetActive(true);
		controller.SetActive(true);
	}

	// The art, clips and prefabs the match loads from Resources.
	static void AddInGameResources()
	{
		Dictionary<string, UnityEngine.Object> table = EngineLoop.ResourceTable;
		for (int i = 0; i < (int)BATSMAN_STATES.TOTAL; i++)
			table["AnimationClips/" + (BATSMAN_STATES)i] = Clip(((BATSMAN_STATES)i).ToString());
		table["Materials/Cricket_Umpire_01"] = new Material();

		// The grounds: turf, the rope (a ring of boundary blocks) and the stadium's camera posts.
		foreach (string ground in Grounds)
		{
			GameObject stadium = EngineLoop.NewAsset(ground);
			stadium.tag = "Stadium";
			Box("Ground", "Ground", V(0f, -2f, 0f), V(2000f, 4f, 2000f), false, stadium.transform);
			for (int i = 0; i < 36; i++)
				Box("StadiumBoundary", "StadiumBoundary", V(200f * Mathf.Sin(i * 10f * Mathf.Deg2Rad), 150f, 200f * (float)Math.Cos(i * 10f * Mathf.Deg2Rad)),
					V(40f, 300f, 40f), true, stadium.transform);
			foreach (Vector3 post in new Vector3[] { V(150f, 55f, 150f), V(-150f, 55f, 150f), V(150f, 55f, -150f), V(-150f, 55f, -150f) })
				Obj("StadiumCamera", post, "StadiumCamera", stadium.transform);
			table["Prefabs/Stadium/" + ground] = stadium;
		}

		// The toss: the umpire tosses the coin between the captains (the toss ends when his clip does).
		foreach (string toss in new string[] { "Toss - Umpire", "Toss - Player_Captain", "Toss -Opponent_Captain" })
		{
			GameObject go = EngineLoop.NewAsset(toss);
			go.transform.position = V(toss == "Toss - Umpire" ? -704f : -710f, 0f, 0f);
			AnimationClip clip = Clip(toss == "Toss - Umpire" ? "TossUmpire" : "TossCaptain");
			Anim(go, clip, clip);
			table["Toss/" + toss] = go;
		}

		GameObject caught = EngineLoop.NewAsset("caughtsound");
		caught.AddComponent<AudioSource>();
		caught.AddComponent<CatchSound>();
		table["Prefabs/caughtsound"] = caught;
	}
}
