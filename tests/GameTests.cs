/*
 * Tests that build each scene with Scenes, move time only through the seconds given to
 * Engine.Frame, and check the objects, saved values and ad counters the scripts leave behind. Most
 * tests run one frame first, so each behaviour's Start has run before buttons or contacts. Timed
 * behaviour is pinned by splitting time into frames that end just before and just after the
 * expected moment.
 */
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The engine stand-in's state is static: one class, so the tests run one at a time, each from a clean start.
public class GameTests
{
	public GameTests()
	{
		// Loading a null level marks every object due now, and the zero-second frame removes them
		// all. The lines after reset the other static values the scripts change. Main2.sound,
		// GameManager2.index and HZInterstitialAd.available are not reset here.
		Application.LoadLevel(null);
		Engine.Frame(0);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Admob.Instance().banners.Clear();
		HZInterstitialAd.shown = Advertisement.shown = 0;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.01f);
		Assert.Equal(expected.y, actual.y, 0.01f);
		Assert.Equal(expected.z, actual.z, 0.01f);
	}

	/// <summary>
	/// The rotation applied to +z, the way the object faces. For example, LookRotation((0, 0, -1))
	/// is a 180-degree yaw and gives (0, 0, -1).
	/// </summary>
	static Vector3 Forward(string name) => Find(name).transform.rotation * new Vector3(0, 0, 1);

	[Fact]
	public void Privacy_DeclineShowsTheNoticeFor4Seconds_AcceptLoadsMain()
	{
		Privacy();
		Engine.Frame(0.1f);
		Get<PrivacyPolicy>("privacy").Decline();
		Assert.True(On("declinePanel"));
		// Decline came at 0.1 s. The notice is still up 3.8 s later and gone 0.3 s after that, so
		// it lasts between 3.8 and 4.1 s.
		Engine.Frame(3.8f);
		Assert.True(On("declinePanel"));
		Engine.Frame(0.3f);
		Assert.False(On("declinePanel"));
		Get<PrivacyPolicy>("privacy").Accept();
		Assert.Equal(1, PlayerPrefs.GetInt("accept"));
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void Privacy_StartStaysWithoutConsent_LoadsMainWithIt()
	{
		Privacy();
		Engine.Frame(0.1f);
		Assert.False(On("black"));
		Assert.Equal("Privacy", Application.loadedLevelName);
		PlayerPrefs.SetInt("accept", 1);
		Privacy();
		// Taken before the frame, because that frame loads Main and so removes this object from
		// the lookup.
		var black = Find("black");
		Engine.Frame(0.1f);
		Assert.True(black.activeSelf);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void Sound_OnByDefault_SwitchedOffInTheMenu_PausesAudioInTheLevel()
	{
		Assert.True(Main2.sound);
		Menu();
		Get<Main2>("menu").Sound();
		Assert.False(Main2.sound);
		// Cleared so the true checked next can come only from building the level. No frame runs;
		// it is set while the components are added and their Awake runs.
		AudioListener.pause = false;
		Secen1();
		Assert.True(AudioListener.pause);
		Menu();
		// Switching back restores the static sound for the tests that follow.
		Get<Main2>("menu").Sound();
		Assert.True(Main2.sound);
	}

	[Fact]
	public void MenuCamera_OrbitsTheTargetAboutX_At50DegreesASecond_LookingAtIt()
	{
		Menu();
		Engine.Frame(1);
		// One second at 50 degrees about x turns (0, 0, -10) into (0, 10 sin 50, -10 cos 50), that
		// is (0, 7.66, -6.43). The camera then faces the truck at the origin.
		Near(new Vector3(0, 7.66f, -6.43f), Find("menuCamera").transform.position);
		Near(new Vector3(0, -0.766f, 0.643f), Forward("menuCamera"));
	}

	[Fact]
	public void TruckColour_ShowsTheChosenTexture_WrapsAtBothEnds_SelectSavesIt()
	{
		TruckColor();
		Engine.Frame(0.1f);
		var colour = Get<truckbackcolor>("truckColor");
		var material = Get<MeshRenderer>("TruckBack").material;
		Assert.Equal("colour0", material.mainTexture.name);
		// Previous from colour0 wraps to colour3. Two Nexts then go 3, 0, 1, and Select saves 1.
		colour.PreviousTruckcolor();
		Engine.Frame(0.1f);
		Assert.Equal("colour3", material.mainTexture.name);
		colour.NextTruckcolor();
		colour.NextTruckcolor();
		Engine.Frame(0.1f);
		Assert.Equal("colour1", material.mainTexture.name);
		colour.Select();
		Assert.Equal(1, PlayerPrefs.GetInt("TruckColor2"));
		Assert.Equal("LevelSelectionscroll", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelection_LocksUnlessSavedAs1_StepsAndWrapsPanels_LoadsLevels()
	{
		PlayerPrefs.SetInt("lvl2", 1);
		// Only the value 1 unlocks: lvl2 = 1 hides lock2, while lvl3 = 2 leaves lock3 shown.
		PlayerPrefs.SetInt("lvl3", 2);
		LevelSelection();
		Engine.Frame(0.1f);
		Assert.Equal("lock3, lock4, lock5, lock6, lock7, lock8, lock9, lock10", Shown("lock2", "lock3", "lock4", "lock5", "lock6", "lock7", "lock8", "lock9", "lock10"));
		Assert.Equal("panel0", Shown("panel0", "panel1"));
		var selection = Get<lvlSelection>("levelSelection");
		selection.Next();
		Engine.Frame(0.1f);
		Assert.Equal("panel1", Shown("panel0", "panel1"));
		selection.Previous();
		Engine.Frame(0.1f);
		Assert.Equal("panel0", Shown("panel0", "panel1"));
		// Ten Nexts from panel0 go round all ten panels back to panel0. One Previous from there
		// wraps to panel9.
		for (int i = 0; i < 10; i++)
		{
			selection.Next();
			Engine.Frame(0.1f);
		}
		Engine.Frame(0.1f);
		Assert.Equal("panel0", Shown("panel0", "panel9"));
		selection.Previous();
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.Equal("panel9", Shown("panel0", "panel9"));
		selection.Back();
		Assert.Equal("Main", Application.loadedLevelName);
		selection.Levels("secen3");
		Assert.Equal("secen3", Application.loadedLevelName);
	}

	[Fact]
	public void GearButtons_StartInDrive_ReverseAndBack()
	{
		Secen1();
		Engine.Frame(0.1f);
		Assert.Equal("btnDrive, gas", Shown(Gears));
		Assert.Equal("PlaneLightOFF, PlaneLightOFF (1)", Shown(Lights));
		Get<Btn>("gears").R();
		Assert.Equal("btnReverse, brake", Shown(Gears));
		Assert.Equal("PlaneLightON, PlaneLightON (1)", Shown(Lights));
		Get<Btn>("gears").D();
		Assert.Equal("btnDrive, gas", Shown(Gears));
		Assert.Equal("PlaneLightOFF, PlaneLightOFF (1)", Shown(Lights));
	}

	[Fact]
	public void BrakeLights_OnAndOff()
	{
		Secen1();
		Engine.Frame(0.1f);
		Assert.Equal("PlaneLightOFFBrakeR, PlaneLightOFFBrakeL", Shown(BrakeLights));
		Get<brakelight>("brakeLights").On();
		Assert.Equal("BrakeONright, BrakeONLeft", Shown(BrakeLights));
		Get<brakelight>("brakeLights").OFF();
		Assert.Equal("PlaneLightOFFBrakeR, PlaneLightOFFBrakeL", Shown(BrakeLights));
	}

	[Fact]
	public void PickUp_TruckFrozen_EscortsWalkToIt_CubecContactLoadsThePrisoner()
	{
		Secen1();
		Engine.Frame(0.1f);
		Enter("pickup");
		// The truck freezes and the walker starts walking on entry, before any frame.
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("truck").constraints);
		Assert.True(Get<Animator>("walker").GetBool("Walk"));
		Engine.Frame(1);
		Assert.True(Get<Camera>("Camera").enabled);
		Assert.False(Get<Camera>("rccCamera").enabled);
		// In one second the walker goes from (0, 0, 3) to (0, 0, 2), facing -z toward the truck.
		// prisonerA moves 1 unit from (1, 0, 4) along (-1, 0, -4)/√17, to about (0.757, 0, 3.03).
		Near(new Vector3(0, 0, 2), Find("walker").transform.position);
		Near(new Vector3(0, 0, -1), Forward("walker"));
		Near(new Vector3(0.757f, 0, 3.03f), Find("prisonerA").transform.position);
		Assert.True(Get<Animator>("prisonerA").GetBool("Walk"));
		Touch("walker", "Cubetruck");
		// The frame lets the walker, PointRed and pickupPoint2 be removed at its end.
		Engine.Frame(0.1f);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("truck").constraints);
		Assert.True(Get<Camera>("rccCamera").enabled);
		Assert.False(Get<Camera>("Camera").enabled);
		Assert.Equal("Marine_Troop_rifle (1), Prisoner_02 (1)", Shown("Marine_Troop_rifle (1)", "Prisoner_02 (1)"));
		Assert.Null(Find("walker"));
		Assert.Null(Find("PointRed"));
		Assert.Null(Find("pickupPoint2"));
		Assert.False(characterMove.move);
	}

	[Fact]
	public void PickUp_OtherCollidersAndContactsChangeNothing()
	{
		Secen1();
		Engine.Frame(0.1f);
		Enter("pickup", "prop");
		Engine.Frame(1);
		Near(new Vector3(0, 0, 3), Find("walker").transform.position);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("truck").constraints);
		Enter("pickup");
		// Neither the prop entering nor a touch on the truck itself, which is not tagged Cubec,
		// ends or starts anything that matters here. The walker stays and the riders stay hidden.
		Touch("walker", "truck");
		Engine.Frame(0.1f);
		Assert.NotNull(Find("walker"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("truck").constraints);
		Assert.Equal("", Shown("Marine_Troop_rifle (1)", "Prisoner_02 (1)"));
	}

	[Fact]
	public void WalkIn_StandsUntilTheTruckEnters_ThenWalksToTheCubeFacingIt()
	{
		Secen1();
		Engine.Frame(1);
		Near(new Vector3(10, 0, 0), Find("walkInCharacter").transform.position);
		Assert.False(Get<Animator>("walkInCharacter").GetBool("Walk"));
		Enter("walkIn");
		Assert.True(Get<Animator>("walkInCharacter").GetBool("Walk"));
		Engine.Frame(1);
		// The cube is 5 units from (10, 0, 0), along (0.6, 0, 0.8). After 1 s the character has
		// gone 1 unit, to (10.6, 0, 0.8), facing that way.
		Near(new Vector3(10.6f, 0, 0.8f), Find("walkInCharacter").transform.position);
		Near(new Vector3(0.6f, 0, 0.8f), Forward("walkInCharacter"));
	}

	[Fact]
	public void DropOff_SpawnsThePrisonerAtTheMarker_CountsTwo_RemovesTheTriggerAtZero()
	{
		Secen1();
		Engine.Frame(0.1f);
		Assert.Equal("2", Get<Text>("prisonerCount").text);
		Enter("drop");
		Engine.Frame(0.1f);
		// The copy takes the marker's place and turn exactly. Of the three objects only nextcube
		// stays shown, and the count drops from 2 to 0.
		Assert.Equal(Find("cubeprisoner").transform.position, Find("Prisoner(Clone)").transform.position);
		Assert.Equal(Find("cubeprisoner").transform.rotation, Find("Prisoner(Clone)").transform.rotation);
		Assert.Equal("nextcube", Shown("cubeprisoner", "character2", "nextcube"));
		Assert.Equal("0", Get<Text>("prisonerCount").text);
		Assert.Null(Find("drop"));
	}

	[Fact]
	public void DropOff_OtherCollidersDontCount_ACountThatSkipsZeroKeepsTheTrigger()
	{
		Secen1();
		var count = Get<DecrementPrisoner>("drop");
		// Each truck entry lowers the count by 2, so 3 goes to 1 and then to -1, never equal to 0,
		// and the drop object stays.
		count.Pleft = 3;
		Enter("drop", "prop");
		Assert.Equal(3, count.Pleft);
		Assert.False(On("nextcube"));
		Enter("drop");
		Enter("drop");
		Engine.Frame(0.1f);
		Assert.Equal(-1, count.Pleft);
		Assert.NotNull(Find("drop"));
	}

	[Fact]
	public void LevelComplete_NotAtIndexEqualToPoints_AboveItShowsAndUnlocksTheNextLevel()
	{
		Secen1();
		Engine.Frame(0.1f);
		// An index equal to the three points is not enough. Two frames pass before each check.
		GameManager2.index = 3;
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.False(On("lvlComplete"));
		Assert.Equal(0, PlayerPrefs.GetInt("lvl2"));
		GameManager2.index = 4;
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.True(On("lvlComplete"));
		// The lvl2 saved on completion hides lock2 in the next level selection.
		LevelSelection();
		Engine.Frame(0.1f);
		Assert.False(On("lock2"));
	}

	[Fact]
	public void LevelFail_ShowsThePanel_OneHeyzapAdAtMost_StopsTime()
	{
		Secen1();
		Admob.Instance().banners.Add("gamePlay");
		Engine.Frame(0.1f);
		Enter("failZone");
		Engine.Frame(0.1f);
		Assert.True(On("levelfail"));
		Assert.True(AudioListener.pause);
		Assert.Equal(new[] { "lvlfail1" }, Admob.Instance().banners);
		Assert.Equal(1, HZInterstitialAd.shown);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Find("arrow"));
		// A second entry shows no further ad from either network.
		Enter("failZone");
		Assert.Equal(1, HZInterstitialAd.shown);
		Assert.Equal(0, Advertisement.shown);
	}

	[Fact]
	public void LevelFail_WithAdsRemovedShowsNone_WithoutHeyzapShowsUnityAds()
	{
		PlayerPrefs.SetInt("ads", 1);
		Secen1();
		Engine.Frame(0.1f);
		Enter("failZone");
		Assert.Empty(Admob.Instance().banners);
		Assert.Equal(0, HZInterstitialAd.shown + Advertisement.shown);
		PlayerPrefs.SetInt("ads", 0);
		Secen1();
		Engine.Frame(0.1f);
		// Cleared after the frame, so Heyzap has nothing to show whatever the level did on
		// starting. The fail then shows Unity Ads instead.
		HZInterstitialAd.available = false;
		Enter("failZone");
		Assert.Equal(0, HZInterstitialAd.shown);
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void Cleanup_AnyHitRemovesTheObject2Point5SecondsAfterTheFirst()
	{
		Secen1();
		Engine.Frame(0.1f);
		Touch("prop", "truck");
		// The soldier reacts to a hit by the walker too, not only by the truck.
		Touch("soldier", "walker");
		Engine.Frame(1);
		// Second hits 1 s later do not move the removal, because Destroy keeps the first due time.
		// Both objects remain 2.4 s after the first hit and are gone at 2.6 s.
		Touch("prop", "truck");
		Touch("soldier", "walker");
		Engine.Frame(1.4f);
		Assert.NotNull(Find("prop"));
		Assert.NotNull(Find("soldier"));
		Engine.Frame(0.2f);
		Assert.Null(Find("prop"));
		Assert.Null(Find("soldier"));
	}
}
