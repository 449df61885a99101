// The flight level's scene, built as the Unity editor would hold it: the objects, names, tags,
// components and prefabs that the scripts look up. Tests build the very same scene.
using UnityEngine;

/// <summary>
/// Build returns direct handles to the objects that Status and Contact read; a later Build drops
/// the whole host scene, so an older instance's handles then point at destroyed objects.
/// </summary>
public class FlightScene
{
	public GameObject dragon, mainCamera, fixedCamera, cockpitViewHUD, instructionPanel, instructionLabel;
	public UISprite landingGear, brakeBtn;
	public UILabel speedLbl, heightLbl;

	/// <summary>Sets the level chosen in the menu and builds a fresh scene for it.</summary>
	public static FlightScene Build(int episode, int level)
	{
		// Must come first, since every GameObject joins the host scene as it is constructed;
		// NewScene also resets time, input, prefabs and the asked level.
		Host.NewScene();
		// Set before any component is added, because AddComponent runs Awake and OnEnable at once,
		// so scripts that read the level there already see it.
		UserPrefs.currentEpisode = episode;
		UserPrefs.currentLevel = level;
		FlightScene s = new FlightScene();

		GameObject gameManager = new GameObject("GameManager");
		// Clip order follows GameManager.SoundState (applause, crash, levelSuccess); GameManager's
		// RequireComponent adds the AudioSource that plays them before GameManager itself.
		gameManager.AddComponent<GameManager>().sounds = new[] { new AudioClip { name = "applause" }, new AudioClip { name = "crash" }, new AudioClip { name = "levelSuccess" } };

		s.dragon = new GameObject("Dragon") { tag = "dragon" };
		s.dragon.transform.position = new Vector3(0, 200, 0);
		s.dragon.AddComponent<Rigidbody>();
		s.dragon.AddComponent<AudioSource>();
		s.dragon.AddComponent<Animation>();
		// Each Awake runs inside its AddComponent, so it sees only the components added above it;
		// Start waits for the first Host frame.
		s.dragon.AddComponent<MoveAirPlane>();
		s.dragon.AddComponent<LandingGearControllerScript>();
		s.dragon.AddComponent<DragonControl>();
		s.dragon.AddComponent<GroundTrigger>();
		// Child zeroes the local position, then this offset and the ±85 degree Z rotations below
		// place the gears.
		Child(s.dragon, "FrontGear", "LandingGear_Front").transform.localPosition = new Vector3(0, 25, 0);
		Child(s.dragon, "BackGearLeft", "LandingGear_Back_Left").transform.localEulerAngles = new Vector3(0, 0, 85);
		Child(s.dragon, "BackGearRight", "LandingGear_Back_Right").transform.localEulerAngles = new Vector3(0, 0, -85);
		Child(s.dragon, "BrakeLeft", "AircraftBrake");
		Child(s.dragon, "BrakeRight", "AircraftBrake");

		new GameObject("EmptyBody");
		s.mainCamera = new GameObject("MainCamera");
		s.mainCamera.AddComponent<Camera>();
		s.fixedCamera = new GameObject("FixedCamera");
		s.fixedCamera.AddComponent<Camera>();
		s.cockpitViewHUD = new GameObject("CockpitViewHUD");
		// SwitchCameras' Awake has already run when these three fields are set, so only its Start
		// and later calls see the cameras and HUD.
		SwitchCameras switcher = new GameObject("CameraSwitchGameObject").AddComponent<SwitchCameras>();
		switcher.maincamera = s.mainCamera;
		switcher.fixedcamera = s.fixedCamera;
		switcher.cockpitViewHUD = s.cockpitViewHUD;

		new GameObject("StallPanel") { tag = "StallPanel" }.AddComponent<UIPanel>();
		GameObject slider = new GameObject("speedSlider");
		slider.AddComponent<UISlider>();
		slider.AddComponent<Hud>();
		// Widget also gives each of these objects a Hud, which is among the scripts that a click
		// message sent to the object reaches.
		s.heightLbl = Widget<UILabel>("heightLbl");
		s.speedLbl = Widget<UILabel>("speedLbl");
		s.landingGear = Widget<UISprite>("landingGear");
		s.landingGear.spriteName = "Landing_Gear_Up_Position";
		s.brakeBtn = Widget<UISprite>("BrakeBtn");
		s.brakeBtn.spriteName = "BrakeDown";
		foreach (string button in new[] { "cameraBtn", "homeBtn", "pauseBtn", "RaceBtn" }) new GameObject(button).AddComponent<Hud>();
		new GameObject("radarLayer") { tag = "radarLayer" };
		s.instructionPanel = new GameObject("InstructionPanel") { tag = "InstructionPanel" };
		s.instructionPanel.transform.localPosition = new Vector3(0, 433.6059f, 0);
		s.instructionLabel = Child(s.instructionPanel, "InstructionLabel", "Untagged");
		// With lineWidth 300 and the font's default width of 10 per character, WrapText fits 30
		// characters on a line.
		UILabel label = s.instructionLabel.AddComponent<UILabel>();
		label.font = s.instructionLabel.AddComponent<UIFont>();
		label.lineWidth = 300;
		// Added last, so lookups it makes in Awake find the label and font already on the object.
		s.instructionLabel.AddComponent<InstructionPanelScript>();

		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -5, 0);
		// Centred at y -5 and 10 high, the box spans y -10 to 0, so its top is at ground level 0.
		ground.AddComponent<BoxCollider>().size = new Vector3(100000, 10, 100000);
		GameObject water = new GameObject("Water") { tag = "Water" };
		water.transform.position = new Vector3(0, -5, 3000);
		water.AddComponent<BoxCollider>().size = new Vector3(1000, 10, 1000);
		new GameObject("WaterSplash") { tag = "WaterSplash" }.AddComponent<ParticleEmitter>();
		new GameObject("WaterSplash2") { tag = "WaterSplash2" }.AddComponent<ParticleEmitter>();
		// Inactive, so GameObject.Find and tag lookups, which see only active objects, skip it;
		// Resources.FindObjectsOfTypeAll still lists it.
		new GameObject("TutorialRing").SetActive(false);
		new GameObject("SoundManager") { tag = "SoundManager" }.AddComponent<SoundManager>();

		GameObject tutorialMenu = new GameObject("TutorialMenu") { tag = "TutorialMenu" };
		GameObject instructionSprite = Child(tutorialMenu, "InstructionSprite", "Untagged");
		instructionSprite.AddComponent<UISprite>();
		instructionSprite.AddComponent<DragonTutorial>();
		Child(tutorialMenu, "btnOk", "Untagged").AddComponent<DragonTutorial>();
		// AddPrefab takes the menu and its children out of the scene; only Instantiate, as
		// GameManager does on entering DRAGONTUTORIALMENU, puts a copy back, named
		// TutorialMenu(Clone), whose child keeps the name InstructionSprite.
		Host.AddPrefab("Menus_New/TutorialMenu", tutorialMenu);
		Host.AddPrefab("Menus_New/MissionPauseMenu", new GameObject("MissionPauseMenu") { tag = "MissionPauseMenu" });
		GameObject radarIndicator = new GameObject("radarIndicator");
		radarIndicator.AddComponent<UISprite>();
		Host.AddPrefab("Menus/radarIndicator", radarIndicator);
		Host.AddPrefab("BlastAnimationPrefab", new GameObject("BlastAnimationPrefab"));
		return s;
	}

	/// <summary>The dragon's body (OnCollisionEnter/Exit) or its ground trigger (OnTriggerEnter/Exit) meets or leaves the object.</summary>
	public void Contact(string message, GameObject other)
	{
		Collider collider = other.GetComponent<Collider>();
		// Collision messages get a Collision wrapped around the collider, and trigger messages get
		// the collider itself; every script on the dragon with that method name receives it, so
		// touch Ground sets GroundTrigger.triggered to 1.
		dragon.SendMessage(message, message.StartsWith("OnCollision") ? new Collision(collider) : collider);
	}

	static GameObject Child(GameObject parent, string name, string tag)
	{
		GameObject child = new GameObject(name) { tag = tag };
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	static T Widget<T>(string name) where T : Component
	{
		GameObject widget = new GameObject(name);
		T component = widget.AddComponent<T>();
		widget.AddComponent<Hud>();
		return component;
	}

	public string Status()
	{
		GameObject menu = GameObject.FindGameObjectWithTag("TutorialMenu"), sprite = GameObject.Find("InstructionSprite");
		// The first read of GameManager.Instance marks the GameManager object as kept across level
		// loads, so it survives the unload that a LoadLevel asks for.
		string line = string.Format("t={0:F2} state={1} tutorial={2} speed={3:F1} pos={4} rot={5} ground={6} speedLbl=\"{7}\" heightLbl=\"{8}\" gear={9} brake={10} camera={11}",
			Time.time, SingeltonBase<GameManager>.Instance.GetCurrentGameState(), MoveAirPlane.TutorialState, MoveAirPlane.speed,
			dragon.transform.position, dragon.transform.eulerAngles, GroundTrigger.triggered, speedLbl.text, heightLbl.text,
			landingGear.spriteName, brakeBtn.spriteName, fixedCamera.camera.enabled ? "FixedCamera" : "MainCamera");
		// Find sees only active objects, so a RaceBtn that is hidden or destroyed reads as gone.
		line += GameObject.Find("RaceBtn") ? " race=shown" : " race=gone";
		if (menu) line += " menu=" + menu.name + " sprite=" + sprite.GetComponent<UISprite>().spriteName;
		if (GameObject.FindGameObjectWithTag("MissionPauseMenu")) line += " pause=open";
		if (Host.levelAsked != null) line += " load=" + Host.levelAsked;
		return line;
	}
}
