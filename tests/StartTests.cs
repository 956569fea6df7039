using System.Collections;
using System.Collections.Generic;
using com.solvedex.harvest.ui;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TitleStartsWithItsManagersAndEnabledButtons()
	{
		Run("scene TitleScene");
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

	class Probe : MonoBehaviour
	{
		public List<string> calls = new List<string>();
		void Start() { calls.Add("Start"); }
		void Update() { calls.Add("Update"); }
		public IEnumerator Waits()
		{
			yield return new WaitForSeconds(0.5f);
			calls.Add("waited");
		}
	}

	[Fact]
	public void EngineRules()
	{
		var parent = new GameObject("Parent");
		var child = new GameObject("Child");
		child.transform.SetParent(parent.transform);
		Assert.NotNull(GameObject.Find("/Parent/Child"));
		parent.SetActive(false);
		Assert.Null(GameObject.Find("Child"));
		Assert.Null(GameObject.Find("/Parent/Child"));

		var probe = new GameObject("Probe").AddComponent<Probe>();
		probe.StartCoroutine(probe.Waits());
		Engine.Frame();
		Assert.Equal(new[] { "Start", "Update" }, probe.calls);
		Engine.Wait(0.4f);
		Assert.DoesNotContain("waited", probe.calls);
		Engine.Wait(0.2f);
		Assert.Contains("waited", probe.calls);
	}
}
