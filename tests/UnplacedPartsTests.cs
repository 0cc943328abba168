/*
 * Runs xUnit tests that build game objects in code through the Play harness and drive them with
 * scripted commands such as waits, presses, moves and releases. They then check positions,
 * renderers, sounds, components and printed output. Each Play-based test disposes its Play at the
 * end through a using declaration. The native SDK test instead sends standard output to a
 * temporary file to capture what the native calls print. It then compares the SDK's network answer
 * with the interface flags under /sys/class/net.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

/// <summary>The parts that no level of the game holds, set up as a scene would hold them.</summary>
public class UnplacedPartsTests
{
	/// <summary>
	/// Returns the x position of the first object found under that name; a missing object throws
	/// when its transform is read.
	/// </summary>
	static float X(string name) { return GameObject.Find(name).transform.position.x; }

	[Fact]
	public void TheClosingScriptMovesTheButtonsAddsMasksInsideItsAreaAndLeavesForTheMenu()
	{
		using Play play = new Play();
		FSCMainScript script = new GameObject("FinalScene").AddComponent<FSCMainScript>();
		// disableButtons is expected to move "buttons" to x 5, and enableButtons to move it back
		// to 0.
		script.disableButtons();
		Assert.Equal(5, X("buttons"));
		script.enableButtons();
		Assert.Equal(0, X("buttons"));
		Play.Place("DepthMask", 0, 0).AddComponent<Renderer>();
		// (3, 0) is expected to add no clone and play no sound, while (1, 2) adds one clone with a
		// Renderer and starts EatSound, so only some points count as inside the script's area.
		script.AddMask(3, 0);
		Assert.Null(Engine.Find("DepthMask(Clone)"));
		Assert.False(Play.Get<AudioSource>("EatSound").isPlaying);
		script.AddMask(1, 2);
		GameObject mask = Engine.Find("DepthMask(Clone)");
		Assert.Equal(new Vector2(1, 2), (Vector2)mask.transform.position);
		Assert.NotNull(mask.components.OfType<Renderer>().SingleOrDefault());
		Assert.True(Play.Get<AudioSource>("EatSound").isPlaying);
		GameObject bgSound = GameObject.Find("bgSound");
		// Message 1 is expected to destroy bgSound. Assert.False works on it because Unity
		// converts a destroyed object to false. The menu load shows up in the output only after a
		// short wait.
		script.gameObject.SendMessage("eventHandler", 1);
		Assert.False(bgSound);
		play.Run("wait 0.1");
		Assert.EndsWith("level 1 MainMenu loaded\n", play.Output);
	}

	[Fact]
	public void OnBtnShowsTheFinalSceneObjectForFiveSeconds()
	{
		using Play play = new Play();
		FSCMainScript script = new GameObject("FinalScene").AddComponent<FSCMainScript>();
		script.btn = new GameObject("btn");
		script.gameObject.SendMessage("onBtn");
		// The checks bracket five seconds: at 0.5 s and 4.9 s the button is hidden and the object
		// sits at -1.39; at 6.1 s it is back at 0 with the button active.
		play.Run("wait 0.5");
		Assert.False(script.btn.active);
		Assert.Equal(-1.39f, X("FinalSceneObject"), 3);
		play.Run("wait 4.4");
		Assert.Equal(-1.39f, X("FinalSceneObject"), 3);
		play.Run("wait 1.2");
		Assert.Equal(0, X("FinalSceneObject"), 3);
		Assert.True(script.btn.active);
	}

	[Fact]
	public void TheUltrasoundToolSnapsOntoItsTargetPlaysTheAnimationAndHandsOnTheDrag()
	{
		using Play play = new Play();
		GameObject tool = Play.Place("ultrasoundTool", 5, 0);
		tool.AddComponent<Drag>();
		UltrasoundTool snap = new GameObject("controller").AddComponent<UltrasoundTool>();
		snap.tool = snap.toolCollider = tool;
		snap.EffectedAreaCollider = Play.Place("belly", 0, 0);
		snap.pos = new Vector2(1, 1);
		snap.MessageName = "playAnimation";
		snap.objScript = new GameObject("animations");
		UltrasoundAnimation animation = snap.objScript.AddComponent<UltrasoundAnimation>();
		animation.tool = tool;
		animation.animTool = new GameObject("ultrasoundAnim");
		animation.animTool2 = new GameObject("ecgAnim");
		animation.nextToolToEnableDrag = new GameObject("StethoTool");
		// The first wait lets start-up hide the tool and both animations before any input.
		play.Run("wait 0.1");
		Assert.False(Play.Get<Renderer>("ultrasoundTool").enabled || Play.Get<Renderer>("ultrasoundAnim").enabled || Play.Get<Renderer>("ecgAnim").enabled);
		// Dragging to x 2 stays off the belly, so no animation starts; the later move to 0 reaches
		// it and snaps the tool to pos.
		play.Run("press ultrasoundTool", "move 2 0 5");
		Assert.False(Play.Get<Renderer>("ultrasoundAnim").enabled);
		Assert.True(Play.Shown("ultrasoundTool") && !Play.Shown("ultrasoundBtnObject"));
		play.Run("move 0 0 5");
		Assert.Null(Play.Get<Drag>("ultrasoundTool"));
		Assert.Equal(new Vector2(1, 1), (Vector2)tool.transform.position);
		Assert.True(Play.Get<Renderer>("ECGtray").enabled && Play.Get<Renderer>("ecgAnim").enabled);
		Assert.True(Play.Get<tk2dSpriteAnimator>("ultrasoundAnim").Playing && Play.Get<tk2dSpriteAnimator>("ecgAnim").Playing);
		// Part-way through the animation the sound plays and the next tool still has no Drag; the
		// later wait checks the finished state.
		play.Run("wait 0.3");
		Assert.True(Play.Get<AudioSource>("xray").isPlaying);
		Assert.Null(Play.Get<Drag>("StethoTool"));
		play.Run("wait 0.7", "release");
		Assert.False(Play.Get<Renderer>("ultrasoundAnim").enabled || Play.Get<Renderer>("ecgAnim").enabled || Play.Get<Renderer>("ECGtray").enabled);
		Assert.False(Play.Get<tk2dSpriteAnimator>("ecgAnim").Playing);
		Assert.NotNull(Play.Get<ToolBtnToggle>("ultrasoundTool"));
		Assert.True(Play.Shown("ultrasoundBtnObject") && !Play.Shown("ultrasoundTool"));
		Assert.DoesNotContain("Error", play.Output);
		Assert.True(Play.Get<AudioSource>("Positive").isPlaying);
		Assert.NotNull(Play.Get<Drag>("StethoTool"));
		Assert.True(GameManager.Instance.isFirstThreetoolsUSed);
	}

	[Fact]
	public void NotificationsAreScheduledForEachEntryAndCancelled()
	{
		using Play play = new Play();
		List<string> pending = SA_Singleton<AndroidNotificationManager>.instance.pending;
		pending.Clear();
		NotificationManager manager = new GameObject("notifications").AddComponent<NotificationManager>();
		manager.notifications = new List<FireNotifcations>
		{
			new FireNotifcations { notifcationText = new List<string> { "Nails!" }, day = 1, hours = 2, min = 30 },
			new FireNotifcations { notifcationText = new List<string> { "a", "b" }, min = 1 },
		};
		manager.gameObject.SendMessage("TriggerNotifications");
		// 1 day, 2 hours and 30 minutes give 86400 + 7200 + 1800 = 95400 seconds.
		Assert.Equal("GameName: Nails! in 95400 s", pending[0]);
		// An entry with several texts is expected to use one of them, so either string is
		// accepted.
		Assert.Contains(pending[1], new[] { "GameName: a in 60 s", "GameName: b in 60 s" });
		manager.gameObject.SendMessage("CancelAll");
		Assert.Empty(pending);
	}

	[Fact]
	public void AReleaseInsideTheSpriteClicksTheButtonAndOneOutsideDoesNot()
	{
		using Play play = new Play();
		SSButton button = Play.Place("ssButton", 1, 1).AddComponent<SSButton>();
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		Play.Place("elsewhere", 1.6f, 1);
		// Pressing and releasing another object must not count as a click on the button.
		play.Run("wait 0.1", "press elsewhere", "release");
		Assert.Equal(0, clicks);
		// The release at (1.45, 1.45) is still over the button's sprite, so exactly one click is
		// counted.
		play.Run("press ssButton", "move 1.45 1.45 1", "release");
		Assert.Equal(1, clicks);
	}

	[DllImport("libc")] static extern int dup(int fd);
	[DllImport("libc")] static extern int dup2(int fd, int fd2);

	[Fact]
	public void TestingSdkCallsReachTheNativeSideAndAskItForTheNetwork()
	{
		bool connected = false;
		string path = Path.GetTempFileName();
		using (FileStream file = File.OpenWrite(path))
		{
			// Keeps a copy of descriptor 1 so stdout can be restored before the file is closed and
			// read.
			int saved = dup(1);
			dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
			TestingSDK.showProgressDialog();
			TestingSDK.hideProgressDialog();
			connected = TestingSDK.NetworkConnected();
			TestingSDK.showLeadBoltInter();
			TestingSDK.showMessageDialog("Saved");
			TestingSDK.savePhotoToGallery();
			TestingSDK.showAlert();
			dup2(saved, 1);
		}
		Assert.Equal("native: HUDLeyer\nnative: dismissHUD\nnative: IsInternetConnected\nnative: showInterstitialLeadbolt\nnative: showDialog Saved\nnative: savePhoto\nnative: showAlertLeadbolt\n", File.ReadAllText(path));
		File.Delete(path);
		bool up = Directory.GetDirectories("/sys/class/net").Any(device =>
		{
			// Linux interface flags are hexadecimal; bit 1 means up and bit 8 means loopback, so
			// only an up, non-loopback interface counts as connected.
			int flags = Convert.ToInt32(File.ReadAllText(device + "/flags").Trim(), 16);
			return (flags & 1) != 0 && (flags & 8) == 0;
		});
		Assert.Equal(up, connected);
	}

	[Fact]
	public void LoadingTheAdObjectsAsksTheJavaClassAndKeepsItsAnswers()
	{
		using Play play = new Play();
		GameManager.Instance.loadADObj();
		Assert.NotNull(GameManager.Instance._adTestObj);
		Assert.NotNull(GameManager.Instance.obj);
		string[] calls = play.Printed.Split('\n').Where(line => line.StartsWith("AndroidJavaClass: ")).ToArray();
		Assert.Equal(2, calls.Length);
		Assert.EndsWith(".AdsClass.instance()", calls[0]);
		Assert.EndsWith(".AdsClass._instance", calls[1]);
	}
}
