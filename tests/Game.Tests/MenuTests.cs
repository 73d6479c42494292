/*
 * Tests the stage-select screen. A Stages component named StagesManager gets its TXT_stage_,
 * IMG_stage_ and stage_ button fields filled by reflection, and one host frame runs. The tests
 * then read Selected_Level, the IsLevelActived pref, the Lock_Main_Page image and which labels and
 * images are active. The first test has stages 1 and 2 unlocked through NewLevelNSave prefs and
 * the second has none.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class StageSelectTests : Scene
	{
		Stages stages;

		/// <summary>
		/// The Demo stage gets a text and an image object but no button; both tests set PlayerPrefs
		/// before calling this, so the prefs are in place before Host.Frame runs.
		/// </summary>
		void Build()
		{
			stages = Make<Stages>("StagesManager");
			foreach (string field in new[] { "Demo", "1", "2", "3", "4", "5", "6", "7", "8", "9" })
			{
				typeof(Stages).GetField("TXT_stage_" + field).SetValue(stages, Make("TXT_stage_" + field));
				typeof(Stages).GetField("IMG_stage_" + field).SetValue(stages, Make("IMG_stage_" + field));
				if (field != "Demo") typeof(Stages).GetField("stage_" + field).SetValue(stages, Make<Button>("stage_" + field));
			}
			Make<Image>("Lock_Main_Page");
			Host.Frame();
		}

		[Fact]
		public void EntryShowsTheFurthestUnlockedStageAndATapSelectsIt()
		{
			PlayerPrefs.SetInt("NewLevel1Save", 1);
			PlayerPrefs.SetInt("NewLevel2Save", 1);
			Build();
			Assert.Equal(2, stages.Selected_Level);
			Assert.True(stages.TXT_stage_2.activeSelf && stages.IMG_stage_2.activeSelf);
			Assert.False(stages.TXT_stage_1.activeSelf || stages.IMG_stage_1.activeSelf);

			stages.stage_1.onClick.Invoke();
			Assert.Equal(1, stages.Selected_Level);
			Assert.Equal(1, PlayerPrefs.GetInt("IsLevelActived"));
			Assert.False(GameObject.Find("Lock_Main_Page").GetComponent<Image>().enabled);
			Assert.True(stages.IMG_stage_1.activeSelf);
			Assert.False(stages.IMG_stage_2.activeSelf);
		}

		[Fact]
		public void NoUnlockedStageGives100AndALockedTapGives200WithTheLockShown()
		{
			Build();
			Assert.Equal(100, stages.Selected_Level);

			stages.stage_5.onClick.Invoke();
			Assert.Equal(200, stages.Selected_Level);
			Assert.Equal(5, PlayerPrefs.GetInt("IsLevelActived"));
			Assert.True(GameObject.Find("Lock_Main_Page").GetComponent<Image>().enabled);
			Assert.True(stages.TXT_stage_5.activeSelf);
		}
	}
}
