/*
 * Checks the title scene: after it loads twice, one PersistentDataManager exists and the
 * data-transfer and recovery buttons are enabled. A separate test checks that typed text appears
 * in a Text element.
 */
using com.solvedex.harvest.ui;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TitleStartsWithItsManagersAndEnabledButtons()
	{
		Run("scene TitleScene");
		// The second load is what makes the single-instance check meaningful.
		Run("scene TitleScene");
		Assert.Single(Object.FindObjectsOfType<PersistentDataManager>());
		Assert.Contains("BtnDataTransfer", Run("show"));
		Assert.True(GameObject.Find("/UI Root/TitlePanel/TitleComponent/BtnRecoveryResource").GetComponent<Button>().enabled);
		Assert.True(GameObject.Find("/UI Root/TitlePanel/TitleComponent/BtnDataTransfer").GetComponent<Button>().enabled);
	}

	[Fact]
	public void TypedTextLandsInText()
	{
		Run("scene TitleScene");
		Run("click InputKey");
		Run("type hello");
		Assert.Contains("Text [hello]", Run("show"));
	}
}
