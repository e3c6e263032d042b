using UnityEngine;
using Xunit;
using static Scenes;

public class JobTests
{
	public JobTests()
	{
		Application.LoadLevel(null);
		Engine.Frame(0);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	[Fact]
	public void Privacy_DeclineShowsTheNoticeFor4Seconds_AcceptLoadsMain()
	{
		Privacy();
		Engine.Frame(0.1f);
		Get<PrivacyPolicy>("privacy").Decline();
		Assert.True(On("declinePanel"));
		Engine.Frame(3.8f);
		Assert.True(On("declinePanel"));
		Engine.Frame(0.3f);
		Assert.False(On("declinePanel"));
		Get<PrivacyPolicy>("privacy").Accept();
		Assert.Equal(1, PlayerPrefs.GetInt("accept"));
		Assert.Equal("Main", Application.loadedLevelName);
	}
}
