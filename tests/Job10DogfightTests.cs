// Job 10: a dogfight mission, from DogfightController's Start through the player's controls,
// pause, a wingman and the enemies going down and the Victory screen to the end screen, the
// casualties and the roster; and the rules of the mission line (GetDogfightInfo,
// Diary.GetMissionType) and of the dogfight's end.
using System.Linq;
using UnityEngine;
using Xunit;

public class Job10DogfightTests : GameTest
{
	// Prefabs are kept under an inactive holder, as assets that do not run themselves.
	static GameObject Assets;

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static Transform BulletPrefab(string name)
	{
		GameObject go = Child(Assets, name);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Bullet>();
		return go.transform;
	}

	// The computer plane: its six models, six collision objects, two guns, rotor model, smoke.
	static Transform PlanePrefab()
	{
		GameObject go = Child(Assets, "Plane");
		SpecificPlaneController p = go.AddComponent<SpecificPlaneController>();
		Transform[] models = new Transform[6];
		p.CollisionObjects = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			models[i] = Child(go, "Model" + i).transform;
			p.CollisionObjects[i] = Child(go, "Collider" + i).transform;
			p.CollisionObjects[i].gameObject.AddComponent<BoxCollider>();
			p.CollisionObjects[i].gameObject.AddComponent<ColliderScript>();
			p.CollisionObjects[i].gameObject.tag = i == 0 || i == 5 ? "Player" : "Enemy";
		}
		p.ColliderObject = p.CollisionObjects[0];
		p.AllyPlane01 = models[0]; p.EnemyPlane01 = models[1]; p.EnemyPlane02 = models[2];
		p.EnemyPlane03 = models[3]; p.EnemyBomber = models[4]; p.AllyBomber = models[5];
		Transform bullet = BulletPrefab("EnemyBullet");
		p.Gun01 = Child(go, "Gun01").transform;
		p.Gun02 = Child(go, "Gun02").transform;
		foreach (Transform gun in new[] { p.Gun01, p.Gun02 })
		{
			DogfightStandardGuns g = gun.gameObject.AddComponent<DogfightStandardGuns>();
			g.GunFlashes = new Transform[0];
			g.BulletFlac = bullet;
		}
		p.ModelScript = Child(go, "Rotor").AddComponent<PlaneModelScript>();
		p.SmokeFX = Child(go, "Smoke", false).transform;
		p.SpinnyPlaneRotTarg = Child(go, "Spin").transform;
		return go.transform;
	}

	static CorePlayerPlane PlayerPlane()
	{
		GameObject go = new GameObject("PlayerPlane");
		go.tag = "Player";
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>();
		go.AddComponent<AudioSource>();
		CorePlayerPlane p = go.AddComponent<CorePlayerPlane>();
		p.AudioPlayer03 = go.AddComponent<AudioSource>();
		// the cockpit damage display is not part of this job: present, switched off
		p.DamageObject = Child(go, "Damage").AddComponent<PlaneDamageScript>();
		p.DamageObject.enabled = false;
		p.RainLoc = Child(go, "Rain").transform;
		p.SnowLoc = Child(go, "Snow").transform;
		p.GroundLookatCent = new GameObject("GroundLookatCent").transform;
		p.TempGroundLookat = Child(p.GroundLookatCent.gameObject, "TempGroundLookat").transform;
		p.CamTargetLoc = Child(go, "CamTarget").transform;
		GameObject cams = Child(go, "Cameras");
		cams.AddComponent<AudioSource>();
		p.CameraSituationScript = cams.AddComponent<CameraSituation>();
		p.CameraSituationScript.MainCam = Child(cams, "MainCam").transform;
		p.CameraSituationScript.POVCam = Child(cams, "POVCam").transform;
		p.CameraSituationScript.POVCam.gameObject.AddComponent<Camera>();
		p.CameraSituationScript.PilotModel = Child(go, "PilotModel").transform;
		p.CameraSituationScript.Target01 = Child(go, "Target01").transform;
		p.CameraSituationScript.Target02 = Child(go, "Target02").transform;
		p.FollowCam = p.CameraSituationScript.MainCam;
		p.MovingPilot = Child(go, "Pilot").AddComponent<MovePilotScript>();
		p.RedFlashObj = Child(go, "RedFlash").AddComponent<DeathFlash>();
		p.TopLeftWing = Child(go, "TL").AddComponent<FlapStatus>();
		p.BottomLeftWing = Child(go, "BL").AddComponent<FlapStatus>();
		p.TopRightWing = Child(go, "TR").AddComponent<FlapStatus>();
		p.BottomRightWing = Child(go, "BR").AddComponent<FlapStatus>();
		p.BackFlaps = Child(go, "Back").AddComponent<FlapStatus>();

		GameObject gunObj = Child(go, "Guns");
		gunObj.AddComponent<AudioSource>();
		Guns guns = gunObj.AddComponent<Guns>();
		guns.BulletFlac = BulletPrefab("PlayerBullet");
		guns.BulletFlacMobile = BulletPrefab("PlayerMobileBullet");
		guns.BulletFalloff = Child(gunObj, "Falloff").AddComponent<ParticleSystem>();
		guns.GunFX = Child(gunObj, "FX").AddComponent<GunFXCont>();
		guns.GunFX.LeftGun = Child(gunObj, "Left").AddComponent<ParticleSystem>();
		guns.GunFX.RightGun = Child(gunObj, "Right").AddComponent<ParticleSystem>();
		return p;
	}

	static DogfightController Controller()
	{
		DogfightController dc = Make<DogfightController>("Dogfight");
		dc.DebugMode = false;
		dc.PlanePrefab = PlanePrefab();
		dc.TextCam = new GameObject("TextCam");
		dc.TextCamController = Make<NewTextControl>();
		dc.ActiveTextObj = Make<Textwrap3DObj>();
		dc.PauseMenu = new GameObject("PauseMenu").transform;
		return dc;
	}

	// The dogfight scene as it holds its pieces: the controller, the player's plane, the ground.
	internal static DogfightController DogfightScene()
	{
		DogfightController.TutorialMission = false;
		Assets = new GameObject("Assets");
		Assets.SetActive(false);
		DogfightController dc = Controller();
		PlayerPlane();
		GameObject ground = new GameObject("Ground");
		ground.tag = "Ground";
		ground.AddComponent<BoxCollider>();
		return dc;
	}

	// A new pilot's first mission, from the briefing's Continue into its dogfight scene (the mobile
	// one on a mobile build).
	static DogfightController FirstMissionScene(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Application.platform = platform;
		Boot();
		Job09DiaryBriefingTests.NewSave(0);
		Diary.LoadMissionEntry(SaveLoadData.currentSaveData.MissionUpto);
		Job09DiaryBriefingTests.ContinueIntoMission(Make<MissionBriefing>(),
			platform == RuntimePlatform.Android ? "DogfightSceneMobile" : "DogfightPrefabTest");
		return DogfightScene();
	}

	internal static SpecificPlaneController[] EnemyPlanes()
	{
		return System.Array.FindAll(Object.FindObjectsOfType<SpecificPlaneController>(), p => !p.AlliesTrueEnemiesFalse);
	}

	// The plane hit by a gun ("PC" the player's, "999" an enemy's) until it goes down, then
	// meeting the ground.
	internal static void ShootDown(SpecificPlaneController plane, string gun)
	{
		while (plane.Health > 0) plane.GotHit(1, gun);
		plane.ColliderObject.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = GameObject.Find("Ground").GetComponent<BoxCollider>() });
	}

	internal static void Click()
	{
		Host.SetMouse(0, true, Vector3.zero);
		Host.Frame(1f / 30f);
		Host.SetMouse(0, false, Vector3.zero);
		Host.Frame(1f / 30f);
	}

	static void Press(KeyCode key)
	{
		Host.SetKey(key, true);
		Host.Frame(1f / 30f);
		Host.SetKey(key, false);
		Host.Frame(1f / 30f);
	}

	[Fact]
	public void ControlsPauseAndShootingDownEveryEnemyWinsTheMission()
	{
		DogfightController dc = FirstMissionScene();
		CorePlayerPlane player = Object.FindObjectOfType<CorePlayerPlane>();

		Frames(30);
		Assert.Equal(OutputStates.GameIntro, DogfightController.OutputState);
		Assert.Equal(Translator.GetText("Int0"), DogfightController.OverlayText);
		SpecificPlaneController[] enemies = EnemyPlanes();
		Assert.Equal(3, enemies.Length);
		Click();
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);

		Vector3 start = player.transform.position;
		Quaternion heading = player.transform.rotation;
		Host.SetKey(KeyCode.W, true);
		Host.SetKey(KeyCode.A, true);
		Host.SetKey(KeyCode.Space, true);
		Frames(5);
		Assert.NotNull(GameObject.Find("PlayerBullet(Clone)"));
		Frames(25);
		Host.SetKey(KeyCode.W, false);
		Host.SetKey(KeyCode.A, false);
		Host.SetKey(KeyCode.Space, false);
		Assert.True(Vector3.Distance(start, player.transform.position) > 1f);
		Assert.True(Quaternion.Angle(heading, player.transform.rotation) > 1f);

		Press(KeyCode.Escape);
		Assert.True(DogfightController.Paused);
		Assert.True(dc.PauseMenu.gameObject.activeSelf);
		Press(KeyCode.Escape);
		Assert.False(DogfightController.Paused);

		// a wingman is hit by an enemy's guns and each enemy by the player's, until it goes down,
		// then meets the ground
		SpecificPlaneController wingman = System.Array.Find(
			Object.FindObjectsOfType<SpecificPlaneController>(), p => p.AlliesTrueEnemiesFalse);
		int wingmanId = wingman.PlaneID;
		string wingmanName = SquadronRec.GetSpecificName(wingmanId);
		foreach (SpecificPlaneController plane in enemies.Append(wingman))
			ShootDown(plane, plane == wingman ? "999" : "PC");
		Frames(10);
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);
		Assert.Equal(3, ScoreCalc.GetPlayerKills());
		Assert.True(LvlEnd.DogfightWon);
		Assert.StartsWith("Victory with losses", DogfightController.OverlayText);
		Frames(40);
		Click();
		Frames(1);
		Assert.Equal("EndLvlScene", Application.loadedLevelName);

		// the end screen: the pilots' kills and states, then the casualties, then the roster
		LvlEnd end = Job15to17AfterMissionTests.EndScreen();
		int lostRow = 1 + Diary.AllyPilotPlaceFromID(wingmanId);
		Assert.Equal("3", end.PilotKills[0].text);
		Assert.EndsWith(wingmanName, end.PilotsText[lostRow].text);
		Assert.Equal(Translator.GetText("#KIA"), end.StatusText[lostRow].text);
		Assert.StartsWith("Victory with losses", end.COText.text);
		Job15to17AfterMissionTests.ClickOn("Casualties");
		Casualties casualties = Job15to17AfterMissionTests.CasualtiesScene();
		Frames(1);
		Assert.Equal(wingmanName, casualties.DeathNames[0].text);
		Job15to17AfterMissionTests.ClickOn("RosterMenu");
		SaveAccount saved = Job15to17AfterMissionTests.ReadSlot();
		Assert.Equal(3, saved.characters[0].kills.Sum());
		Assert.Contains(saved.DeadRosterMembersAndPlayers, d => d.name == wingmanName);
		AssertNoScriptErrors();
	}

	// Wheels down on the ground with the plane still whole: a ditch, counted with the mission.
	[Fact]
	public void LandingInOnePieceDitchesAndTheRecordCountsTheMissionAndTheDitch()
	{
		FirstMissionScene();
		Weels wheels = Object.FindObjectOfType<CorePlayerPlane>().gameObject.AddComponent<Weels>();
		Frames(30);
		Click();
		wheels.SendMessage("OnTriggerEnter", GameObject.Find("Ground").GetComponent<BoxCollider>());
		Frames(100);
		Assert.Equal(OutputStates.Ditch, DogfightController.OutputState);
		Assert.StartsWith("You ditched your plane", DogfightController.OverlayText);
		Frames(40);
		Click();
		Job15to17AfterMissionTests.ThroughCasualtiesTo("RosterMenu");
		Character pilot = Job15to17AfterMissionTests.ReadSlot().characters[0];
		Assert.Equal(new[] { 1, 1 }, new[] { pilot.dogfightMissions, pilot.ditches });
		AssertNoScriptErrors();
	}

	// A computer plane of the enemy side chases the nearest of the player's side; when the wingman
	// it chases goes down, it searches again and goes after one still flying.
	[Fact]
	public void AnEnemyPlaneWhoseTargetGoesDownGoesAfterAnotherOfThePlayersSide()
	{
		FirstMissionScene();
		Frames(30);
		Click();
		SpecificPlaneController wingman = System.Array.Find(
			Object.FindObjectsOfType<SpecificPlaneController>(), p => p.AlliesTrueEnemiesFalse);
		GameObject go = new GameObject("EnemyPlane");
		go.transform.position = wingman.transform.position + new Vector3(0f, 0f, 30f);
		go.AddComponent<Rigidbody>();
		EnemyPlaneBaseScript enemy = go.AddComponent<EnemyPlaneBaseScript>();
		Frames(1);
		Assert.Same(wingman.ColliderObject.gameObject, enemy.CurrentEnemy);

		ShootDown(wingman, "999");
		Frames(330);
		Assert.Contains(enemy.CurrentEnemy, GameObject.FindGameObjectsWithTag("Player"));
		AssertNoScriptErrors();
	}

	// On a mobile build an enemy's gun with the player's plane in its firing cone shows its flash
	// and the mobile shooting object.
	[Fact]
	public void OnMobileAnEnemyGunWithThePlayerAheadShowsItsFlashAndMobileShooting()
	{
		FirstMissionScene(RuntimePlatform.Android);
		Frames(30);
		Click();
		Transform player = Object.FindObjectOfType<CorePlayerPlane>().transform;
		GameObject go = new GameObject("Gun");
		go.transform.position = player.position - player.forward * 30f;
		go.transform.rotation = player.rotation;
		DogfightStandardGuns gun = go.AddComponent<DogfightStandardGuns>();
		gun.GunFlashes = new[] { Child(go, "Flash").transform };
		gun.mobileShooting = Child(go, "MobileShooting").transform;
		Frames(10);
		Assert.True(gun.GunFlashes[0].gameObject.activeSelf);
		Assert.True(gun.mobileShooting.gameObject.activeSelf);
		AssertNoScriptErrors();
	}

	// The mission line: character 1 is the objective; 13 to 16 the enemy anti-air, enemy
	// balloons, ally anti-air and ally balloons, one digit each.
	[Theory]
	[InlineData("00000000000001234", ObjectiveType.DestroyAllEnemies, 1, 2, 3, 4)]
	[InlineData("02000000000009081", ObjectiveType.StopEnemyGettingPast, 9, 0, 8, 1)]
	[InlineData("09000000000000000", ObjectiveType.LastMission, 0, 0, 0, 0)]
	public void MissionLineGivesObjectiveAntiAirAndBalloons(string line, ObjectiveType type, int enemyAA, int enemyBalloons, int allyAA, int allyBalloons)
	{
		GetDogfightInfo.CurrentMissionStuff = line;
		Assert.Equal(type, GetDogfightInfo.GetMissionType());
		Assert.Equal(enemyAA, GetDogfightInfo.GetAntiAirNumbers(false));
		Assert.Equal(enemyBalloons, GetDogfightInfo.GetBalloons(false));
		Assert.Equal(allyAA, GetDogfightInfo.GetAntiAirNumbers(true));
		Assert.Equal(allyBalloons, GetDogfightInfo.GetBalloons(true));
		GetDogfightInfo.CurrentMissionStuff = null;
		Assert.Equal(ObjectiveType.DestroyAllEnemies, GetDogfightInfo.GetMissionType());
	}

	// Character 0 is the kind of mission the briefing continues into; any other counts as a dogfight,
	// in the mobile dogfight scene on a mobile build.
	[Theory]
	[InlineData('0', RuntimePlatform.WindowsPlayer, "DogfightPrefabTest")]
	[InlineData('0', RuntimePlatform.Android, "DogfightSceneMobile")]
	[InlineData('1', RuntimePlatform.WindowsPlayer, "Bombing")]
	[InlineData('2', RuntimePlatform.WindowsPlayer, "StrafeTest")]
	[InlineData('7', RuntimePlatform.WindowsPlayer, "DogfightPrefabTest")]
	public void BriefingContinuesIntoTheMissionOfItsType(char kind, RuntimePlatform platform, string level)
	{
		Diary.CurrentMissionStuff = kind + "0000000000000000";
		Application.platform = platform;
		Job09DiaryBriefingTests.ContinueIntoMission(Make<MissionBriefing>(), level);
	}

	static void Enemies(params string[] names)
	{
		DogfightController.haveSetTargetsEnemy = true;
		DogfightController.CurrentTargetsEnemy = new System.Collections.Generic.List<CurrentTarget>();
		foreach (string name in names)
			DogfightController.CurrentTargetsEnemy.Add(new CurrentTarget { targetName = name, locationTransform = new GameObject(name).transform });
	}

	// The end of a dogfight: which enemies left still hold off Victory, and which late events an
	// ending screen lets through.
	[Fact]
	public void DogfightEndsOnlyOnTheTargetsThatCountAndAnEndingHoldsAgainstLateEvents()
	{
		DogfightController dc = new GameObject("Dogfight").AddComponent<DogfightController>();
		dc.DebugMode = false;
		DogfightController.TutorialMission = false;

		DogfightController.OutputState = OutputStates.GamePlaying;
		Enemies("Plane(Clone)", "Big Gun Dog Fight(Clone)");
		dc.ElliminateAllMode();
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);
		Enemies("Big Gun Dog Fight(Clone)", "DeadDestructable");
		dc.ElliminateAllMode();
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);

		DogfightController.OutputState = OutputStates.GamePlaying;
		Enemies("Balloon(Clone)", "Plane(Clone)");
		dc.BalloonBusting();
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);
		Enemies("Plane(Clone)");
		dc.BalloonBusting();
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);

		DogfightController.ShotDown();
		DogfightController.DitchedPlane();
		DogfightController.GunsJammed(true);
		DogfightController.FailledObjective();
		DogfightController.OutOfMap();
		Assert.Equal(OutputStates.AboutToTurn, DogfightController.OutputState);
		DogfightController.OutputState = OutputStates.Victory;
		DogfightController.PlayerKilled();
		Assert.Equal(OutputStates.Dead, DogfightController.OutputState);
		DogfightController.OutputState = OutputStates.GamePlaying;
		DogfightController.FailledObjective();
		Assert.Equal(OutputStates.Failure, DogfightController.OutputState);
	}
}
