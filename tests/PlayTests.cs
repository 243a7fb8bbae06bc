using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void PlayALevelToTheGoal()
	{
		Engine.Load("Level1");
		RunUntil(() => Goal.reached);
		Engine.Run(2);

		Assert.Equal(1, PlayerPrefs.GetInt("Level1Completed"));
		Assert.Equal("Level1", PlayerPrefs.GetString("LastLevel"));
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.Equal("You completed Level 1", Scenes.completedLevel.text);
		Assert.Empty(Engine.exceptions);
	}
}
