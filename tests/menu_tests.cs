using UnityEngine;
using Xunit;

public class menu_tests : game
{
    [Fact]
    public void first_launch_seeds_the_saves_and_shows_the_consent_dialog_once()
    {
        start("main_menu");
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("air_strike_count"));
        Assert.Equal(0, PlayerPrefs.GetInt("shield_count"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal("10", text("coins"));
        Assert.True(shown("consent_dialog"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.examplestudio.guns.fire.shooting", links.rate_us_link);
        Assert.False(read_date.dev_release);
        Assert.False(shown("ad_item"));
        Assert.True(shown("remove_ads_button"));
        run("tap ads yes_consent 0", "tap main_menu level_btn_pressed 1", "load main_menu", "step 1");
        Assert.False(shown("consent_dialog"));
        Assert.Single(Object.FindObjectsOfType(typeof(ads_calling)));
        Assert.Empty(Engine.errors);
    }
}
