// Job 3: the splash logos, the intro, and a click that loads the next level.
using UnityEngine;
using Xunit;

public class Job03SplashTests : MenuJobTest
{
	static LogoData Logo(string name)
	{
		LogoData logo = new LogoData();
		logo.logoObject = new GameObject(name);
		logo.showImageForSeconds = 2f;
		return logo;
	}

	[Fact]
	public void LogosThenIntroThenAClickLoadTheirLevels()
	{
		Boot();
		Application.LoadLevel("SplashScreens");
		SplashScreenMultiLogo splash = Make<SplashScreenMultiLogo>();
		splash.logos = new LogoData[] { Logo("Studio"), Logo("Publisher") };
		Frames(30, 0.1f); // the first logo fades in and shows
		Assert.True(splash.logos[0].logoObject.activeSelf);
		Assert.False(splash.logos[1].logoObject.activeSelf);
		Frames(40, 0.1f); // it fades out, the second one comes up
		Assert.False(splash.logos[0].logoObject.activeSelf);
		Assert.True(splash.logos[1].logoObject.activeSelf);
		Assert.Equal("SplashScreens", Application.loadedLevelName);
		Frames(60, 0.1f);
		Assert.Equal("WrightBrothers", Application.loadedLevelName);

		DogfightIntro intro = Make<DogfightIntro>();
		intro.ScrollObject = new GameObject("Scroll").transform;
		Frames(140, 0.1f);
		Assert.Equal("WrightBrothers", Application.loadedLevelName);
		Assert.True(intro.ScrollObject.position.y > 7f);
		Frames(20, 0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Make<LoadThisLevelOnClick>().Level = "Credits";
		Frames(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("Credits", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void AVideoLogoWithNoVideoStillHandsOnToTheNextLevel()
	{
		Boot();
		Application.LoadLevel("SplashScreens");
		SplashScreenMultiLogo splash = Make<SplashScreenMultiLogo>();
		LogoData video = Logo("Video");
		video.isVideo = true; // no logoVideo assigned, as setup allows
		splash.logos = new LogoData[] { video };
		Frames(20, 0.1f); // it fades in
		Assert.True(video.logoObject.activeSelf);
		Frames(30, 0.1f); // no playback to wait for: it fades out and the splash hands on
		Assert.Equal("WrightBrothers", Application.loadedLevelName);
		AssertNoScriptErrors();
	}
}
