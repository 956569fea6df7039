/*
 * Loads the title scene and uses its PersistentDataManager to check keyed saving, loading,
 * existence checks and single deletes. It also checks that the two bulk deletes keep different
 * sets of keys.
 */
using Xunit;

public class SaveTests : GameTest
{
	PersistentDataManager Saved()
	{
		Run("scene TitleScene");
		return SingletonMonoBehaviour<PersistentDataManager>.Instance;
	}

	[Fact]
	public void SavesLoadsChecksAndDeletes()
	{
		PersistentDataManager data = Saved();
		// A key that was never saved loads as an empty string, while Load of UserData still
		// returns an object.
		Assert.Equal(string.Empty, data.LoadString("GUID"));
		Assert.NotNull(data.Load<UserData>("UserData"));
		data.SaveString("abc", "GUID");
		Assert.True(data.Exists("GUID"));
		Assert.Equal("abc", data.LoadString("GUID"));
		data.Delete("GUID");
		Assert.False(data.Exists("GUID"));
		// A key outside the usual names is stored and read back like any other.
		data.SaveString("kept anyway", "NoSuchKey");
		Assert.Equal("kept anyway", data.LoadString("NoSuchKey"));
	}

	[Fact]
	public void DeleteAllKeepsTheListedKeys()
	{
		PersistentDataManager data = Saved();
		foreach (string key in new[] { "GUID", "MusicStart", "UserData", "StageEnd" }) data.SaveString(key, key);
		// The first bulk delete keeps GUID and MusicStart but drops UserData and StageEnd, while
		// the later transfer delete keeps only GUID.
		data.DeleteAllWithException();
		Assert.True(data.Exists("GUID"));
		Assert.True(data.Exists("MusicStart"));
		Assert.False(data.Exists("UserData"));
		Assert.False(data.Exists("StageEnd"));
		data.DeleteAllAtDataTransfer();
		Assert.True(data.Exists("GUID"));
		Assert.False(data.Exists("MusicStart"));
	}
}
