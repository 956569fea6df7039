/*
 * Exercises the network layer end to end: login and saved data, the session and ott on each
 * request, version checks, HTTP and result errors, timeouts with retries, and data transfer. Most
 * tests set the server's state or next response, send through an API controller, and read the
 * shared dialog and the scene that follows. Listen instead points the settings at a raw TCP
 * listener to decide which connections are answered; Dispose stops it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using com.solvedex.harvest;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class NetworkTests : GameTest
{
	[Fact]
	public void LoginReachesHomeWithTheUserSaved()
	{
		Login();
		UserData user = SingletonMonoBehaviour<GameManager>.Instance.userData;
		Assert.Equal(1001, user.user.user_id);
		Assert.NotEmpty(user.userCard);
		Assert.True(SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<bool>>(SaveKey.Id.MultiLoginBunusPageActive).value);
		PersistentDataManager saved = SingletonMonoBehaviour<PersistentDataManager>.Instance;
		Assert.Equal(1, saved.Load<UserData>("UserData").newNotification.present);
		Assert.Equal(3, saved.Load<SaveCharacterList>("SaveCharacterList").character.Count);
	}

	[Fact]
	public void RequestsCarryTheLastSessionAndOtt()
	{
		Login();
		// Send turns input off until its response is handled, so a tap in the same frame is
		// refused and one frame later input is back on.
		new CharacterListApiController().Send();
		Assert.Contains("input is off", Run("tap"));
		Engine.Frame();
		Assert.True(SingletonMonoBehaviour<GameInputManager>.Instance.inputEnable);
		JObject last = server.Requests[server.Requests.Count - 1];
		Assert.Equal("/api/character", (string)last["path"]);
		// The last request must carry the session the server holds and a positive ott.
		Assert.Equal((string)server.State["session"], (string)last["sess"]);
		Assert.True((int)last["ott"] > 0);
	}

	[Fact]
	public void NewerAppVersionAsksForUpdate()
	{
		// A server game version above the app's stops the title tap at an update dialog, still on
		// the title scene.
		StartServer().GameVersion = "9.0.0";
		Run("scene TitleScene");
		Run("tap");
		Engine.Wait(0.5f);
		Assert.Contains("新しいバージョン", Dialog.message.text);
		Assert.Equal("TitleScene", Application.loadedLevelName);
	}

	[Fact]
	public void SameAppVersionAndChangedDatabaseVersion()
	{
		Login();
		server.GameVersion = Application.version;
		server.DatabaseVersion = "db2";
		// With equal app versions, a saved database version that differs from the server's brings
		// the data-update dialog. OK returns to the title, and a new tap reaches home.
		SingletonMonoBehaviour<CHTInstanceManager>.Instance.Set(SaveKey.Id.DatabaseVersion, new CHTWrapper<string>("db1"));
		new CommonMenuApiController().Send();
		Engine.Frame();
		Assert.Contains("データに更新がありました", Dialog.message.text);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "TitleScene"));
		Run("tap");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "HomeScene"));
	}

	[Fact]
	public void Http500ShowsItsCodeAndReturnsToTitle()
	{
		Login();
		// FailNext makes the next get_home answer 500; the dialog shows code_10500, and OK goes
		// back to the title.
		server.FailNext("/api/get_home", 500);
		new CommonMenuApiController().Send();
		Engine.Frame();
		Assert.Contains("code_10500", Dialog.message.text);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "TitleScene"));
	}

	/// <summary>
	/// These are fields so the accept callback and Dispose can reach them; accepted counts
	/// connections across the whole accept loop.
	/// </summary>
	TcpListener listener;
	int accepted;

	/// <summary>Points the settings at a loopback listener that leaves its first connections unanswered and answers the rest with HTTP 500 (the body's ott, as the server sends it); 1 s timeouts, 2 tries.</summary>
	void Listen(int silent)
	{
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		listener.BeginAcceptTcpClient(Accept, null);
		// Each accept queues the next one. Connections up to the silent count get no reply and
		// time out; later ones get a 500 whose body, {"body":{"ott":1}}, is exactly the 18 bytes
		// its Content-Length states.
		void Accept(IAsyncResult r)
		{
			try
			{
				TcpClient client = listener.EndAcceptTcpClient(r);
				if (++accepted > silent) client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 500 Internal Server Error\r\nContent-Length: 18\r\n\r\n{\"body\":{\"ott\":1}}"));
				listener.BeginAcceptTcpClient(Accept, null);
			}
			catch (Exception) { }
		}
		ConfigManager config = SingletonMonoBehaviour<ConfigManager>.Instance;
		// Port 0 lets the OS pick a free port, which is read back here to build the host address.
		config.serverConfig.Host = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		config.serverConfig.TimeoutInSecond = "1";
		config.serverConfig.RetryCount = "2";
		Run("scene TitleScene");
	}

	public override void Dispose()
	{
		// listener is null in tests that never call Listen, hence the null check.
		listener?.Stop();
		base.Dispose();
	}

	[Fact]
	public void TimeoutIsRetriedThenShownOnce()
	{
		// Two silent connections and two tries: both tries time out, accepted reaches 2, and the
		// error callback and timeout dialog come once, not per try.
		Listen(2);
		int errors = 0;
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<ResponseBodyParams>("/api/startup", new BaseRequestParams(), r => { }, (code, e) => errors++);
		Engine.Wait(1f);
		Assert.Equal(new[] { 2, 1 }, new[] { accepted, errors });
		Assert.Equal("サーバ通信がタイムアウトしました", Dialog.message.text);
	}

	[Fact]
	public void AnHttpErrorAfterATimeoutEndsTheRetries()
	{
		// Only the first connection is silent, so the retry gets the 500. That ends the retries at
		// accepted 2 and shows the 500 code.
		Listen(1);
		Run("tap");
		Engine.Wait(1f);
		Assert.Equal(2, accepted);
		Assert.Contains("code_10500", Dialog.message.text);
	}

	/// <summary>
	/// Maintenance and data-transferred results send the player back to the title, while result 2
	/// shows its number and stays home; in each case OK hides the dialog.
	/// </summary>
	[Theory]
	[InlineData(NetworkErrorHandler.RESULT_MAINTENANCE, "メンテナンス", "TitleScene")]
	[InlineData(NetworkErrorHandler.RESULT_DATA_TRANSFERRED, "別の端末", "TitleScene")]
	[InlineData(2, "result=2", "HomeScene")]
	public void RefusedResultsShowTheirDialog(int result, string text, string after)
	{
		Login();
		server.ForceResult("/api/get_home", result);
		new CommonMenuApiController().Send();
		Engine.Frame();
		Assert.Contains(text, Dialog.message.text);
		Run("click SystemManager/Dialog/BtnOk");
		Engine.Wait(0.2f);
		Assert.Equal(after, Application.loadedLevelName);
		Assert.False(Dialog.gameObject.activeSelf);
	}

	[Fact]
	public void DataTransferKeepsOnlyTheGuid()
	{
		Login();
		PersistentDataManager saved = SingletonMonoBehaviour<PersistentDataManager>.Instance;
		// A wrong password shows a result code and keeps the saved user data.
		Run("set RequestDataTransferParams {\"change_device_code\":\"TRANSFER01\",\"password\":\"wrong\"}");
		Run("send DataTransferApiController");
		Assert.Contains("result=", Dialog.message.text);
		Assert.True(saved.Exists("UserData"));
		Run("click SystemManager/Dialog/BtnOk");

		// The right code and password leave only the GUID saved, dropping the user data and
		// character list. The request sent carries that GUID and this device's OS id.
		Run("set RequestDataTransferParams {\"change_device_code\":\"TRANSFER01\",\"password\":\"pass1234\"}");
		Run("send DataTransferApiController");
		Assert.Contains("引き継ぎが完了", Dialog.message.text);
		Assert.True(saved.Exists("GUID"));
		Assert.False(saved.Exists("UserData"));
		Assert.False(saved.Exists("SaveCharacterList"));
		JObject sent = server.Requests[server.Requests.Count - 1];
		Assert.Equal(saved.LoadString("GUID"), (string)sent["gu_id"]);
		Assert.Equal((int)PlatformUtil.OS(), (int)sent["os_id"]);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.False(Dialog.gameObject.activeSelf);
	}
}
