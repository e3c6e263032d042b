using UnityEngine;
using Xunit;

public class JobTests
{
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	[Fact]
	public void Privacy_DeclineShowsTheNoticeFor4Seconds_AcceptLoadsMain()
	{
		var privacy = new GameObject("privacy").AddComponent<PrivacyPolicy>();
		privacy.black = new GameObject("black");
		privacy.declinePanel = new GameObject("declinePanel");
		privacy.declinePanel.SetActive(false);
		Engine.Frame(0.1f);
		privacy.Decline();
		Assert.True(privacy.declinePanel.activeSelf);
		Engine.Frame(3.8f);
		Assert.True(privacy.declinePanel.activeSelf);
		Engine.Frame(0.3f);
		Assert.False(privacy.declinePanel.activeSelf);
		privacy.Accept();
		Assert.Equal(1, PlayerPrefs.GetInt("accept"));
		Assert.Equal("Main", Application.loadedLevelName);
	}
}
