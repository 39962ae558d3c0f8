using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartSetsDefaultsAndSetsUpTheAdSdk()
    {
        Do("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(PlayerPrefs.HasKey("Weapon4"));
        Assert.Equal("0", Get<MainMenu>().TotalCoins[0].text);
        Assert.Contains("SuperADManager init", log.ToString());
        Assert.Contains("SuperADManager login", log.ToString());
    }
}
