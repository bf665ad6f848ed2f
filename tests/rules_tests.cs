/*
 * Each test sets saves, statics or component fields, then checks one rule at its edges: when ads
 * switch on, what replayed and highest-level wins pay, the share prompt cycle, portal choice in
 * GetPath, the shop's way back from a level, a saved weapon index past the end, freeze stacking
 * and server-chosen banner pages. Two tests edit components directly, read_date's expected date
 * and PortalManager's entries and exits, to reach cases the scenes do not hold.
 */
using System;
using System.Linq;
using System.Threading;
using NavMeshExtension;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the menus and the levels rest on.
public class rules_tests : game
{
    [Fact]
    public void ads_come_in_from_the_release_day_once_three_levels_are_unlocked()
    {
        PlayerPrefs.SetInt("levels_unlocked", 3);
        start("main_menu");
        Assert.True(read_date.dev_release);
        Assert.True(shown("ad_item"));
        run("tap main_menu setting_btn_pressed");
        Assert.Equal(1, count("Unity ad shown"));
        read_date release = get<read_date>("ads");
        // dev_release needs at least 3 unlocked levels and a release date no later than today: 1
        // or 31 days ahead leave it off, today and 400 days back turn it on, and dropping to 2
        // unlocked turns it off again.
        foreach (int days in new[] { 1, 0, 31, -400 })
        {
            DateTime day = DateTime.UtcNow.AddDays(days);
            release.expected_date = day.Day;
            release.expected_month = day.Month;
            release.expected_year = day.Year;
            release.compare_to_release();
            Assert.Equal(days <= 0, read_date.dev_release);
        }
        PlayerPrefs.SetInt("levels_unlocked", 2);
        release.compare_to_release();
        Assert.False(read_date.dev_release);
    }

    [Fact]
    public void a_replayed_level_neither_doubles_nor_unlocks_and_clearing_level_nine_grants_air_strikes()
    {
        // With 9 unlocked, level 5 is a replay: its win adds 10 and unlocks nothing. Clearing
        // level 9 adds 20, unlocks level 10 and raises air strikes from 1 to 4; starting a mission
        // afterwards leaves 10 unlocked.
        PlayerPrefs.SetInt("levels_unlocked", 9);
        play(5);
        GameManager.heli_destroyed = 1;
        run("tap ingamegui game_is_ended true");
        Assert.Equal(20, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(9, PlayerPrefs.GetInt("levels_unlocked"));
        run("tap ingamegui next_button_pressed", "tap main_menu level_btn_pressed 9", "step 1", "tap game_starter start_game");
        GameManager.heli_destroyed = 1;
        run("tap ingamegui game_is_ended true");
        Assert.Equal(40, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(10, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal(4, PlayerPrefs.GetInt("air_strike_count"));
        GameManager.level_no = 2;
        run("load assult_scene", "step 1", "tap game_gui start_game");
        Assert.Equal(10, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Fact]
    public void once_rated_the_share_prompt_comes_every_third_time_until_shared()
    {
        // After rating, the first success shows no prompt and the second shows the share prompt
        // instead of rating; sharing pays 100 (10 → 110), and three more successes bring no
        // prompt.
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        play(1);
        run("tap ingamegui success_effect_completed");
        Assert.False(shown("share_us_panel"));
        run("tap ingamegui success_effect_completed");
        Assert.True(shown("share_us_panel"));
        Assert.False(shown("rate_us_panel"));
        run("tap ingamegui share_game");
        Assert.Equal(110, PlayerPrefs.GetInt("total_coins"));
        Assert.True(shown("share_added_coins"));
        for (int i = 0; i < 3; i++) run("tap ingamegui success_effect_completed");
        Assert.False(shown("share_us_panel"));
    }

    [Fact]
    public void a_path_goes_through_the_portals_that_save_walking_and_through_none_otherwise()
    {
        start("agent_scene");
        // A near target gets a straight two-point path. A second portal, entry at z 65 and exit at
        // z 200, routes the far target: walk via (10, 0, 5) and (10, 0, 60) to the entry, jump to
        // the exit, then go 5 to the target, against 205 walking direct.
        Vector3 start_point = Vector3.zero, near = new Vector3(0, 0, 20), far = new Vector3(10, 0, 205);
        Assert.Equal(new[] { start_point, near }, PortalManager.GetPath(start_point, near));
        PortalManager manager = get<PortalManager>("portals");
        manager.entries = manager.entries.Append(new GameObject("entry_2").transform).ToArray();
        manager.exits = manager.exits.Append(new GameObject("exit_2").transform).ToArray();
        manager.entries[1].position = new Vector3(10, 0, 65);
        manager.exits[1].position = new Vector3(10, 0, 200);
        Assert.Equal(new[] { start_point, new Vector3(10, 0, 5), new Vector3(10, 0, 60), new Vector3(10, 0, 65), new Vector3(10, 0, 200), far },
            PortalManager.GetPath(start_point, far));
    }

    [Fact]
    public void the_shop_in_a_level_goes_back_to_its_panel_or_restarts_an_ended_level()
    {
        play(1);
        // Before the level ends, back and play in the shop both return to the fail panel; after a
        // loss, play restarts Game_play and destroys the HUD.
        run("tap ingamegui buy_button_pressed", "step 1", "tap store_panel back_pressed");
        Assert.True(shown("level_fail_panel"));
        run("tap ingamegui buy_button_pressed", "step 1", "tap store_panel play_btn_pressed");
        Assert.True(shown("level_fail_panel"));
        Assert.False(shown("store_panel"));
        GameObject hud = find("ingamegui");
        run("tap ingamegui game_is_ended false", "tap ingamegui buy_button_pressed", "step 1", "tap store_panel play_btn_pressed");
        Assert.Equal("Game_play", Engine.scene);
        Assert.True(hud == null);
    }

    [Fact]
    public void a_saved_weapon_past_the_last_slot_shows_weapon_one()
    {
        // Saved index 4 is past the last slot, so the panel shows weapon 1 without errors, and
        // next by 2 shows weapon 2.
        PlayerPrefs.SetInt("current_weapon", 4);
        start("main_menu");
        run("tap weapons_selection_panel SetActive true");
        Assert.True(shown("weapon_1"));
        run("tap weapons_selection_panel next_weapon_btn_click 2");
        Assert.True(shown("weapon_2"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void a_freeze_cannot_be_stacked_and_can_be_used_again_when_its_timer_ends()
    {
        PlayerPrefs.SetInt("freez_count", 3);
        play(1);
        // A second freeze while one runs is refused, so 3 drops only to 2; after ten seconds
        // another freeze spends one more, leaving 1.
        run("tap ingamegui freez_btn_pressed", "tap ingamegui freez_btn_pressed");
        Assert.Equal(2, PlayerPrefs.GetInt("freez_count"));
        run("wait 10", "tap ingamegui freez_btn_pressed");
        Assert.Equal(1, PlayerPrefs.GetInt("freez_count"));
    }

    [Fact]
    public void a_banner_opens_the_page_the_server_gives_and_nothing_for_a_page_it_lacks()
    {
        start("main_menu");
        remote_more_games remote = get<remote_more_games>("ads");
        // fighting_games has no page on the server and opens nothing, while Best_shooting_games
        // opens one; after the polling, a further 100 ms and a frame give the first request's
        // later reply time to show.
        remote.account_name_is = remote_more_games.account_is.fighting_games;
        run("tap ads call_from_banner");
        remote.account_name_is = remote_more_games.account_is.Best_shooting_games;
        run("tap ads call_from_banner");
        for (int i = 0; i < 500 && !printed("OpenURL"); i++) { Thread.Sleep(10); run("step 1"); }
        Thread.Sleep(100);
        run("step 1");
        Assert.Single(Engine.output, line => line.StartsWith("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.game"));
        Assert.Single(Engine.output, line => line.StartsWith("OpenURL"));
    }
}
