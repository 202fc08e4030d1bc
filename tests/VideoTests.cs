/*
 * Tests the ad-screen components. Add steps through materials and backdrop objects behind an
 * animator fade. VideoAdd flips its mesh and closes back to the ride. VideoPlayCheck waits before
 * showing the video, and the YouTube screen picks clips, cycles through them and seeks.
 */
using UnityEngine;
using Xunit;

public class VideoTests : SceneTest
{
	[Fact]
	public void NextAndPreviousSwapTheBackdropBehindAFade()
	{
		Add add = Make<Add>("Add");
		add.matS = new[] { new Material(), new Material(), new Material() };
		add.numberOfAdds = 3;
		add.AddIndex = 1;
		add.rendScreen = add.gameObject.AddComponent<MeshRenderer>();
		add.gameOverAdMenu = add.gameObject.AddComponent<Animator>();
		add.lavaObject = new GameObject("Lava");
		add.starsdObject = new GameObject("Stars");
		add.waterObject = new GameObject("Water");
		// The tagged video object is there so the test can check that a swap removes it.
		GameObject video = new GameObject("Video") { tag = "videoAd" };
		Engine.Step();

		add.next();
		Engine.Step();
		Assert.True(add.gameOverAdMenu.GetBool("FadeOut"));
		// A destroyed Unity object converts to false, so this checks that the tagged video object
		// is gone.
		Assert.False(video);
		// At 1.4 s the index is still 1; the new material and backdrop appear by 1.5 s.
		Engine.Run(1.4f);
		Assert.Equal(1, add.AddIndex);
		Engine.Run(0.1f);
		Assert.Same(add.matS[2], add.rendScreen.material);
		GameObject water = add.instantObject;
		// The backdrop instance is expected at y -508 for this material and -512 for matS[0].
		Assert.Equal(-508, water.transform.position.y);

		add.next();
		Engine.Run(1.6f);
		Assert.Same(add.matS[0], add.rendScreen.material);
		Assert.Equal(-512, add.instantObject.transform.position.y);
		// The next swap destroys the previous backdrop instance.
		Assert.False(water);

		video = new GameObject("Video") { tag = "videoAd" };
		// Stepping back from matS[0] gives matS[2] again and also removes a fresh videoAd object.
		add.previous();
		Engine.Run(1.6f);
		Assert.False(video);
		Assert.Same(add.matS[2], add.rendScreen.material);
		Assert.Equal(-508, add.instantObject.transform.position.y);
	}

	[Fact]
	public void VideoAdFlipsItsMeshAndClosesToTheRide()
	{
		// Scene names take indexes 0 and 1, so closing loads the ride scene by name.
		Engine.Scenes.AddRange(new[] { "menu", "cardboard_level" });
		VideoAdd ad = Make<VideoAdd>("Screen");
		Mesh mesh = ad.gameObject.AddComponent<MeshFilter>().mesh;
		mesh.triangles = new[] { 0, 1, 2, 3, 4, 5 };
		Engine.Step();
		// Reversing the index order flips every triangle's winding, which turns the mesh's faces
		// the other way.
		Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, mesh.triangles);
		ad.close();
		Assert.Equal("cardboard_level", Application.loadedLevelName);
	}

	[Fact]
	public void VideoStaysHiddenThenPlaysOnceAtThreeSeconds()
	{
		VideoPlayCheck check = Make<VideoPlayCheck>("Check");
		MediaPlayerCtrl video = Make<MediaPlayerCtrl>("Video");
		MeshRenderer screen = video.gameObject.AddComponent<MeshRenderer>();
		video.m_strFileName = "ad.mp4";
		video.Play();
		check.videoScript = video;
		Engine.Run(1);
		// The screen stays hidden and the position stays at 0 for the first second.
		Assert.False(screen.enabled);
		Assert.Equal(0, video.GetSeekPosition());
		Engine.Run(1.5f);
		Assert.False(screen.enabled);
		Engine.Run(0.9f);
		// The screen shows only between 2.5 and 3.4 s.
		Assert.True(screen.enabled);
		// A restart every step would hold the position near 1 ms.
		Assert.InRange(video.GetSeekPosition(), 300, 450);
	}

	[Fact]
	public void YoutubeClipsLoadInTurnAndSeek()
	{
		Make<YoutubeVideo>("YouTube");
		YoutubeEasyMovieTexture tex = Make<YoutubeEasyMovieTexture>("Screen");
		MediaPlayerCtrl player = tex.gameObject.AddComponent<MediaPlayerCtrl>();
		string[] ids = { "clipA", "clipB" };
		tex.youtubeVideoIdOrUrl = ids;
		tex.loweTime = new[] { 30, 40 };
		tex.higherTime = new[] { 60, 60 };
		Engine.Step();
		Assert.Contains(ids[tex.adIndx], player.m_strFileName);
		Assert.Equal(0, player.GetSeekPosition());
		var picked = new System.Collections.Generic.HashSet<int>();
		for (int i = 0; i < 20; i++)
		{
			// Start is run 20 times; if each pick were an even coin flip, the chance of never
			// seeing one clip is 2 × 0.5^20, about 2 in a million.
			tex.gameObject.SendMessage("Start", null);
			picked.Add(tex.adIndx);
		}
		Assert.Equal(2, picked.Count);

		for (int i = 0; i < 2; i++)
		{
			// nextVideo is expected to advance modulo the clip count and load that clip's id.
			int next = (tex.adIndx + 1) % 2;
			tex.nextVideo();
			Assert.Equal(next, tex.adIndx);
			Assert.Contains(ids[next], player.m_strFileName);
		}

		player.Stop();
		tex.hasLengthCondition = true;
		Engine.Step();
		// With hasLengthCondition set, the player is expected to seek to the clip's loweTime in
		// milliseconds; for clip 0 that is 30 × 1000 = 30000.
		Assert.Equal(tex.loweTime[tex.adIndx] * 1000, player.GetSeekPosition());
		tex.seek();
		Assert.Equal(45000, player.GetSeekPosition());
	}
}
