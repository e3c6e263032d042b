// The start: plays the game through the stand-in engine, doing the engine's part, and prints a line a step.
using System;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using static Scenes;

Privacy();
// A frame with some time in it runs each new behaviour's Start before any button is pressed.
Engine.Frame(0.02f);
Get<PrivacyPolicy>("privacy").Decline();
Say($"1. privacy: Decline -> notice shown {On("declinePanel")}");
// Decline came one frame earlier, and 4.1 s carries the run past the window the tests allow: still
// shown 3.8 s after Decline, gone by 4.1 s.
Engine.Frame(4.1f);
Say($"   4.1 s later -> notice shown {On("declinePanel")}");
Get<PrivacyPolicy>("privacy").Accept();
Say($"   Accept -> accept = {PlayerPrefs.GetInt("accept")}, level {Application.loadedLevelName}");
Privacy();
// The reference is taken before the frame because that frame loads Main (as the tests expect once
// accept is saved). Loading Main removes every object of this scene at the frame's end, so Find
// would then give null.
var black = Find("black");
Engine.Frame(0.02f);
Say($"   second start -> black shown {black.activeSelf}, level {Application.loadedLevelName}");

Menu();
// Sixty frames of 0.05 s make 3 s. At the tests' 50 degrees a second about x, that is 150 degrees,
// so the camera should print near (0.00, 5.00, 8.66).
for (int i = 0; i < 60; i++) Engine.Frame(0.05f);
Say($"2. menu: the camera 10 from the truck at the origin -> after 3 s at {At("menuCamera")}");
Get<Main2>("menu").Sound();
Say($"   sound switched -> sound {Main2.sound}, audio paused {AudioListener.pause}");
// Switching twice puts the static sound back on, as it started. The value outlives the scenes, and
// step 6 reads it again.
Get<Main2>("menu").Sound();
Say($"   switched again -> sound {Main2.sound}, audio paused {AudioListener.pause}");

TruckColor();
var colour = Get<truckbackcolor>("truckColor");
var shown = "";
// The empty first action records the starting texture. With four textures that wrap at both ends,
// the index runs 0, 1, 2, 1, 0, 3, so the line should read colour0 colour1 colour2 colour1 colour0
// colour3.
foreach (var click in new Action[] { () => { }, colour.NextTruckcolor, colour.NextTruckcolor, colour.PreviousTruckcolor, colour.PreviousTruckcolor, colour.PreviousTruckcolor })
{
	click();
	// The texture is read only after a frame, as the tests do after each click.
	Engine.Frame(0.02f);
	shown += " " + Get<MeshRenderer>("TruckBack").material.mainTexture.name;
}
// Select saves the index shown last, 3 here, and loads LevelSelectionscroll.
colour.Select();
Say($"3. truck colour: start, Next x2, Previous x3 ->{shown}; Select -> TruckColor2 = {PlayerPrefs.GetInt("TruckColor2")}, level {Application.loadedLevelName}");

LevelSelection();
var selection = Get<lvlSelection>("levelSelection");
var panels = Enumerable.Range(0, 10).Select(i => "panel" + i).ToArray();
// Range(2, 9) gives lock2 to lock10, the nine locks Scenes sets. No level is saved yet, so all
// nine should show.
var locks = Enumerable.Range(2, 9).Select(i => "lock" + i).ToArray();
Engine.Frame(0.02f);
Say($"4. level selection: shown {Shown(locks)}, {Shown(panels)}");
selection.Next();
Engine.Frame(0.02f);
Say($"   Next -> {Shown(panels)}");
selection.Previous();
Engine.Frame(0.02f);
Say($"   Previous -> {Shown(panels)}");
selection.Levels("secen1");
Say($"   Levels(\"secen1\") -> level {Application.loadedLevelName}");

Secen1();
Engine.Frame(0.02f);
var gears = Gears.Concat(Lights).ToArray();
Get<Btn>("gears").R();
Say($"5. secen1: R -> shown {Shown(gears)}");
Get<Btn>("gears").D();
Say($"   D -> shown {Shown(gears)}");
Get<brakelight>("brakeLights").On();
Say($"   brake On -> shown {Shown(BrakeLights)}");
Get<brakelight>("brakeLights").OFF();
Say($"   brake OFF -> shown {Shown(BrakeLights)}");
Enter("pickup");
int frames = 0;
// The walker starts at z = 3 and heads for the truck at the origin, 1 unit a second in the tests,
// so the loop should stop after about 3 s.
for (; Find("walker").transform.position.z > 0.001f; frames++) Engine.Frame(0.1f);
Say($"   pick-up entered -> truck {Get<Rigidbody>("truck").constraints}, animation camera {Get<Camera>("Camera").enabled}, walker walking {Get<Animator>("walker").GetBool("Walk")} at the truck after {frames * 0.1f:0.0} s");
Touch("walker", "Cubetruck");
// The frame lets the removals caused by the contact take effect, so Find gives null for the walker
// and PointRed.
Engine.Frame(0.1f);
Say($"   walker touches Cubec -> truck {Get<Rigidbody>("truck").constraints}, driving camera {Get<Camera>("rccCamera").enabled}, riding {Shown("Marine_Troop_rifle (1)", "Prisoner_02 (1)")}, walker and points gone {Find("walker") == null && Find("PointRed") == null}");
Enter("walkIn");
Engine.Frame(1);
Say($"   walk-in entered, 1 s later -> character at {At("walkInCharacter")} toward {At("walkInCube")}, walking {Get<Animator>("walkInCharacter").GetBool("Walk")}");
// The count text was set in the frames since the level was built; the tests expect "2".
Say($"   drop point -> count {Get<UnityEngine.UI.Text>("prisonerCount").text}");
Enter("drop");
Engine.Frame(0.02f);
Say($"   entered -> copy at {At("Prisoner(Clone)")}, shown {Shown("cubeprisoner", "character2", "nextcube")}, count {Get<UnityEngine.UI.Text>("prisonerCount").text}, trigger gone {Find("drop") == null}");
// Two frames follow, as in the tests: an index of 3, equal to the number of points, does not
// complete the level, but 4 does. The lvl2 saved here hides lock2 in step 7.
GameManager2.index = 4;
Engine.Frame(0.02f);
Engine.Frame(0.02f);
Say($"   index 4 of 3 points -> level complete {On("lvlComplete")}, lvl2 = {PlayerPrefs.GetInt("lvl2")}");
Touch("prop", "truck");
Touch("soldier", "truck");
// Both objects go 2.5 s after their first hit, so they are still there at 2.4 s and gone 0.2 s
// later.
Engine.Frame(2.4f);
Say($"   prop and soldier hit -> 2.4 s later there {Find("prop") != null && Find("soldier") != null}");
Engine.Frame(0.2f);
Say($"   2.6 s later there {Find("prop") != null || Find("soldier") != null}");

Secen1();
// A banner added by hand shows whether failing replaces it; the tests expect only lvlfail1
// afterwards.
Admob.Instance().banners.Add("gamePlay");
Engine.Frame(0.02f);
Enter("failZone");
Engine.Frame(0.02f);
Say($"6. secen1 failed -> fail panel {On("levelfail")}, audio paused {AudioListener.pause}, banners {string.Join(", ", Admob.Instance().banners)}, interstitials Heyzap {HZInterstitialAd.shown} Unity {Advertisement.shown}, timeScale {Time.timeScale}, arrow gone {Find("arrow") == null}");

LevelSelection();
Engine.Frame(0.02f);
// The fail left timeScale at 0, so this frame adds no time, yet it still runs Start and the
// removals already due. The lvl2 saved in step 5 is still held in PlayerPrefs for the run.
Say($"7. level selection again -> lock2 shown {On("lock2")}");

static void Say(string line) => Console.WriteLine(line);
