/*
 * Drives SelectionGUI through Player with mouse presses at points of the 1920×1080 screen and
 * checks the boot's parts, its turn, the camera and the photo upload. Each test starts over with
 * Player.Load, and the shared "engine" collection keeps these tests from running at the same time
 * as others that use the same static scene, Event and Info.baigta.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PanelTests {
	const string Page = "http://127.0.0.1:8091/boot.unity3d?userID=7&id=42";

	[Fact]
	public void PartButtonsSpawnPartsOnTheBootAndXRemovesTheLast() {
		SelectionGUI gui = Player.Load(Page);
		Player.Press(gui, 1850, 430, 1);
		Player.Press(gui, 1720, 310, 1);
		Assert.Equal(new[] { "Detale3(Clone)", "Detale9(Clone)" }, Player.Parts());
		// A new part is expected at SpawnPoint's position, (0, 1, -2) as Player.Load sets it.
		Assert.Equal(GameObject.Find("SpawnPoint").transform.position, GameObject.Find("Detale9(Clone)").transform.position);
		Player.Press(gui, 100, 1000, 1);
		Player.Press(gui, 100, 1000, 1);
		Assert.Equal(new[] { "Detale3(Clone)" }, Player.Parts());
	}

	[Fact]
	public void LeftAndRightTurnTheBootWhileHeld() {
		SelectionGUI gui = Player.Load(Page);
		// The assertion expects one degree of turn for each of the 40 frames the press is held;
		// the 20 frames at the other button then bring it back from 40 to 20.
		Player.Press(gui, 910, 1030, 40);
		Assert.Equal(40, GameObject.Find("veltinis").transform.eulerAngles.z);
		Player.Press(gui, 1010, 1030, 20);
		Assert.Equal(20, GameObject.Find("veltinis").transform.eulerAngles.z);
	}

	[Fact]
	public void OkMovesTheCameraHidesThePanelAndSpeaks() {
		SelectionGUI gui = Player.Load(Page);
		Player.Press(gui, 300, 1000, 1);
		Assert.Equal(new Vector3(-0.6476452f, 0.7235353f, 2.394283f), gui.transform.position);
		Assert.Contains(GameObject.Find("Source").audio.clip, gui.sounds);
		Player.Press(gui, 1850, 70, 1);
		Assert.Empty(Player.Parts());
	}

	[Fact]
	public void PhotoReachesThePageServerAndHidesTheButton() {
		if(Directory.Exists("uploads")) Directory.Delete("uploads", true);
		SelectionGUI gui = Player.Load(Page);
		Player.Press(gui, 300, 1000, 1);
		Player.Press(gui, 1717, 990, 1);
		// No listener is running yet, so WWW gets an error, ScreenShot prints it and baigta stays
		// false.
		Assert.False(Info.baigta);
		PageServer.Start(WebUtils.GetDomain());
		Player.Press(gui, 1717, 990, 1);
		Assert.True(Info.baigta);
		// Every PNG file begins with the bytes 137 'P' 'N' 'G'.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes("uploads/7_42.png").Take(4));
		File.Delete("uploads/7_42.png");
		// Once baigta is true, pressing the same point again must send no photo.
		Player.Press(gui, 1717, 990, 1);
		Assert.False(File.Exists("uploads/7_42.png"));
	}
}
