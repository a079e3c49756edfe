// Jobs 11 and 12: the strafing and the bombing mission, from the scene's components (level
// loader, game manager, player plane, fader, grain screen) through the end of the level (the
// strafing run on through the end screen).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots the game, wires the scene's components by hand, steps it with Host frames and
/// key presses, and then checks game state, grain screen text, scores and the saved pilot.
/// </summary>
public class Job11And12StrafeBombTests : GameTest
{
	// The strafing/bombing scene as it is wired in the editor. Objects are wired inactive and
	// switched on with the game manager first, as the scene loads them.
	sealed class Scene
	{
		public GameManager Manager;
		public LevelBlockManager Level;
		public StrafePlayerControl Player;
		public StrafeGunControl Gun;
		public FilgrainController Grain;
		/// <summary>
		/// Four corners of a square of half-width half, in the order (-half, half), (half, half),
		/// (half, -half), (-half, -half) in x and z; Build hands them to the player as its safe
		/// flight area.
		/// </summary>
		public Transform[] Corners;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Makes an object at pos; a root starts inactive so its components can be wired before they
	/// run, and Build switches the roots on together at the end.
	/// </summary>
	static GameObject Off(string name, Vector3 pos, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// A child is left active itself, so it comes on when its root does and needs no activation
		// of its own.
		go.SetActive(parent != null);
		go.transform.parent = parent;
		go.transform.position = pos;
		return go;
	}

	/// <summary>
	/// bombing picks the mission type and adds the target image the bombing mission shows; half
	/// sets the play area, so the default gives a square from -10 to 10 in x and z.
	/// </summary>
	static Scene Build(bool bombing, float half = 10f)
	{
		Scene s = new Scene();
		GameObject camObj = Off("Main Camera", new Vector3(0, 50, 0));
		// Fifty units up and turned 90 degrees about x, the camera looks straight down on the
		// level.
		camObj.transform.rotation = Quaternion.Euler(90, 0, 0);
		Camera cam = Add<Camera>(camObj);

		GameObject levelObj = Off("Level", Vector3.zero);
		s.Level = Add<LevelBlockManager>(levelObj);
		s.Level.mainCam = cam;
		Add<LevelNameRetriever>(levelObj);
		Add<LevelLoad>(levelObj);
		Add<LevelMenuInitialiser>(levelObj).blockManager = s.Level;

		GameObject faderObj = Off("Fader", Vector3.zero);
		FadeManager fader = Add<FadeManager>(faderObj);
		fader.targetRenderer = Add<MeshRenderer>(faderObj);
		fader.curve = new AnimationCurve();

		GameObject grainObj = Off("Grain", Vector3.zero);
		s.Grain = Add<FilgrainController>(grainObj);
		s.Grain.overlayText = Add<TextMesh>(Off("Text", Vector3.zero, grainObj.transform));

		GameObject playerObj = Off("Player", Vector3.zero);
		PlayerDamageManager damage = Add<PlayerDamageManager>(playerObj);
		s.Player = Add<StrafePlayerControl>(playerObj);
		s.Player.mainCam = cam;
		s.Player.engineSoundManager = Add<PlayerEngineSoundManager>(playerObj);
		s.Player.planeAngleParent = Off("Angle", Vector3.zero, playerObj.transform).transform;
		GameObject gunObj = Off("Gun", Vector3.zero, playerObj.transform);
		s.Gun = Add<StrafeGunControl>(gunObj);
		s.Gun.gunPoint1 = Off("Gun1", Vector3.zero, gunObj.transform).transform;
		s.Gun.gunPoint2 = Off("Gun2", Vector3.zero, gunObj.transform).transform;
		s.Player.gunController = s.Gun;
		s.Player.playerDamage = damage;
		s.Corners = new Transform[4];
		// Rows are x, z pairs in the same order as Corners.
		float[,] xz = { { -half, half }, { half, half }, { half, -half }, { -half, -half } };
		for (int i = 0; i < 4; i++)
			s.Corners[i] = Off("Corner" + i, new Vector3(xz[i, 0], 0, xz[i, 1])).transform;
		s.Player.safeFlightAreaCorners = s.Corners;

		GameObject introObj = Off("Intro", Vector3.zero);
		PlayerIntroMovement intro = Add<PlayerIntroMovement>(introObj);
		intro.target = playerObj.transform;
		intro.targetAngle = s.Player.planeAngleParent;
		// The intro moves the plane from P0 at (0, 10, -10) to P1 at (0, 10, 0), so play starts
		// ten units up above the origin.
		intro.travelPoints = new[] { Off("P0", new Vector3(0, 10, -10)).transform, Off("P1", new Vector3(0, 10, 0)).transform };

		GameObject gmObj = Off("Game Manager", Vector3.zero);
		s.Manager = Add<GameManager>(gmObj);
		s.Manager.bombingMission = bombing;
		s.Manager.screenFader = fader;
		s.Manager.playerIntro = intro;
		s.Manager.playerDamage = damage;
		s.Manager.playerController = s.Player;
		s.Manager.playerTrans = playerObj.transform;
		// The land edges sit at z 100 and z 0.
		s.Manager.landEdgeForward = Off("EdgeF", new Vector3(0, 0, 100)).transform;
		s.Manager.landEdgeBack = Off("EdgeB", Vector3.zero).transform;
		if (bombing)
		{
			GameObject target = Off("TargetImage", Vector3.zero);
			s.Manager.bombingMissionTarget = Add<MeshRenderer>(target);
			// The target image's material in the scene carries its picture.
			s.Manager.bombingMissionTarget.material.mainTexture = new Texture2D();
			s.Manager.bombingMissionTargetText = Add<TextMesh>(Off("TargetText", Vector3.zero, target.transform));
		}

		// Camera, level, fader and grain come on in that order before the game manager, which
		// comes on before the player and the intro.
		foreach (GameObject go in new[] { camObj, levelObj, faderObj, grainObj, gmObj, playerObj, introObj })
			go.SetActive(true);
		// The corners are roots that are not in the list above, so they are switched on here.
		foreach (Transform t in s.Corners) t.gameObject.SetActive(true);
		return s;
	}

	// The briefing has loaded the mission line and a pilot plays it.
	static void Mission(int missionNo)
	{
		// A fresh save for this mission number, with the tutorial off, then the diary loads that
		// mission's entry.
		Job09DiaryBriefingTests.NewSave(missionNo);
		ZenraviaScenes.TutorialEngaged = false;
		Diary.LoadMissionEntry(missionNo);
	}

	/// <summary>
	/// Steps frames of dt until done holds or maxFrames run out, then asserts done, so a stuck
	/// scene fails the test instead of looping; with the defaults that is 2000 × 1/30, about 67
	/// seconds of game time.
	/// </summary>
	static void RunUntil(System.Func<bool> done, int maxFrames = 2000, float dt = 1f / 30f)
	{
		for (int i = 0; i < maxFrames && !done(); i++) Host.Frame(dt);
		Assert.True(done());
	}

	// The level ends: its ending text on the grain screen, then the continue loads the end scene.
	static void EndsWith(Scene s, EndingTypes ending)
	{
		// The ending text is read once the manager reaches LOADING, before the continue moves to
		// the end scene.
		RunUntil(() => s.Manager.gameState == GameState.LOADING);
		Assert.Equal(Translator.GetMissionEnding(ending), s.Grain.overlayText.text);
		s.Manager.FlickScreenContinue();
		Assert.Equal("EndLvlScene", Application.loadedLevelName);
		NoScriptErrorsButMissingSounds();
	}

	[Fact]
	public void StrafingLevelLoadsScrollsFlysFiresScoresAndEnds()
	{
		Boot();
		Mission(2);
		// Going on from the briefing sets the level the scene loads, so it must run before Build.
		Job09DiaryBriefingTests.ContinueIntoMission(Make<MissionBriefing>(), "StrafeTest");
		Scene s = Build(false);
		// Path, primary target, weather, dust and end position all come from the loaded level
		// file.
		Assert.Equal("StrafeMission1", s.Level.levelPath);
		Assert.Equal(LevelLayoutData.EnemyTypes.TRUCK, s.Level.strafePrimaryTarget);
		Assert.Equal(1, s.Level.weatherIndex); // MORNING
		Assert.True(s.Level.dusty);
		Assert.Equal(60f, s.Level.gameEndPos.z);
		// Two frames let the scene start; the strafing mission then waits on the flick screen with
		// the mission's intro text.
		Frames(2);
		Assert.Equal(GameState.FLICK_SCREEN, s.Manager.gameState);
		Assert.Equal(Translator.GetText("Int2"), s.Grain.overlayText.text);
		// The level's layout counts two trucks.
		Assert.Equal(2, ScoreCalcStrafing.GetTotalInt(EnemyTypes.TRUCK));

		// The grain screen's continue starts the intro, and the loop waits until the intro hands
		// over to play.
		Add<StrafeGrainScreenContinueAction>(new GameObject("Continue")).OnAction();
		RunUntil(() => s.Manager.gameState == GameState.GAME);
		// The handed count, block offset and plane position are taken before any input, so the
		// asserts below can compare against them.
		int handed = s.Level.itemData.Count;
		float offset = s.Level.blockOffset.z;
		Vector3 start = s.Player.transform.position;
		// W and Space are held for 60 frames; Space stays held past the trucks below, so the gun
		// keeps firing through them.
		Host.SetKey(KeyCode.W, true);
		Host.SetKey(KeyCode.Space, true);
		Frames(60);
		Host.SetKey(KeyCode.W, false);
		// The level scrolls by lowering blockOffset.z, and that scrolling brings more layout
		// pieces into itemData.
		Assert.True(s.Level.blockOffset.z < offset);
		Assert.True(s.Level.itemData.Count > handed);
		Assert.True(s.Player.transform.position.z > start.z);
		Assert.True(s.Gun.fireGun);
		// Firing leaves a child named SoundPlaying on the gun.
		Assert.NotNull(s.Gun.transform.Find("SoundPlaying"));

		// Two trucks shot: the damage call the gun's hit hands on.
		for (int i = 0; i < 2; i++)
		{
			GameObject truck = new GameObject("Truck");
			StrifeBuildingEnemy enemy = Add<StrifeBuildingEnemy>(truck);
			enemy.strafeEnemyType = EnemyTypes.TRUCK;
			EnemyDamageReciver rec = Add<EnemyDamageReciver>(truck);
			// A frame lets the new truck's components start before it is hit.
			Frames(1);
			// Damage equal to the truck's full health is dealt at the truck's own position.
			rec.TakeDamage(enemy.health, truck.transform.position);
		}
		Assert.Equal(2, ScoreCalcStrafing.GetHitsInt(EnemyTypes.TRUCK));
		Host.SetKey(KeyCode.Space, false);

		// Both trucks down is a strafing victory.
		EndsWith(s, EndingTypes.StrafeVic);
		LvlEnd end = Job15to17AfterMissionTests.EndScreen();
		// The end screen shows 2 hits, 2 of 2 primary targets and the status OK.
		Assert.Equal(new[] { "2", "2 / 2", "OK" }, new[] { end.StrafingPrimaryHits.text, end.StrafingPrimaryPercent.text, end.StrafingStatus.text });
		Job15to17AfterMissionTests.ClickOn("Casualties");
	}

	// A bomb target of the level: a building tagged BombTarget at the position the level file
	// names it at.
	static Collider Target(Vector3 pos)
	{
		GameObject go = new GameObject("Target");
		// The tag marks the building as a bomb target, and the returned collider is what the
		// bomb's collision reports hitting.
		go.tag = "BombTarget";
		go.transform.position = pos;
		Add<StrifeBuildingEnemy>(go);
		Add<EnemyDamageReciver>(go);
		return Add<BoxCollider>(go);
	}

	// The bomb prefab on the player's two bays: its fall curve as set in the editor, 0 to 1 over
	// the fall.
	static GameObject BombBays(Scene s)
	{
		GameObject bomb = new GameObject("Bomb");
		// The prefab itself sits at y -100, well below the drop height.
		bomb.transform.position = new Vector3(0, -100, 0);
		Add<Rigidbody>(bomb);
		BombDropControl drop = Add<BombDropControl>(bomb);
		BombCollisionEvent hit = Add<BombCollisionEvent>(bomb);
		// A straight fall curve, 0 at the start of the fall and 1 at its end.
		drop.fallCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		// The drop control and the collision handler each hold the other.
		drop.collisionHandeler = hit;
		hit.bombDropcontroller = drop;
		s.Player.bombPrefab = bomb;
		s.Player.bombingLocations = new[] { new GameObject("Bay1").transform, new GameObject("Bay2").transform };
		// The two bays are parented to the plane so that they move with it.
		foreach (Transform bay in s.Player.bombingLocations) bay.parent = s.Player.transform;
		return bomb;
	}

	// E pressed once: the bomb let go falls to the ground under the plane.
	static BombDropControl DropBomb(GameObject prefab)
	{
		Host.SetKey(KeyCode.E, true);
		Frames(1);
		Host.SetKey(KeyCode.E, false);
		BombDropControl falling = null;
		// A released bomb has no parent; the prefab has none either, so it is skipped by
		// reference, and the last match found is kept.
		foreach (BombDropControl b in Object.FindObjectsOfType<BombDropControl>())
			if (b.transform.parent == null && b.gameObject != prefab) falling = b;
		Assert.NotNull(falling);
		// Just after release the bomb is more than 5 units up, and 70 frames later it is at ground
		// height to 3 decimals.
		Assert.True(falling.transform.position.y > 5f);
		Frames(70);
		Assert.Equal(0f, falling.transform.position.y, 3);
		return falling;
	}

	[Fact]
	public void BombingTargetScreenContinuesBombsFallLandOnTargetsAndTheLevelEnds()
	{
		Boot();
		Mission(4);
		Scene s = Build(true);
		GameObject bomb = BombBays(s);
		// Two targets, at (-6, 0, 20) and (6, 0, 30).
		Collider[] targets = { Target(new Vector3(-6, 0, 20)), Target(new Vector3(6, 0, 30)) };

		Frames(2);
		// The bombing mission waits in WAIT with its intro text on the grain screen.
		Assert.Equal(GameState.WAIT, s.Manager.gameState);
		Assert.Equal(Translator.GetText("Int4"), s.Grain.overlayText.text);
		// In the bombing mission the grain screen's continue leaves the state in WAIT; only the
		// target image's OK starts the intro.
		Add<StrafeGrainScreenContinueAction>(new GameObject("Continue")).OnAction();
		Assert.Equal(GameState.WAIT, s.Manager.gameState);
		Add<TacticalImageButtonAction>(new GameObject("TargetOk")).OnAction();
		Assert.Equal(GameState.INTRO, s.Manager.gameState);
		RunUntil(() => s.Manager.gameState == GameState.GAME);
		// One bomb per target gives 2 starting bombs.
		Assert.Equal(2, ScoreCalcBombing.startingNumberOfBombs);

		foreach (Collider target in targets)
		{
			BombDropControl falling = DropBomb(bomb);
			// Its landing on the target: the collision the engine hands to the bomb.
			ContactPoint contact = new ContactPoint { point = target.transform.position };
			// The landing is delivered straight to the bomb as the collision message, with the
			// target's collider and a contact point at the target's position.
			falling.SendMessage("OnCollisionEnter", new Collision { collider = target, contacts = new[] { contact } });
			Frames(1);
			// Unity's bool conversion of an object is false once it is destroyed, so this checks
			// that the bomb is gone after landing.
			Assert.False(falling);
		}
		Assert.True(ScoreCalcBombing.WonOrNot());
		Assert.Equal("2 / 2", ScoreCalcBombing.GetHitRatio());

		EndsWith(s, EndingTypes.BombVic);
		// After the casualties screen the game goes on to the roster, and the pilot's bombing
		// mission count is 1 in the saved slot.
		Job15to17AfterMissionTests.ThroughCasualtiesTo("RosterMenu");
		Assert.Equal(1, Job15to17AfterMissionTests.ReadSlot().characters[0].bombingMissions);
	}

	// A truck that takes splash damage, 1 unit from where a bomb comes down on the ground: the
	// nearer the blast the harder the hit (40 of the 50 at 1 of the 5 radius), so it is wrecked.
	[Fact]
	public void ABombLandingBesideATruckWrecksIt()
	{
		Boot();
		Mission(4);
		Scene s = Build(true);
		GameObject prefab = BombBays(s);
		Frames(2);
		Add<StrafeGrainScreenContinueAction>(new GameObject("Continue")).OnAction();
		Add<TacticalImageButtonAction>(new GameObject("TargetOk")).OnAction();
		RunUntil(() => s.Manager.gameState == GameState.GAME);
		GameObject truck = new GameObject("Truck");
		// The truck stands on the ground one unit to the plane's +x side, so the bomb that falls
		// from the plane lands beside it.
		truck.transform.position = new Vector3(s.Player.transform.position.x + 1, 0, s.Player.transform.position.z);
		BombingSeondayTargetEnemy enemy = Add<BombingSeondayTargetEnemy>(truck);
		enemy.bombingEnemyType = BombingEnemyTypes.TRUCK;
		// With 40 health the splash damage is enough to wreck the truck.
		enemy.health = 40;
		// Without takesSplashDamage the ground hit would not damage the truck.
		Add<EnemyDamageReciver>(truck).takesSplashDamage = true;
		enemy.liveDeathSwitch = Add<EnemyLiveDeadSwitch>(truck);
		enemy.liveDeathSwitch.aliveMesh = new GameObject("Truck");
		enemy.liveDeathSwitch.deadMesh = new GameObject("Wreck");

		BombDropControl bomb = DropBomb(prefab);
		// A ground-tagged object stands in for the terrain the bomb lands on, with the contact
		// point at the bomb's own position.
		GameObject ground = new GameObject("Ground") { tag = "Ground" };
		ContactPoint contact = new ContactPoint { point = bomb.transform.position };
		bomb.SendMessage("OnCollisionEnter", new Collision { collider = Add<BoxCollider>(ground), contacts = new[] { contact } });
		Frames(1);
		// A wrecked enemy shows its dead mesh and hides its alive one.
		Assert.True(enemy.liveDeathSwitch.deadMesh.activeSelf);
		Assert.False(enemy.liveDeathSwitch.aliveMesh.activeSelf);
		NoScriptErrorsButMissingSounds();
	}

	// A layout with pieces at z 0, 5 and 30, in the weather given.
	static LevelBlockManager LoadLayout(string weather)
	{
		// Each GameLayoutItem carries only a position; the weather is a name that the level maps
		// to an index.
		string xml = "<GameLayoutData><itemData>"
			+ "<GameLayoutItem><position><x>0</x><y>0</y><z>0</z></position></GameLayoutItem>"
			+ "<GameLayoutItem><position><x>0</x><y>0</y><z>5</z></position></GameLayoutItem>"
			+ "<GameLayoutItem><position><x>0</x><y>0</y><z>30</z></position></GameLayoutItem>"
			+ "</itemData><weather>" + weather + "</weather></GameLayoutData>";
		GameObject go = Off("Level", Vector3.zero);
		LevelBlockManager level = Add<LevelBlockManager>(go);
		// The layout text is set before activation, while the object is still inactive.
		Add<LevelLoad>(go).rawText = new TextAsset(xml);
		go.SetActive(true);
		return level;
	}

	[Fact]
	public void LevelLoadHandsPiecesOverAsTheyComeInRangeAndMapsTheWeather()
	{
		LevelBlockManager level = LoadLayout("DAY_TIME");
		// Only the piece at z 0 is in range at the start.
		Assert.Single(level.itemData);
		// At an offset of -2.5 the piece at z 5 is still held back; at -3.5 it is handed over, so
		// the hand-over point lies between those two offsets.
		level.blockOffset.z = -2.5f;
		Frames(1);
		Assert.Single(level.itemData);
		level.blockOffset.z = -3.5f;
		Frames(1);
		// Pieces are handed over in layout order.
		Assert.Equal(new[] { 0f, 5f }, level.itemData.ConvertAll(i => i.position.z));
		// At -40 all three pieces, including the one at z 30, have been handed over.
		level.blockOffset.z = -40f;
		Frames(1);
		Assert.Equal(3, level.itemData.Count);
		// DAY_TIME maps to 0, MORNING to 1 and FOG to 2.
		Assert.Equal(0, level.weatherIndex);
		Assert.Equal(1, LoadLayout("MORNING").weatherIndex);
		Assert.Equal(2, LoadLayout("FOG").weatherIndex);
	}

	[Theory]
	[InlineData(3, 0, false)] // half the primary targets is not enough
	[InlineData(4, 0, true)]
	[InlineData(9, 0, true)]  // kills past the total are dropped
	[InlineData(6, 1, false)] // a red cross hit fails the mission
	public void StrafingPassesOnMoreThanHalfThePrimaryTargetsAndNoRedCross(int kills, int medics, bool success)
	{
		// Six trucks are primary targets and one medic truck is present; a pass needs more than 3
		// of the 6 trucks and no medic hit.
		ScoreCalcStrafing.Reset();
		ScoreCalcStrafing.SetPrimary(EnemyTypes.TRUCK);
		ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK, 6);
		ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK_MEDIC, 1);
		for (int i = 0; i < kills; i++) ScoreCalcStrafing.AddKill(EnemyTypes.TRUCK);
		for (int i = 0; i < medics; i++) ScoreCalcStrafing.AddKill(EnemyTypes.TRUCK_MEDIC);
		// The ratio is capped at the level total: 9 kills still read "6 / 6".
		Assert.Equal(System.Math.Min(kills, 6) + " / 6", ScoreCalcStrafing.GetPrimaryRatio());
		Assert.Equal(success, ScoreCalcStrafing.Success());
	}

	[Theory]
	[InlineData(new[] { BombingEnemyTypes.BUILDING }, new[] { BombingEnemyName.HANGER }, false, "1 / 1")]
	[InlineData(new[] { BombingEnemyTypes.BUILDING, BombingEnemyTypes.NA }, new[] { BombingEnemyName.HANGER, BombingEnemyName.HANGER }, true, "2 / 2")]
	[InlineData(new[] { BombingEnemyTypes.NA, BombingEnemyTypes.TRUCK }, new[] { BombingEnemyName.NA, BombingEnemyName.NA }, false, "1 / 2")]
	[InlineData(new[] { BombingEnemyTypes.MEDIC_TRUCK, BombingEnemyTypes.BUILDING, BombingEnemyTypes.BUILDING }, new[] { BombingEnemyName.NA, BombingEnemyName.HANGER, BombingEnemyName.HANGER }, false, "2 / 3")]
	public void BombingWinsWhenEveryPrimaryTargetIsDownAndNoRedCross(BombingEnemyTypes[] types, BombingEnemyName[] names, bool won, string ratio)
	{
		// The level has two hangars as primary targets, two trucks as secondary objectives and one
		// medic truck.
		ScoreCalcBombing.ClearSlate();
		ScoreCalcBombing.secondaryObjectives = new[] { BombingEnemyTypes.TRUCK };
		ScoreCalcBombing.SetupLevel(new List<BombingEnemyName> { BombingEnemyName.HANGER, BombingEnemyName.HANGER });
		ScoreCalcBombing.SetupLevel(BombingEnemyTypes.TRUCK, 2);
		ScoreCalcBombing.SetupLevel(BombingEnemyTypes.MEDIC_TRUCK, 1);
		// Each bomb lands on a type and a name: a hangar counts by its name even with type NA, so
		// the second case downs both hangars and wins; the truck in the third case counts as a hit
		// and the NA landing as a miss, giving "1 / 2"; in the last case the medic truck is not a
		// hit, giving "2 / 3", and it also fails the mission.
		for (int i = 0; i < types.Length; i++) ScoreCalcBombing.BombLanded(types[i], names[i]);
		// The secondary objectives are cleared after the landings, before the result is read.
		ScoreCalcBombing.secondaryObjectives = null;
		Assert.Equal(won, ScoreCalcBombing.WonOrNot());
		Assert.Equal(ratio, ScoreCalcBombing.GetHitRatio());
	}

	[Theory]
	[InlineData(KeyCode.W, 0, 1)]
	[InlineData(KeyCode.S, 0, -1)]
	[InlineData(KeyCode.D, 1, 0)]
	[InlineData(KeyCode.A, -1, 0)]
	public void ThePlayerIsKeptInsideThePlayArea(KeyCode key, int x, int z)
	{
		Boot();
		Mission(2);
		// With half 0.2 the play area runs from -0.2 to 0.2 in x and z.
		Scene s = Build(false, 0.2f);
		// The game state is forced to GAME, which skips the intro.
		s.Manager.gameState = GameState.GAME;
		Frames(1);
		// After a frame the plane is placed at the centre, ten units up.
		s.Player.transform.position = new Vector3(0, 10, 0);
		Host.SetKey(key, true);
		Frames(90);
		Vector3 p = s.Player.transform.position;
		// The position is taken along the key's direction: for A, x is -1, so along is -p.x, and
		// p.x must end between -0.2001 and -0.15, close to the edge but not past it.
		float along = x != 0 ? p.x * x : p.z * z;
		Assert.InRange(along, 0.15f, 0.2001f);
	}

	[Theory]
	[InlineData(0, 3, 4)]
	[InlineData(1, 5, 6)]
	[InlineData(2, 7, 8)]
	public void PlayerHealthAndGunDamageFollowTheDifficultyInGameSettings(int difficulty, int health, int damage)
	{
		// Difficulty 0, 1 and 2 pick the easy, medium and hard values set below.
		SaveLoadData.currentSaveData = new SaveAccount { Difficulty = difficulty };
		SaveLoadData.currentSaveData.characters.Add(new Character());
		GlobalVars.PlayerSellected = 0;
		// The settings are marked as loaded, and the six values below are put in place directly.
		GameSettings.settingsLoaded = true;
		GameSettings.strafeEasyHealthInt = 3; GameSettings.strafeMedHealthInt = 5; GameSettings.strafeHardHealthInt = 7;
		GameSettings.strafeGunDamageAmmountEasyInt = 4; GameSettings.strafeGunDamageAmmountMedInt = 6; GameSettings.strafeGunDamageAmmountHardInt = 8;
		try
		{
			// One frame lets the new components read their health and gun damage for the save's
			// difficulty.
			PlayerDamageManager player = Make<PlayerDamageManager>();
			StrafeGunControl gun = Make<StrafeGunControl>();
			Frames(1);
			Assert.Equal(health, player.health);
			Assert.Equal(damage, gun.gunDamageAmmount);
		}
		finally
		{
			GameSettings.settingsLoaded = false;
			GameSettings.strafeEasyHealthInt = GameSettings.strafeMedHealthInt = GameSettings.strafeHardHealthInt = 0;
			GameSettings.strafeGunDamageAmmountEasyInt = GameSettings.strafeGunDamageAmmountMedInt = GameSettings.strafeGunDamageAmmountHardInt = 1;
		}
	}

	// A soldier group on two nav points 2 apart: the soldier starts on the first, facing away
	// from the second (90 degrees off its heading), walks over to it and back.
	[Fact]
	public void ASoldierWalksToARouteNodeOffItsHeadingAndBackInsteadOfCirclingIt()
	{
		GameObject point = new GameObject("Point");
		Add<SoldierNode>(point);
		GameObject soldier = new GameObject("Soldier");
		Add<SoldierAgent>(soldier);
		SoldierGroupManager group = Make<SoldierGroupManager>();
		// The group builds its points and its one soldier from these two objects.
		group.pointPrefab = point;
		group.soldierPrefab = soldier;
		group.noOfSoldiers = 1;
		// The area runs from the rear-left corner at the origin to the forward-right corner at (4,
		// 0, 0), with 2 steps in x and 1 in z.
		group.forwardRight = new GameObject("ForwardRight").transform;
		group.forwardRight.position = new Vector3(4, 0, 0);
		group.rearLeft = new GameObject("RearLeft").transform;
		group.xStepCount = 2;
		group.zStepCount = 1;
		Frames(1);
		Transform walker = Object.FindObjectOfType<SoldierAgent>().transform;
		Vector3 start = walker.position;
		// The soldier must first cross below x 2.5 within 300 frames, then come back within 0.5 of
		// where it started within 600 frames.
		RunUntil(() => walker.position.x < 2.5f, 300);
		RunUntil(() => Vector3.Distance(walker.position, start) < 0.5f, 600);
	}

	// No sound clips are shipped: the looped sounds' Update reads the missing clip's length, and
	// the gun's end sound (line 131) is placed with no clip found.
	static void NoScriptErrorsButMissingSounds()
	{
		// Fails on any logged exception unless its stack comes from LoopThroughArray.Update or
		// from the StrafeGunControl location matched below.
		foreach (string line in Host.Log)
			Assert.False(line.StartsWith("Exception:") && !line.Contains("at LoopThroughArray.Update()")
				&& !line.Contains("StrafeGunControl.cs:line 131"), line);
	}
}
