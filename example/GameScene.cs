/*
 * Builds a whole game scene in code before any frame runs, wiring every script field, then drives
 * it from text commands and reports the screen as text. The constructor creates objects through
 * small helpers; the ones that only serve as sources for copies are marked prefabs, so they get no
 * messages and are used only by Instantiate. Command turns one line into key presses, waited
 * frames or pointer events. For pointer events, Point checks the named control and queues its
 * handlers on the EventSystem, which runs them in the next Engine.Frame before the scripts'
 * Updates. Screen then reads the hero's position, the registered texts and controls, the banner
 * state and the sounds recorded since its last call.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scene that the scripts expect, with every field wired, delivers
/// typed input to the UI and keys as Unity's event system would, runs the frames and tells what
/// the screen shows. Art is a blank placeholder.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Exposed so the host can read or move these objects between commands; Screen reads Hero's
	/// local position.
	/// </summary>
	public readonly GameObject Hero;
	public readonly GameObject Darkness;
	public readonly GameManager Manager;
	public readonly GoogleMobileAdsScript Ads;
	public readonly Camera Camera;
	/// <summary>The UI elements that take pointer input, by name.</summary>
	public readonly Dictionary<string, GameObject> Controls = new Dictionary<string, GameObject>();
	/// <summary>
	/// Handlers for pointer down and up, keyed by control name; a control missing from a table
	/// refuses that verb in Point, and only Title and the controls made by Pointer have entries.
	/// </summary>
	readonly Dictionary<string, UnityAction> downs = new Dictionary<string, UnityAction>();
	readonly Dictionary<string, UnityAction> ups = new Dictionary<string, UnityAction>();
	/// <summary>
	/// Every Label in creation order, which is the order Screen lists them in.
	/// </summary>
	readonly List<Text> texts = new List<Text>();
	readonly EventSystem events;

	public GameScene()
	{
		// This EventSystem is made first because Attach appends each script to Engine.behaviours
		// and Send walks that list in order, so its Update runs queued pointer handlers before any
		// other script's Update in the same frame; no Awake or Start runs during building, since
		// Awaken does nothing until the first Frame.
		events = Make("EventSystem", null, "Untagged").AddComponent<EventSystem>();
		// Particle marks each effect a prefab, so these objects never run themselves; the scripts
		// below hold them in their Prefav fields.
		GameObject dead = Particle("ParticleDead"), beat = Particle("ParticleBeat");
		GameObject hit = Particle("ParticleHit"), dmg = Particle("ParticleDmg");
		GameObject arrow = Body("Arrow", "CubladeArrow", 0.4f, true);
		arrow.AddComponent<CubladeArrowScript>().ParticlePrefav = hit;
		// Copies made by Instantiate keep ParticlePrefav, because CopyTree copies a script's
		// public fields.
		Engine.MakePrefab(arrow);
		GameObject sonic = Box("SonicEdge", null, new Vector3(0f, 0f, 0f), 0.6f, "CubladeEdge");
		sonic.AddComponent<SonicScript>();
		Engine.MakePrefab(sonic);
		GameObject fire = Body("FireCube", "FireCube", 1.5f, true);
		fire.AddComponent<FireCubeScript>().ParticleDmgPrefav = dmg;
		Engine.MakePrefab(fire);
		GameObject[] enemies = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			// Four small enemies, then three bosses, the last two throwing fire, and the high boss.
			float scale = i < 4 ? 2f : i < 7 ? 4f : 8f;
			GameObject e = Body("Enemy", "Enemy", scale, true);
			e.AddComponent<MeshFilter>();
			EnemyScript s = e.AddComponent<EnemyScript>();
			// For example, i = 5 gives scale 4, HealthPoint 2·5−4 = 6, PointA 1, PointB 2, LvPoint
			// 2 and MovePattern 3; health across i = 0..7 runs 1, 2, 3, 4, 4, 6, 8, 10.
			s.PointA = i % 4;
			s.PointB = i % 4 + 1;
			s.HealthPoint = i < 4 ? i + 1 : 2 * i - 4;
			s.LvPoint = i % 4 + 1;
			s.MovePattern = i % 3 + 1;
			s.ParticleBeatPrefav = beat;
			s.ParticleHitPrefav = hit;
			s.ParticleDmgPrefav = dmg;
			// Only i = 6 and 7 get a FireThrowScript, both given the FireCube prefab.
			if (i > 5) {
				e.AddComponent<FireThrowScript>().FireCubePrefav = fire;
			}
			Engine.MakePrefab(e);
			enemies[i] = e;
		}
		// The three ally prefabs differ only in their script, body tag and weapon; the archer
		// holds no weapon and is given the arrow prefab instead.
		GameObject lancer = Ally<CubeLancerScript>("Lancer", "Untagged", "CubladeLance");
		GameObject archer = Ally<CubeArcherScript>("Archer", "ArcherBody", null);
		archer.GetComponent<CubeArcherScript>().CubladeArrowPrefav = arrow;
		GameObject ninja = Ally<CubeNinjaScript>("Ninja", "NinjaBody", "CubladeKnife");
		// Only the Weapon child carries the CubladeKnife tag, since the body and hands are tagged
		// NinjaBody, so the spin script goes on the knife alone, inside the prefab that Ally has
		// already marked.
		foreach (Transform t in ninja.transform) {
			if (t.gameObject.tag == "CubladeKnife") {
				t.gameObject.AddComponent<CubeSpinNinjaScript>();
			}
		}
		// Unlike the allies, the princess prefab falls under gravity; its hands carry the
		// PrincessBody tag while its root stays Untagged.
		GameObject princess = Body("Princess", "Untagged", 1f, true);
		princess.AddComponent<CubePrincessScript>();
		Make("Body", princess.transform, "Untagged").AddComponent<CubeBodyPrincessScript>().gameObject.AddComponent<MeshFilter>();
		Hand("HandLeft", princess.transform, -0.6f, "PrincessBody").AddComponent<CubeHandScript>();
		Hand("HandRight", princess.transform, 0.6f, "PrincessBody").AddComponent<CubeHandScript>();
		Engine.MakePrefab(princess);

		// The hero: its spinning body carries the mesh, the hands and the five blade parts.
		Hero = Body("Cube", "Cube", 1f, false);
		// The hero is never made a prefab, so it is the live object that Screen reports; it starts
		// 52 above the origin with gravity off.
		Hero.transform.localPosition = new Vector3(0f, 52f, 0f);
		CubeScript cube = Hero.AddComponent<CubeScript>();
		cube.ParticleDeadPrefav = dead;
		cube.PrincessPrefav = princess;
		// SpinBody sits between the hero and its mesh, hands and blades, so turning it turns them
		// all, while DmgArea hangs straight off the hero and does not turn.
		GameObject spinBody = Make("SpinBody", Hero.transform, "Untagged");
		CubeSpinBodyScript spin = spinBody.AddComponent<CubeSpinBodyScript>();
		spin.SonicEdge = sonic;
		spin.ArrowEdge = arrow;
		GameObject mesh = Make("Body", spinBody.transform, "Untagged");
		mesh.AddComponent<MeshFilter>();
		CubeBodyChangeScript wear = mesh.AddComponent<CubeBodyChangeScript>();
		wear.HandLeftObj = Hand("HandLeft", spinBody.transform, -0.6f, "Untagged");
		wear.HandRightObj = Hand("HandRight", spinBody.transform, 0.6f, "Untagged");
		GameObject[] blade = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Names run from CubladeA to CubladeE, built as the character 'A' plus i, and all five
			// start at the spin body's origin.
			blade[i] = Box("Cublade" + (char)('A' + i), spinBody.transform, new Vector3(0f, 0f, 0f), 1f, "CubladeEdge");
		}
		wear.CubladeA = blade[0];
		wear.CubladeB = blade[1];
		wear.CubladeC = blade[2];
		wear.CubladeD = blade[3];
		wear.CubladeE = blade[4];
		Box("DmgArea", Hero.transform, new Vector3(0f, 0f, 0f), 0.8f, "CubeDmgArea");

		GameObject camera = Make("Main Camera", null, "MainCamera");
		// The camera starts 3 right of and 3 above the hero's start of (0, 52, 0), and 10 back.
		camera.transform.localPosition = new Vector3(3f, 55f, -10f);
		Camera = camera.AddComponent<Camera>();
		Camera.orthographicSize = 16f;
		camera.AddComponent<CameraScript>();
		Make("Cloud", null, "Untagged").AddComponent<CloudScript>();

		// These placeholder textures carry only a name; every ground and its three Items start on
		// GroundA, and each GroundScript is given all four.
		Texture[] groundTextures = { Named<Texture>("GroundA"), Named<Texture>("GroundB"), Named<Texture>("GroundC"), Named<Texture>("GroundD") };
		for (int i = 0; i < 5; i++) {
			// The grounds sit at x = 0, 27, 54, 81 and 108. The next line replaces Box's unit
			// scale so each is 24 wide (its center ±12), which leaves a gap of 3 between
			// neighbours.
			GameObject g = Box("Ground", null, new Vector3(27f * i, -8f, 0f), 1f, "Ground");
			g.transform.localScale = new Vector3(24f, 20f, 10f);
			g.AddComponent<Renderer>().material.mainTexture = groundTextures[0];
			for (int k = 0; k < 3; k++) {
				Make("Item", g.transform, "Untagged").AddComponent<Renderer>().material.mainTexture = groundTextures[0];
			}
			GroundScript s = g.AddComponent<GroundScript>();
			// All five grounds share the same eight enemy prefabs, enemies[0] to enemies[7], and
			// the same three ally prefabs.
			s.EnemyPrefav = enemies[0];
			s.EnemyLowPrefav = enemies[1];
			s.EnemyMidPrefav = enemies[2];
			s.EnemyHighPrefav = enemies[3];
			s.EnemyBossPrefav = enemies[4];
			s.EnemyBossLowPrefav = enemies[5];
			s.EnemyBossMidPrefav = enemies[6];
			s.EnemyBossHighPrefav = enemies[7];
			s.LancerPrefav = lancer;
			s.ArcherPrefav = archer;
			s.NinjaPrefav = ninja;
			s.GroundA = groundTextures[0];
			s.GroundB = groundTextures[1];
			s.GroundC = groundTextures[2];
			s.GroundD = groundTextures[3];
		}

		// The darkness: a wall whose right side is 5 ahead of its position.
		Darkness = Make("Darkness", null, "Untagged");
		Darkness.transform.localPosition = new Vector3(-150f, 16f, 6.5f);
		DarknessScript darkness = Darkness.AddComponent<DarknessScript>();
		darkness.DarkEye = Make("DarkEye", Darkness.transform, "Untagged");
		darkness.DarkEye.transform.localScale = new Vector3(0.01f, 0.025f, 1.05f);
		darkness.DarkJoe = Make("DarkJoe", Darkness.transform, "Untagged");
		darkness.BiteParticle = Make("BiteParticle", Darkness.transform, "Untagged");
		darkness.BiteParticle.AddComponent<ParticleSystem>();
		// DarkBody's center is at local x −20 and it is 50 wide, so its right side lies at world x
		// −150 − 20 + 25 = −145; its local z of −6.5 cancels the parent's 6.5, putting it at world
		// z 0.
		GameObject darkBody = Box("DarkBody", Darkness.transform, new Vector3(-20f, 0f, -6.5f), 1f, "Untagged");
		darkBody.transform.localScale = new Vector3(50f, 200f, 10f);
		darkBody.AddComponent<DarknessBodyScript>();

		GameObject quadWaza = Make("QuadWaza", null, "Untagged");
		// Created inactive, so GameObject.Find cannot see it; it is handed to GameManager as
		// QuadWaza.
		quadWaza.SetActive(false);

		GameObject manager = Make("GameManager", null, "Untagged");
		manager.AddComponent<AudioSource>();
		GameManager gm = Manager = manager.AddComponent<GameManager>();
		gm.audioClipFire = Named<AudioClip>("Fire");
		gm.audioClipWaza = Named<AudioClip>("Waza");
		gm.audioClipBossOut = Named<AudioClip>("BossOut");
		gm.audioClipFriendOut = Named<AudioClip>("FriendOut");
		gm.audioClipTap = Named<AudioClip>("Tap");
		gm.audioClipLvUp = Named<AudioClip>("LvUp");
		gm.audioClipJump = Named<AudioClip>("Jump");
		gm.audioClipBeat = Named<AudioClip>("Beat");
		gm.audioClipHit = Named<AudioClip>("Hit");
		gm.audioClipDead = Named<AudioClip>("Dead");
		gm.QuadWaza = quadWaza;
		Ads = Make("Ads", null, "Untagged").AddComponent<GoogleMobileAdsScript>();
		// AdUnitId must be set before the first Frame, because Start builds the BannerView from
		// it; until Start runs, bannerView is null, which Screen checks.
		Ads.AdUnitId = "banner";

		GameObject canvas = Make("Canvas", null, "Untagged");
		Transform ui = canvas.transform;
		gm.ScoreText = Label("ScoreText", ui);
		gm.LvText = Label("LvText", ui);
		gm.RightText = Label("RightText", ui);
		GameObject title = Make("Title", ui, "Untagged");
		title.AddComponent<Image>();
		SubTitleScript subTitle = title.AddComponent<SubTitleScript>();
		// Title is registered by hand and has an Image but no Button, so it is never reported
		// disabled; a click queues only its down handler, and up is refused.
		Controls["Title"] = title;
		downs["Title"] = subTitle.OnPointerDown;
		// Left and Right get down and up handlers but no onClick listener, so holding is a down
		// command and letting go an up; a click queues both in one frame.
		Pointer("Left", ui, cube.OnPointerDownLeft, cube.OnPointerUpLeft);
		Pointer("Right", ui, cube.OnPointerDownRight, cube.OnPointerUpRight);
		gm.SpinBtn = Pointer("SpinBtn", ui, spin.OnPointerDownSpin, spin.OnPointerUpSpin);
		gm.SpinText = Label("SpinText", gm.SpinBtn.transform);
		gm.SonicBtn = Clickable("SonicBtn", ui, spin.OnPointerClickSonic);
		gm.SonicText = Label("SonicText", gm.SonicBtn.transform);
		gm.PauseBtn = Clickable("PauseBtn", ui, gm.OnPointerPauseClick);
		gm.PauseText = Label("PauseText", gm.PauseBtn.transform);
		gm.TweetBtn = Clickable("TweetBtn", ui, gm.OnPointerTweetClick);
		gm.ResetBtn = Clickable("ResetBtn", ui, cube.OnPointerResetClick);
		// ResetBtn gets a second listener, so one click runs the hero's reset and also calls
		// SubTitleScript.OnPointerDownShow.
		gm.ResetBtn.onClick.AddListener(subTitle.OnPointerDownShow);
		// The screen lock button is only a control and the parent of ScreenText; GameManager is
		// not given the button itself.
		Button screenLock = Clickable("ScreenLock", ui, gm.OnPointerScreenClick);
		gm.ScreenText = Label("ScreenText", screenLock.transform);
		gm.OwnAdBtn = Clickable("OwnAdBtn", ui, gm.OnPointerOwnAdClick);
		gm.PausePanel = Make("PausePanel", ui, "Untagged");
		// These three are children of PausePanel, so while the panel is inactive Visible counts
		// them hidden and Point refuses them.
		Clickable("Delete", gm.PausePanel.transform, gm.OnPointerDeleteClick);
		Clickable("HowTo", gm.PausePanel.transform, gm.OnPointerShowTutoClick);
		Clickable("Rate", gm.PausePanel.transform, gm.OnPointerRateClick);
		gm.HeroPanel = Make("HeroPanel", ui, "Untagged");
		gm.HeroImage = Make("HeroImage", ui, "Untagged");
		gm.HeroImage.AddComponent<RawImage>();
		gm.HeroImage.AddComponent<HeroImageScript>();
		gm.EquipPanel = Make("EquipPanel", ui, "Untagged");
		CanvasScript equip = canvas.AddComponent<CanvasScript>();
		gm.NewText = Label("NewText", gm.EquipPanel.transform);
		// Entry i is paired with the button named 'A' + i, so this array's order must match
		// buttons A to H.
		UnityAction[] choose = { equip.OnEquipA, equip.OnEquipB, equip.OnEquipC, equip.OnEquipD, equip.OnEquipE, equip.OnEquipF, equip.OnEquipG, equip.OnEquipH };
		Button[] buttons = new Button[8];
		RawImage[] images = new RawImage[8];
		for (int i = 0; i < 8; i++) {
			char c = (char)('A' + i);
			buttons[i] = Clickable("EqBtn" + c, gm.EquipPanel.transform, choose[i]);
			// Each button gets a RawImage child named RawA to RawH, handed to CanvasScript along
			// with its button.
			images[i] = Make("Raw" + c, buttons[i].transform, "Untagged").AddComponent<RawImage>();
		}
		equip.EqBtnA = buttons[0];
		equip.EqBtnB = buttons[1];
		equip.EqBtnC = buttons[2];
		equip.EqBtnD = buttons[3];
		equip.EqBtnE = buttons[4];
		equip.EqBtnF = buttons[5];
		equip.EqBtnG = buttons[6];
		equip.EqBtnH = buttons[7];
		equip.RawA = images[0];
		equip.RawB = images[1];
		equip.RawC = images[2];
		equip.RawD = images[3];
		equip.RawE = images[4];
		equip.RawF = images[5];
		equip.RawG = images[6];
		equip.RawH = images[7];
		gm.TutoBtn = Clickable("TutoBtn", ui, gm.OnPointerTutoClick);
		// Because TutoBtn starts inactive, it stays out of Screen's button list, and Point reports
		// it hidden until something activates it.
		gm.TutoBtn.gameObject.SetActive(false);
		GameObject splash = Make("Splash", ui, "Untagged");
		splash.AddComponent<Image>();
		// Splash is not registered as a control, so it cannot be clicked and Screen never lists
		// it.
		splash.AddComponent<OwnPanel>();
	}

	/// <summary>Runs one command and tells what the screen shows after it.</summary>
	public string Command(string line)
	{
		// The verb is kept only when the line has exactly two words, which also keeps words[1] in
		// range; "wait" alone or "wait 1 2" therefore falls through to unknown command.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length == 2 ? words[0] : string.Empty;
		// A negative or non-numeric count is unknown; "wait 0" runs no frame but still returns the
		// screen.
		if (verb == "wait" && int.TryParse(words[1], out int frames) && frames >= 0) {
			for (int i = 0; i < frames; i++) {
				Engine.Frame();
			}
		} else if ((verb == "press" || verb == "release") && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key)) {
			// The key was parsed by name, or by a number that IsDefined confirmed names a KeyCode;
			// one frame follows so the scripts see the change.
			if (verb == "press") {
				Engine.Press(key);
			} else {
				Engine.Release(key);
			}
			Engine.Frame();
		} else if (verb == "click" || verb == "down" || verb == "up") {
			string refusal = Point(verb, words[1]);
			// A refused pointer command returns only its reason and runs no frame, so the game
			// does not advance.
			if (refusal != null) {
				return refusal + "\n";
			}
			// This frame lets EventSystem.Update run the handlers that Point queued.
			Engine.Frame();
		} else {
			return "unknown command: " + line.Trim() + "\n";
		}
		return Screen();
	}

	/// <summary>What a pointer reaches: an element active in the hierarchy whose button is
	/// interactable and whose image is on.</summary>
	string Point(string verb, string name)
	{
		// The checks run in this order: unknown name, hidden, disabled, then a verb with no
		// handler, so a control that is both hidden and disabled reports hidden.
		if (!Controls.TryGetValue(name, out GameObject o)) {
			return "no button " + name;
		}
		Button button = o.GetComponent<Button>();
		if (!Visible(o)) {
			return name + " is hidden";
		}
		if (button != null && !button.interactable) {
			return name + " is disabled";
		}
		downs.TryGetValue(name, out UnityAction down);
		ups.TryGetValue(name, out UnityAction up);
		// A click needs no down or up handler: click on SonicBtn queues only its onClick, while up
		// on SonicBtn is refused.
		if ((verb == "down" && down == null) || (verb == "up" && up == null)) {
			return name + " takes no " + verb;
		}
		// A click queues down, then up, then onClick, and EventSystem runs them in that order in
		// the next frame.
		if (verb != "up" && down != null) {
			events.Queue(down);
		}
		if (verb != "down" && up != null) {
			events.Queue(up);
		}
		if (verb == "click" && button != null) {
			events.Queue(button.onClick.Invoke);
		}
		return null;
	}

	/// <summary>The hero's place, the visible texts and buttons, the banner and the sounds
	/// played since the last look.</summary>
	public string Screen()
	{
		Vector3 hero = Hero.transform.localPosition;
		List<string> lines = new List<string> { "hero at " + hero };
		foreach (Text t in texts) {
			// Blank rows are dropped and the rest trimmed; a label with no rows left, or one
			// inactive in the hierarchy, is left out, and the rows of one label are joined by " |
			// ".
			string[] rows = t.text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			if (t.gameObject.activeInHierarchy && rows.Length > 0) {
				lines.Add(t.gameObject.name + ": " + string.Join(" | ", rows));
			}
		}
		List<string> shown = new List<string>();
		foreach (KeyValuePair<string, GameObject> c in Controls) {
			Button button = c.Value.GetComponent<Button>();
			if (Visible(c.Value)) {
				// A control with a Button that is not interactable is listed with "(disabled)".
				shown.Add(button != null && !button.interactable ? c.Key + "(disabled)" : c.Key);
			}
		}
		lines.Add("buttons: " + string.Join(" ", shown));
		// bannerView stays null until GoogleMobileAdsScript.Start runs on the first frame.
		if (Ads.bannerView != null && Ads.bannerView.IsShown) {
			lines.Add("banner: shown");
		}
		if (AudioSource.played.Count > 0) {
			lines.Add("sounds: " + string.Join(" ", AudioSource.played));
			// The list is cleared after reading, so each played sound is reported once.
			AudioSource.played.Clear();
		}
		// The trailing blank line separates one screen from the next.
		return string.Join("\n", lines) + "\n\n";
	}

	/// <summary>Active in the hierarchy, with its image, where it has one, turned on.</summary>
	static bool Visible(GameObject o)
	{
		Image image = o.GetComponent<Image>();
		// An object with no Image counts as visible whenever it is active in the hierarchy.
		return o.activeInHierarchy && (image == null || image.enabled);
	}

	/// <summary>
	/// Each new GameObject joins Engine.objects; a null parent makes it a root.
	/// </summary>
	static GameObject Make(string name, Transform parent, string tag)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		return o;
	}

	/// <summary>
	/// Box gives a uniform scale and a BoxCollider; callers that need another shape overwrite
	/// localScale afterwards.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 position, float scale, string tag)
	{
		GameObject o = Make(name, parent, tag);
		o.transform.localPosition = position;
		o.transform.localScale = new Vector3(scale, scale, scale);
		o.AddComponent<BoxCollider>();
		return o;
	}

	/// <summary>
	/// A root-level box at the origin with a Rigidbody, which falls only when gravity is true.
	/// </summary>
	static GameObject Body(string name, string tag, float scale, bool gravity)
	{
		GameObject o = Box(name, null, new Vector3(0f, 0f, 0f), scale, tag);
		o.AddComponent<Rigidbody>().useGravity = gravity;
		return o;
	}

	/// <summary>
	/// A 0.4 cube with a mesh and no collider, placed x to the side of its parent.
	/// </summary>
	static GameObject Hand(string name, Transform parent, float x, string tag)
	{
		GameObject o = Make(name, parent, tag);
		o.transform.localPosition = new Vector3(x, 0f, 0f);
		o.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		o.AddComponent<MeshFilter>();
		return o;
	}

	/// <summary>
	/// The effect is marked a prefab at once, so it never runs itself and only its copies do.
	/// </summary>
	static GameObject Particle(string name)
	{
		GameObject o = Make(name, null, "Untagged");
		o.AddComponent<ParticleSystem>();
		o.AddComponent<Renderer>();
		o.AddComponent<ParticleDestroyScript>();
		o.AddComponent<AutoDestroyMaterials>();
		Engine.MakePrefab(o);
		return o;
	}

	/// <summary>An ally: a body and hands, its damage area, and its weapon where it holds one.</summary>
	static GameObject Ally<T>(string name, string bodyTag, string weaponTag) where T : MonoBehaviour
	{
		GameObject o = Body(name, "Friends", 1f, false);
		o.AddComponent<T>();
		Make("Body", o.transform, bodyTag).AddComponent<CubeBodyScript>().gameObject.AddComponent<MeshFilter>();
		Hand("HandLeft", o.transform, -0.6f, bodyTag).AddComponent<CubeHandScript>();
		Hand("HandRight", o.transform, 0.6f, bodyTag).AddComponent<CubeHandScript>();
		Box("DmgArea", o.transform, new Vector3(0f, 0f, 0f), 0.8f, "FriendsDmgArea");
		if (weaponTag != null) {
			// Box's unit scale is replaced, making the weapon a bar 3 long centered 2 to the side.
			Box("Weapon", o.transform, new Vector3(2f, 0f, 0f), 1f, weaponTag).transform.localScale = new Vector3(3f, 0.3f, 0.3f);
		}
		// MakePrefab flags the root, and inScene checks the root, so the body, hands, damage area
		// and weapon all leave the scene too.
		Engine.MakePrefab(o);
		return o;
	}

	/// <summary>
	/// A placeholder asset that carries only a name.
	/// </summary>
	static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	Text Label(string name, Transform parent)
	{
		Text t = Make(name, parent, "Untagged").AddComponent<Text>();
		// Adding the label to texts is all that makes Screen report it.
		texts.Add(t);
		return t;
	}

	Button Clickable(string name, Transform parent, UnityAction click)
	{
		Button b = Make(name, parent, "Untagged").AddComponent<Button>();
		b.onClick.AddListener(click);
		// The control gets only an onClick listener, so down and up commands are refused for it.
		Controls[name] = b.gameObject;
		return b;
	}

	Button Pointer(string name, Transform parent, UnityAction down, UnityAction up)
	{
		Button b = Make(name, parent, "Untagged").AddComponent<Button>();
		Controls[name] = b.gameObject;
		// No onClick listener is added, so a click queues both handlers and an empty onClick.
		downs[name] = down;
		ups[name] = up;
		return b;
	}
}
