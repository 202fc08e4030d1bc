/*
 * Drives each small app script through the stub Engine, frame by frame and over simulated time.
 * Each test then checks what the script leaves behind in cameras, transforms, audio, scenes, logs
 * and the quit flag. Tap holds a key down across a single Engine.Step.
 * DeviceInfoIsPostedAsOneJsonField also opens a local HttpListener on a free port to receive the
 * script's real HTTP request.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using Assets.SyranexAPI.Scripts.UI;
using UnityEngine;
using Xunit;

public class AppTests : SceneTest
{
	static void Tap(KeyCode key)
	{
		// The key is released only after the step, so it is down for that one frame and up again
		// before the next Tap.
		Engine.Press(key);
		Engine.Step();
		Engine.Release(key);
	}

	[Fact]
	public void MusicPlaysTheClipsInTurnAndWraps()
	{
		SoundManager music = Make<SoundManager>("Music");
		// Both clips are created at 1000 samples per second in one channel, so a lasts 1 s and b
		// lasts 2 s. At 1.5 s the player is past a and on b; 2 s later, at 3.5 s, it is past b's
		// end at 3 s and has wrapped back to a.
		AudioClip a = AudioClip.Create("a", 1000, 1, 1000, false), b = AudioClip.Create("b", 2000, 1, 1000, false);
		music.audioClips = new[] { a, b };
		music.audioSource = music.gameObject.AddComponent<AudioSource>();
		Engine.Step();
		Assert.Same(a, music.audioSource.clip);
		Engine.Run(1.5f);
		Assert.Same(b, music.audioSource.clip);
		Engine.Run(2);
		Assert.Same(a, music.audioSource.clip);
	}

	[Fact]
	public void EscapeTogglesPause()
	{
		PauseManager pause = Make<PauseManager>("Pause");
		Canvas canvas = pause.gameObject.AddComponent<Canvas>();
		Engine.Step();
		Tap(KeyCode.Escape);
		Assert.False(canvas.enabled);
		Assert.Equal(0, Time.timeScale);
		Tap(KeyCode.Escape);
		Assert.True(canvas.enabled);
		Assert.Equal(1, Time.timeScale);
		pause.Quit();
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void BackKeyQuits()
	{
		Make<ExitScript>("Exit");
		Engine.Step();
		Assert.False(Engine.HasQuit);
		Tap(KeyCode.Escape);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void QuitAppQuitsWhileTheBackKeyIsHeld()
	{
		QuitApp quit = Make<QuitApp>("Quit");
		Engine.Step();
		Assert.False(Engine.HasQuit);
		// Disabling the script across the frame of the press means it can only act on the key
		// being held once it is re-enabled on the next step.
		quit.enabled = false;
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		quit.enabled = true;
		Engine.Step();
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void KeysStepTheLensPresets()
	{
		Camera[] cams = { Make<Camera>("Left"), Make<Camera>("Right") };
		foreach (Camera c in cams)
			c.gameObject.AddComponent<LensCorrection>();
		ChangeFOV change = Make<ChangeFOV>("FOV");
		change.cams = cams;
		change.text = change.gameObject.AddComponent<TextMesh>();
		Engine.Step();
		float[] seen = new float[4];
		for (int i = 0; i < 4; i++)
		{
			Tap(KeyCode.Escape);
			seen[i] = cams[1].fieldOfView;
		}
		// The fourth tap wraps back to 110, the first preset, which the text later shows as index
		// 0.
		Assert.Equal(new float[] { 105, 95, 90, 110 }, seen);
		Assert.Equal(110, cams[0].fieldOfView);
		Tap(KeyCode.Menu);
		Assert.All(cams, c => Assert.Equal(0.6f, c.GetComponent<LensCorrection>().strength));
		// The text pairs the FOV preset index, 0 after the wrap, with the correction index, 1
		// after a single Menu tap.
		Assert.Equal("FOV:0 C:1", change.text.text);
	}

	[Fact]
	public void CamerasGetClipPlanesAndGrassCulling()
	{
		Camera left = Make<Camera>("Left"), right = Make<Camera>("Right"), off = Make<Camera>("Off");
		off.gameObject.SetActive(false);
		Make<SetCameras>("Set");
		GrassCameraLayerCulling grass = Make<GrassCameraLayerCulling>("Grass");
		grass.cameraLeft = left;
		grass.cameraRight = right;
		grass.distance = 20;
		Engine.Step();
		Assert.All(new[] { left, right }, c =>
		{
			Assert.Equal(0.01f, c.nearClipPlane);
			Assert.Equal(400, c.farClipPlane);
			Assert.Equal(20, c.layerCullDistances[10]);
			// Together with layer 10 being 20, a sum of 20 shows that no other layer was given the
			// same distance.
			Assert.Equal(20, c.layerCullDistances.Sum());
		});
		// The "Off" camera sits on an inactive object, and the stub's find calls skip inactive
		// objects, so its far plane stays at 1000.
		Assert.Equal(1000, off.farClipPlane);
	}

	[Fact]
	public void PlaneFollowsItsParentLevelAndByYaw()
	{
		Transform parent = new GameObject("Parent").transform;
		parent.position = new Vector3(3, 5, 4);
		parent.rotation = Quaternion.Euler(30, 60, 10);
		PlaneFollower plane = Make<PlaneFollower>("Plane");
		plane.transform.parent = parent;
		plane.Height = 1;
		PlaneFollower orphan = Make<PlaneFollower>("Orphan");
		Engine.Step();
		// With its parent at (3, 5, 4) and height 1, the plane is expected at (3, 1, 4): it keeps
		// the parent's x and z but not its y.
		Assert.Equal(0, Vector3.Distance(new Vector3(3, 1, 4), plane.transform.position), 3);
		// Only the parent's 60 degree yaw carries over; the 30 degree pitch and the 10 degree roll
		// are dropped.
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 60, 0), plane.transform.eulerAngles), 2);
		// Without a parent, the orphan is expected to disable itself and log an error line that
		// starts with "Error: ".
		Assert.False(orphan.enabled);
		Assert.Contains(Engine.Logs, l => l.StartsWith("Error: "));
	}

	[Fact]
	public void MouseLookOnlyInTheWindowsEditor()
	{
		PlatformController platform = Make<PlatformController>("Platform");
		platform.ml = platform.gameObject.AddComponent<MouseLook>();
		Engine.Step();
		Assert.False(platform.ml.enabled);
		Application.platform = RuntimePlatform.WindowsEditor;
		// The platform is changed only after Start has run, so Look must be called again for the
		// change to show.
		platform.Look(true);
		Assert.True(platform.ml.enabled);
		platform.Look(false);
		Assert.False(platform.ml.enabled);
	}

	[Fact]
	public void SpinFlyingCircles()
	{
		Vector3 start = new Vector3(1, 2, 3);
		SpinFlying spin = Make<SpinFlying>("Bird", start);
		// At π/2 radians per second, a full turn takes 4 s. After 1 s the yaw is 90 degrees and
		// the bird is 4 to 5 units from its start; after 4 s in all it should be back within 0.1
		// of the start.
		spin.speed = Mathf.PI / 2;
		spin.fixedSpeed = spin.inverseDirection = true;
		Engine.Run(1);
		Assert.Equal(90, spin.transform.eulerAngles.y, 0);
		Assert.InRange(Vector3.Distance(start, spin.transform.position), 4, 5);
		Engine.Run(3);
		Assert.InRange(Vector3.Distance(start, spin.transform.position), 0, 0.1f);
	}

	[Fact]
	public void SpawnerMakesAShortLivedCloneNearItsPosition()
	{
		Transform container = new GameObject("Birds").transform;
		InstanCiateObjectTime spawner = Make<InstanCiateObjectTime>("Spawner");
		spawner.myObject = new GameObject("Bird");
		spawner.container = container;
		spawner.position = new Vector3(10, 5, 0);
		spawner.timeEvents = 30;
		Engine.Step();
		Transform bird = container.Cast<Transform>().Single();
		// The clone is expected within 14.001 units of the spawner's position and parented under
		// container.
		Assert.InRange(Vector3.Distance(spawner.position, bird.position), 0, 14.001f);
		Engine.Run(19.8f);
		Assert.True(bird);
		// The clone is still alive after 19.8 s more and gone 0.2 s later, and the test also
		// expects container to be left empty.
		Engine.Run(0.2f);
		Assert.False(bird);
		Assert.Equal(0, container.childCount);
	}

	[Fact]
	public void SmoothRotationFollowsItsTarget()
	{
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(1, 2, 3);
		target.rotation = Quaternion.Euler(0, 90, 0);
		smoothRotation follower = Make<smoothRotation>("Follower");
		follower.sameRotation = target;
		follower.speed = 5;
		Engine.Step();
		// After one step the position already matches the target, while the rotation has covered
		// only 9 of the 90 degrees.
		Assert.Equal(0, Vector3.Distance(target.position, follower.transform.position), 3);
		Assert.Equal(9, follower.transform.eulerAngles.y, 1);
		Engine.Run(3);
		Assert.Equal(90, follower.transform.eulerAngles.y, 1);
	}

	[Theory]
	[InlineData(0, "Ride_SyranexStore")]
	[InlineData(1, "Ride")]
	public void DeviceInfoIsPostedAsOneJsonField(int level, string appName)
	{
		// Binding to port 0 makes the OS choose a free port. The probe is stopped at once so that
		// HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		using HttpListener server = new HttpListener();
		server.Prefixes.Add(root);
		server.Start();
		Task<HttpListenerContext> request = server.GetContextAsync();
		// The loaded level decides the application name: level 0 expects "Ride_SyranexStore", and
		// level 1 expects the plain bundleName "Ride".
		Application.LoadLevel(level);
		SendDeviceIDScript sender = Make<SendDeviceIDScript>("Sender");
		sender.bundleName = "Ride";
		sender.deviceInfoUrl = root + "deviceinfo";
		// Waits up to 500 × 20 ms, about 10 s, stepping the engine between waits so the sender can
		// make progress and send its request.
		for (int i = 0; i < 500 && !request.Wait(20); i++)
			Engine.Step();
		Assert.True(request.IsCompleted);
		Assert.Equal("/deviceinfo", request.Result.Request.Url.AbsolutePath);
		var form = HttpUtility.ParseQueryString(new StreamReader(request.Result.Request.InputStream).ReadToEnd());
		// Closing the response lets the sender's request finish.
		request.Result.Response.Close();
		// The body is expected to be form-encoded with a single field, "data", which holds the
		// JSON object.
		Assert.Equal(new[] { "data" }, form.AllKeys);
		JsonElement json = JsonDocument.Parse(form["data"]).RootElement;
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, json.GetProperty("device_id").GetString());
		Assert.Equal(SystemInfo.deviceModel, json.GetProperty("device_model").GetString());
		Assert.Equal(appName, json.GetProperty("application_name").GetString());
	}

	[Fact]
	public void LoadSceneLoadsTheHexagonRide()
	{
		Engine.Scenes.AddRange(new[] { "menu", "cardboard_level" });
		loadScene loader = Make<loadScene>("Loader");
		loader.loadMyScene();
		Assert.Equal(0, Application.loadedLevel);
		// Without "cardboard_level_Hexagon" in the scene list, the load fails: the level stays at
		// 0 and exactly one error line is logged.
		Assert.StartsWith("Error: ", Engine.Logs.Single());
		Engine.Scenes.Add("cardboard_level_Hexagon");
		loader.loadMyScene();
		Assert.Equal("cardboard_level_Hexagon", Application.loadedLevelName);
	}
}
