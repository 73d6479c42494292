/*
 * Xunit tests cover the menu-side scripts: a splash timer, the stage menu with its locks and
 * buttons, the in-app store and the in-game pause manager. Each test builds the named objects a
 * component looks up and steps the simulated host. It then reads results from PlayerPrefs keys,
 * enabled flags, Time.timeScale, Application.loadedLevelName and Application.quitRequested.
 * PlayerPrefs carry the shared state: SavedLevel and OpenAllStages drive the menu locks, and the
 * store writes the ammunition totals and the FullLife, OpenAllStages and FullOption flags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class SplashTests : Scene
	{
		[Fact]
		public void MyUiIsAskedForAfterThreeSecondsOfGameTimeOnly()
		{
			Make<TimeToGoNextLeve>("Splash");
			// With timeScale 0, five seconds pass without a load, so the delay runs on scaled
			// time. After 2.9 more seconds nothing loads; after 3.1, My_UI does.
			Time.timeScale = 0;
			Host.Run(5);
			Assert.Equal("", Application.loadedLevelName);
			Time.timeScale = 1;
			Host.Run(2.9f);
			Assert.Equal("", Application.loadedLevelName);
			Host.Run(0.2f);
			Assert.Equal("My_UI", Application.loadedLevelName);
		}
	}

	public class MainMenuTests : Scene
	{
		ChangeLevelUI menu;
		GameObject loading;

		void Build()
		{
			// Twelve lock images, stage_1Locked to stage_12Locked, and an inactive loading screen
			// handed to the loader. One frame then runs so the menu reads PlayerPrefs and sets the
			// locks.
			for (int n = 1; n <= 12; n++) Make<Image>("stage_" + n + "Locked");
			loading = Make("LoadingScreen");
			loading.SetActive(false);
			Make<LoadingScreen46>("Loader").loadingScreen = loading;
			menu = Make<ChangeLevelUI>("Menu");
			Host.Frame();
		}

		/// <summary>
		/// Enabled flag of each lock in stage order, where true means locked.
		/// </summary>
		static bool[] Locks() => Enumerable.Range(1, 12).Select(n => GameObject.Find("stage_" + n + "Locked").GetComponent<Image>().enabled).ToArray();

		[Fact]
		public void LocksFollowSavedLevelAndAReachedStageLoadsBehindTheLoadingScreen()
		{
			PlayerPrefs.SetInt("SavedLevel", 4);
			Build();
			// SavedLevel 4 leaves stages 1 to 4 open and 5 to 12 locked. Loading the reached stage
			// 4 gives stage_4 and activates the loading screen.
			Assert.Equal(Enumerable.Range(1, 12).Select(n => n > 4), Locks());
			menu.LoadLevel(4);
			Assert.Equal("stage_4", Application.loadedLevelName);
			Assert.True(loading.activeSelf);
		}

		// Each menu button asks for its scene; the reset dialog shows and hides; reset and quit.
		[Fact]
		public void ButtonsAskForTheirScenesAndTheResetDialogShowsAndHides()
		{
			Build();
			foreach ((string button, string scene) in new[] { ("Btn_start", "StageBuy"), ("about_us_main", "about_us"), ("Btn_rahnama", "rahnama"),
				("Btn_sazandegan", "sazandegan"), ("Btn_paus", "Pause_scene"), ("Btn_main_munu", "MY_UI"), ("Btn_Stages", "stages_UI") })
			{
				// Each button is a public method looked up by name through reflection, so a
				// renamed method makes GetMethod return null and Invoke throw.
				typeof(ChangeLevelUI).GetMethod(button).Invoke(menu, null);
				Assert.Equal(scene, Application.loadedLevelName);
			}
			Behaviour[] dialog = { Make<Image>("PanelReset"), Make<Text>("TextResetKadr"), Make<Image>("ButtonOkReset"), Make<Image>("ButtonCancelReset") };
			menu.Show_Kadr_Confirm_Reset();
			Assert.All(dialog, d => Assert.True(d.enabled));
			menu.Cancel_Kadr_Confirm_Reset();
			Assert.All(dialog, d => Assert.False(d.enabled));
			// The last button already loaded stages_UI; clearing the name makes the reset's own
			// load visible.
			Application.loadedLevelName = "";
			PlayerPrefs.SetInt("SavedLevel", 5);
			// The reset drops SavedLevel from 5 to 1, sets NewLevel1Save to 1 and loads stages_UI.
			menu.ResetAllLevels();
			Assert.Equal(1, PlayerPrefs.GetInt("NewLevel1Save"));
			Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel"));
			Assert.Equal("stages_UI", Application.loadedLevelName);
			menu.Btn_quit();
			Assert.True(Application.quitRequested);
		}

		// Only the exact "True" opens all; a first run stores SavedLevel 1 and leaves the locks as they were.
		[Fact]
		public void OpenAllStagesOpensAllTwelveAndAFirstRunOnlyStoresSavedLevel()
		{
			// Lowercase "true" opens nothing, so every lock image stays enabled. Host.Reset then
			// gives the second build a fresh scene.
			PlayerPrefs.SetString("OpenAllStages", "true");
			Build();
			Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel"));
			Assert.All(Locks(), Assert.True);
			Host.Reset();
			PlayerPrefs.SetInt("SavedLevel", 2);
			// The exact string True raises SavedLevel from 2 to 12 and hides every lock.
			PlayerPrefs.SetString("OpenAllStages", "True");
			Build();
			Assert.Equal(12, PlayerPrefs.GetInt("SavedLevel"));
			Assert.All(Locks(), Assert.False);
		}

		[Fact]
		public void AnUnreachedStageIsRefusedAndStageOneIsAlwaysOpen()
		{
			PlayerPrefs.SetInt("SavedLevel", 2);
			Build();
			// Stage 3 is beyond SavedLevel 2, so no scene name is set and the loading screen stays
			// off. With every key deleted, stage 1 still loads.
			menu.LoadLevel(3);
			Assert.Equal("", Application.loadedLevelName);
			Assert.False(loading.activeSelf);
			PlayerPrefs.DeleteAll();
			menu.LoadLevel(1);
			Assert.Equal("stage_1", Application.loadedLevelName);
			Assert.True(loading.activeSelf);
		}
	}

	public class StoreTests : Scene
	{
		InAppStore store;
		Text note;

		/// <summary>
		/// A purchase of product p&lt;i&gt;, matching the ids given in Build.
		/// </summary>
		static Purchase Paid(int i) => new Purchase { productId = "p" + i };
		static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
		/// <summary>
		/// Every key the store may write; the unpaid checks require that none of them exists.
		/// </summary>
		static readonly string[] Kept = { "FullLife", "OpenAllStages", "FullOption", "Bullets", "Rockets", "Missiles", "JoyMissiles" };

		void Build()
		{
			store = Make<InAppStore>("Store");
			// Six products, p0 to p5: 2, 3 and 4 are consumable, the rest non-consumable.
			// StringArray supplies one note per index.
			store.products = Enumerable.Range(0, 6).Select(i => new Product { productId = "p" + i,
				type = i >= 2 && i <= 4 ? Product.ProductType.Consumable : Product.ProductType.NonConsumable }).ToArray();
			note = Make<Text>("NoteTxt");
			note.gameObject.AddComponent<StringArray>().Notes = Enumerable.Range(0, 6).Select(i => "note " + i).ToArray();
			foreach (string label in new[] { "txtbullet", "textrocket", "textmissile" }) Make<Text>(label);
			Host.Frame();
		}

		[Fact]
		public void ChosenProductShowsItsNoteUnpaidChangesNothingAndPaidAddsTheAmmunition()
		{
			Build();
			store.PelvoroChangeProductIndex(4);
			Assert.Equal("note 4", note.text);
			// Starting purchases without a success callback writes no reward key.
			store.SajadpurchaseProduct();
			store.purchaseProduct(0);
			Assert.DoesNotContain(Kept, PlayerPrefs.HasKey);
			// Paid consumables 2, 3 and 4 add 5000 bullets, 2000 rockets and 4000 missiles, shown
			// in the three labels, and replace the chosen note.
			for (int i = 2; i <= 4; i++) store.purchasedSuccessful(Paid(i));
			Assert.Equal(new[] { "5000", "2000", "4000" }, new[] { Label("txtbullet"), Label("textrocket"), Label("textmissile") });
			Assert.NotEqual("note 4", note.text);
		}

		// Rewards add to the saved totals; product 0, 1 and 5 give their flags, 5 gives everything.
		[Fact]
		public void EachPaidProductGrantsItsRewardOnTopOfTheSavedTotals()
		{
			Build();
			PlayerPrefs.SetInt("Bullets", 7);
			// Rewards add to what is saved: 7 + 5000 = 5007 bullets.
			store.purchasedSuccessful(Paid(2));
			Assert.Equal(5007, PlayerPrefs.GetInt("Bullets"));
			store.purchasedSuccessful(Paid(0));
			Assert.Equal("True", PlayerPrefs.GetString("FullLife"));
			Assert.False(PlayerPrefs.HasKey("OpenAllStages"));
			store.purchasedSuccessful(Paid(1));
			Assert.Equal("True", PlayerPrefs.GetString("OpenAllStages"));
			store.purchasedSuccessful(Paid(5));
			Assert.Equal("True", PlayerPrefs.GetString("FullOption"));
			// Product 5 adds 99999 to each total: 5007 + 99999 = 105006 bullets, and 99999 for
			// each of the others, which start from zero. The missile label reads 199998 while
			// Missiles holds 99999.
			Assert.Equal(new[] { 105006, 99999, 99999, 99999 }, new[] { "Bullets", "Rockets", "Missiles", "JoyMissiles" }.Select(k => PlayerPrefs.GetInt(k)));
			Assert.Equal("199998", Label("textmissile"));
		}

		// The stand-in's inventory check grants nothing; a restore re-grants 0, 1 and 5 and throws on the rest.
		[Fact]
		public void RestoreRegrantsOnlyNonConsumablesAndAnUnknownProductThrows()
		{
			Build();
			store.checkIfUserHasProduct(5);
			Assert.DoesNotContain(Kept, PlayerPrefs.HasKey);
			store.userHasThisProduct(Paid(1));
			Assert.Equal("True", PlayerPrefs.GetString("OpenAllStages"));
			Assert.False(PlayerPrefs.HasKey("FullLife"));
			store.userHasThisProduct(Paid(5));
			Assert.Equal(new[] { "True", "True" }, new[] { PlayerPrefs.GetString("FullLife"), PlayerPrefs.GetString("FullOption") });
			// Restoring consumable p2 or unknown p9 throws UnassignedReferenceException, and p9
			// throws on purchase too. Nothing is added to Bullets or to the bullet label.
			Assert.Throws<UnassignedReferenceException>(() => store.userHasThisProduct(Paid(2)));
			Assert.Throws<UnassignedReferenceException>(() => store.userHasThisProduct(Paid(9)));
			Assert.Throws<UnassignedReferenceException>(() => store.purchasedSuccessful(Paid(9)));
			Assert.False(PlayerPrefs.HasKey("Bullets"));
			Assert.Equal("", Label("txtbullet"));
		}
	}

	public class PauseTests : Scene
	{
		PauseManager pause;
		Canvas canvas;
		Behaviour joystick, radar, targetLock;

		void Build()
		{
			// Pause canvas hidden, joystick, radar and TargetLock created, then one frame so the
			// manager finds them.
			pause = Make<PauseManager>("PauseManager");
			canvas = Make<Canvas>("Canvas_Pause");
			canvas.enabled = false;
			joystick = Make<JoystickCircle>("JoySickCirShower");
			radar = Make<PelvoroDrawRadar>("RadarShower");
			targetLock = radar.gameObject.AddComponent<TargetLock>();
			Host.Frame();
		}

		void Expect(bool shown, bool controls)
		{
			// A shown menu means timeScale 0 and a hidden one means 1, and the joystick and
			// TargetLock must match controls. The radar is left out because it follows its own
			// toggle.
			Assert.Equal(shown, canvas.enabled);
			Assert.Equal(shown ? 0 : 1, Time.timeScale);
			Assert.True(new[] { joystick, targetLock }.All(b => b.enabled == controls));
		}

		[Fact]
		public void EscapePausesWithTheMenuShownAndResumesWithItHidden()
		{
			Build();
			// Escape toggles the pause. The first press shows the menu and stops time with the
			// controls left on; the second hides it and resumes.
			Input.PressKey(KeyCode.Escape);
			Host.Frame();
			Expect(true, true);
			Input.PressKey(KeyCode.Escape);
			Host.Frame();
			Expect(false, true);
			pause.GoToMainMennu();
			Assert.Equal("stages_UI", Application.loadedLevelName);
			pause.Quit();
			Assert.True(Application.quitRequested);
		}

		// MainPause and the tutorial pause switch the controls off; the tutorial pause also toggles its options text.
		[Fact]
		public void MainPauseAndTutorialPauseToggleMenuAndTimeWithTheControlsOff()
		{
			Build();
			Text options = Make<Text>("TextOnOffOptions");
			// MainPause shows the menu, stops time and turns the joystick, TargetLock and radar
			// off.
			pause.MainPause();
			Expect(true, false);
			Assert.False(radar.enabled);
			// Each tutorial pause call flips the menu, the time scale and the options text, and
			// the controls stay off both ways.
			pause.MainPause_In_Amoozeshi();
			Expect(false, false);
			Assert.False(options.enabled);
			pause.MainPause_In_Amoozeshi();
			Expect(true, false);
			Assert.True(options.enabled);
		}

		// Continue turns the controls back on, with the radar and statistics following their toggles.
		[Fact]
		public void ContinueFollowsTheOptionTogglesAndMuteSwitchesTheTankAudio()
		{
			Build();
			Image[] amar = { Make<Image>("BtnSlider"), Make<Image>("Panel_Amar") };
			// AmarEnable during the pause turns the statistics on while the radar toggle is off.
			// Continue then resumes with the radar off and BtnSlider and Panel_Amar shown.
			pause.MainPause();
			pause.AmarEnable();
			pause.MainPauseInContinue();
			Expect(false, true);
			Assert.False(radar.enabled);
			Assert.All(amar, a => Assert.True(a.enabled));
			pause.RadarEnable();
			pause.AmarEnable();
			// A second Continue with no MainPause between brings the menu back and stops time, but
			// keeps the controls on. The radar and statistics again follow their toggles: radar
			// on, statistics off.
			pause.MainPauseInContinue();
			Expect(true, true);
			Assert.True(radar.enabled);
			Assert.All(amar, a => Assert.False(a.enabled));
			pause.Blood_On_Screen();
			pause.Shoar_Ha();
			// After one call each, BloodOnScreen is true and Shoarha is false.
			Assert.True(pause.BloodOnScreen && !pause.Shoarha);

			AudioSource audio = Make<AudioSource>("ShooterTankPowerFire");
			// Mute switches off the AudioSource on the ShooterTankPowerFire object, and a second
			// call switches it on again.
			pause.Mute();
			Assert.False(audio.enabled);
			pause.Mute();
			Assert.True(audio.enabled);
		}
	}
}
