// The four scenes, built in code from the game's classes with the objects, fields, children, tags
// and names that the scripts read, as Unity would load them from the scene files.
using System.Linq;
using System.Reflection;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using Invector.CharacterController;
using SupportService.Advertisement;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// The offset is added to the parent's world position without the parent's rotation. A parent
	/// must therefore be turned only after its children are made, as Enemy does.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, bool on = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.SetActive(on);
		o.transform.parent = parent?.transform;
		o.transform.position = (parent ? parent.transform.position : default) + new Vector3(x, y, z);
		return o;
	}

	static GameObject Panel(string name, GameObject parent = null) => Go(name, parent, on: false);

	static T Add<T>(GameObject o) where T : Component, new() => o.AddComponent<T>();

	static AudioSource Sound(GameObject o, string clip)
	{
		var source = Add<AudioSource>(o);
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>
	/// A locked button is not interactable and gets a child named name + "Lock". A null onClick
	/// adds no listener.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick, bool locked = false)
	{
		var button = Add<Button>(Go(name, parent));
		button.interactable = !locked;
		if (locked) Go(name + "Lock", button.gameObject);
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>A private serialized field, set as Unity's serializer sets it.</summary>
	static void Serialize(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

	/// <summary>
	/// Numbering starts at 1: Several("Mission", 11) gives Mission1 to Mission11.
	/// </summary>
	static GameObject[] Several(string name, int count, bool on = true) =>
		Enumerable.Range(1, count).Select(i => Go(name + i, on: on)).ToArray();

	/// <summary>
	/// Position i sits at x 100i, the same x as mission i in GamePlay.
	/// </summary>
	static Transform[] Positions() => Enumerable.Range(1, 11).Select(i => Go("Position" + i, x: 100f * i).transform).ToArray();

	static void MainMenu()
	{
		Add<AdsController>(Go("AdsController"));
		var menuObject = Go("MainMenuHandler");
		var menu = Add<MainMenuHandler>(menuObject);
		Sound(menuObject, "click");
		menu.modePanel = Panel("ModePanel");
		menu.LevelSelection = Panel("LevelSelection");
		menu.LoadingPanel = Panel("LoadingPanel");
		menu.exitPanel = Panel("ExitPanel");
		menu.RATEpANEL = Panel("RATEpANEL");
		menu.RatePanel = Panel("RatePanel");
		menu.MorePanel = Panel("MorePanel");
		menu.PrivacyPanel = Panel("PrivacyPanel");
		menu.NewGamePanel = Panel("NewGamePanel");
		// All eleven level buttons start locked. Each passes its 1-based number to LevelFunction.
		menu.LevelButtons = Enumerable.Range(1, 11).Select(n => Btn("Level" + n, menu.LevelSelection, () => menu.LevelFunction(n), true)).ToArray();
		menu.leaguebtn = Go("LeagueButton");
		Go("LeagueIcon", menu.leaguebtn);
		Go("LeagueLock", menu.leaguebtn);
		menu.league = Sound(Go("League"), "");
		menu.leagueclips = new[] { new AudioClip { name = "leagueStart" }, new AudioClip { name = "leagueLocked" } };

		menu.PlayerSelection = Panel("PlayerSelection");
		var heroes = Add<PlayerSelection>(menu.PlayerSelection);
		heroes.loadingPanel = menu.LoadingPanel;
		// Hero buttons pass 0 to 3, in the order of Hero0 to Hero3 in the other scenes.
		heroes.playersBtn = Enumerable.Range(0, 4).Select(h => Btn("Hero" + h, menu.PlayerSelection, () => heroes.SelectPlayer(h), true)).ToArray();

		var popUp = Go("ConsentPopUp");
		var consent = Add<ConsentPopUp>(popUp);
		// Each button goes into ConsentPopUp's non-public field of the same name. GetField finds
		// it only if ConsentPopUp itself declares it.
		foreach (var name in new[] { "Yes", "No", "privacy" })
			Serialize(consent, name, Btn("Consent" + name, popUp, null));

		var info = Go("InfoPanel");
		Add<InfoPanelScript>(info);
		Panel("Detail", info);

		Btn("RemoveAds", null, () => {
			menu.onRemoveAds("remove_ads");
			AdsController.Instance.BuyProduct("remove_ads");
		});
	}

	static readonly string[] Kinds = { "Cowboy", "VillainGirl", "RobotGirl", "Robo" };

	static void MainScene()
	{
		var cutScene = Add<CutSceneManager>(Go("CutSceneManager"));
		// Here the heroes are bare inactive objects with no components.
		cutScene.Players = Enumerable.Range(0, 4).Select(h => Go("Hero" + h, on: false)).ToArray();
		cutScene.PlayerPositions = Positions();
		cutScene.MissionObjects = Several("Mission", 11, false);
		cutScene.sceneCameras = Several("SceneCamera", 11, false);

		var typing = Go("PlayingText");
		Sound(typing, "letter");
		var briefing = Add<PlayingText>(typing);
		briefing.myText = Add<Text>(Go("BriefingText"));
		// Mission n names Kinds[(n−1)%4], as GamePlay picks its enemy: mission 11 gives
		// "RobotGirl", and mission 10 says "them all".
		briefing.message = Enumerable.Range(1, 11).Select(n => "Mission " + n + ": beat " + (n == 10 ? "them all" : "the " + Kinds[(n - 1) % 4])).ToArray();
		Btn("OkButton", null, briefing.Ok);
		Add<mission1Event>(Go("CutSceneEnd"));
	}
}
