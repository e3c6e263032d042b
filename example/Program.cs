// The start: plays the game through the stand-in engine, doing the engine's part, and prints a line a step.
using System;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using static Scenes;

Privacy();
Engine.Frame(0.02f);
Get<PrivacyPolicy>("privacy").Decline();
Console.WriteLine($"1. privacy: Decline -> notice shown {On("declinePanel")}");
Engine.Frame(4.1f);
Console.WriteLine($"   4.1 s later -> notice shown {On("declinePanel")}");
Get<PrivacyPolicy>("privacy").Accept();
Console.WriteLine($"   Accept -> accept = {PlayerPrefs.GetInt("accept")}, level {Application.loadedLevelName}");
Privacy();
var black = Find("black");
Engine.Frame(0.02f);
Console.WriteLine($"   second start -> black shown {black.activeSelf}, level {Application.loadedLevelName}");

Menu();
var camera = Find("menuCamera").transform;
for (int i = 0; i < 60; i++) Engine.Frame(0.05f);
var p = camera.position;
Console.WriteLine($"2. menu: camera orbits the truck -> after 3 s at ({p.x:0.00}, {p.y:0.00}, {p.z:0.00}), distance {Math.Sqrt(p.x * p.x + p.y * p.y + p.z * p.z):0.00}");
Get<Main2>("menu").Sound();
Console.Write($"   sound off -> sound {Main2.sound}, audio paused {AudioListener.pause}; ");
Get<Main2>("menu").Sound();
Console.WriteLine($"on -> sound {Main2.sound}, audio paused {AudioListener.pause}");

TruckColor();
var colour = Get<truckbackcolor>("truckColor");
var texture = Get<MeshRenderer>("TruckBack").material;
Console.Write("3. truck colour:");
foreach (var click in new Action[] { () => { }, colour.NextTruckcolor, colour.NextTruckcolor, colour.PreviousTruckcolor, colour.PreviousTruckcolor, colour.PreviousTruckcolor })
{
	click();
	Engine.Frame(0.02f);
	Console.Write($" {texture.mainTexture.name}");
}
colour.Select();
Console.WriteLine($"; Select -> TruckColor2 = {PlayerPrefs.GetInt("TruckColor2")}, level {Application.loadedLevelName}");

LevelSelection();
var selection = Get<lvlSelection>("levelSelection");
var panels = Enumerable.Range(0, 10).Select(i => "panel" + i).ToArray();
Engine.Frame(0.02f);
Console.Write($"4. level selection: locks shown {Shown(Enumerable.Range(2, 9).Select(i => "lock" + i).ToArray())}; {Shown(panels)} shown");
selection.Next();
Engine.Frame(0.02f);
Console.Write($"; Next -> {Shown(panels)}");
selection.Previous();
Engine.Frame(0.02f);
Console.Write($"; Previous -> {Shown(panels)}");
selection.Levels("secen1");
Console.WriteLine($"; Levels -> level {Application.loadedLevelName}");

Secen1();
Engine.Frame(0.02f);
var lights = new[] { "PlaneLightON", "PlaneLightON (1)", "PlaneLightOFF", "PlaneLightOFF (1)" };
var gears = new[] { "btnDrive", "btnReverse", "gas", "brake" };
Get<Btn>("gears").R();
Console.WriteLine($"5. secen1: R -> shown {Shown(gears)}, {Shown(lights)}");
Get<Btn>("gears").D();
Console.WriteLine($"   D -> shown {Shown(gears)}, {Shown(lights)}");
var brakes = new[] { "BrakeONright", "BrakeONLeft", "PlaneLightOFFBrakeR", "PlaneLightOFFBrakeL" };
Get<brakelight>("brakeLights").On();
Console.Write($"   brake On -> {Shown(brakes)}");
Get<brakelight>("brakeLights").OFF();
Console.WriteLine($"; OFF -> {Shown(brakes)}");

Enter("pickup");
int frames = 0;
for (; Find("walker").transform.position.z > 0.001f; frames++) Engine.Frame(0.1f);
Console.WriteLine($"   pick-up entered -> truck {Get<Rigidbody>("truck").constraints}, animation camera {Get<Camera>("Camera").enabled}; walker at the truck after {frames * 0.1f:0.0} s, walking {Get<Animator>("walker").GetBool("Walk")}");
Touch("walker", "Cubetruck");
Engine.Frame(0.1f);
Console.WriteLine($"   walker touches Cubec -> truck {Get<Rigidbody>("truck").constraints}, driving camera {Get<Camera>("rccCamera").enabled}, riding {Shown("Marine_Troop_rifle (1)", "Prisoner_02 (1)")}, walker gone {Find("walker") == null}, points gone {Find("PointRed") == null}");

Engine.Frame(1);
Enter("walkIn");
var walkIn = Find("walkInCharacter").transform.position;
Console.WriteLine($"   walk-in -> character at z {walkIn.z:0.00}, Walk {Get<Animator>("walkInCharacter").GetBool("Walk")}");

Engine.Frame(0.02f);
Console.Write($"   drop point: count {Get<UnityEngine.UI.Text>("prisonerCount").text}");
Enter("drop");
Engine.Frame(0.02f);
var copy = Find("Prisoner(Clone)").transform.position;
Console.WriteLine($" -> copy at ({copy.x}, {copy.y}, {copy.z}), marker shown {On("cubeprisoner")}, soldier shown {On("character2")}, count {Get<UnityEngine.UI.Text>("prisonerCount").text}, nextcube shown {On("nextcube")}, trigger gone {Find("drop") == null}");

GameManager2.index = 4;
Engine.Frame(0.02f);
Engine.Frame(0.02f);
Console.WriteLine($"   points passed (index 4 of 3) -> level complete {On("lvlComplete")}, lvl2 = {PlayerPrefs.GetInt("lvl2")}");

Touch("prop", "truck");
Touch("soldier", "truck");
Engine.Frame(2.4f);
Console.Write($"   prop and soldier hit -> after 2.4 s there {Find("prop") != null}, {Find("soldier") != null}");
Engine.Frame(0.2f);
Console.WriteLine($"; after 2.6 s {Find("prop") != null}, {Find("soldier") != null}");

Secen1();
Admob.Instance().banners.Add("gamePlay");
Engine.Frame(0.02f);
Enter("failZone");
Engine.Frame(0.02f);
Console.WriteLine($"6. secen1 failed -> fail panel {On("levelfail")}, audio paused {AudioListener.pause}, banners [{string.Join(", ", Admob.Instance().banners)}], interstitials Heyzap {HZInterstitialAd.shown} Unity {Advertisement.shown}, timeScale {Time.timeScale}, arrow gone {Find("arrow") == null}");

LevelSelection();
Engine.Frame(0.02f);
Console.WriteLine($"7. level selection again -> lock2 shown {On("lock2")}");
