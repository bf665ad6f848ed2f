/*
 * Covers the main menu and what hangs off it: first-launch saves, panel switching, settings, the
 * exit and rating prompts, weapon buying and upgrading, the coin shop, store purchases, the order
 * in which ad networks are tried, double coins and rotating banners. Tests start from the main
 * menu scene and check saves, visible objects, texts and printed lines such as opened links and ad
 * results. Purchases are fed to Purchaser directly, and the banner test sleeps in short steps
 * while a server fetch completes.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class menu_tests : game
{
    [Fact]
    public void first_launch_seeds_the_saves_and_shows_the_consent_dialog_once()
    {
        // A first launch seeds 10 coins, one air strike, no shields and one unlocked level, shows
        // the consent dialog and leaves ads off.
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
        // After consent and a reload of the menu the dialog stays hidden, and a single ads_calling
        // shows that loading the menu again adds no second ads object.
        run("tap ads yes_consent 0", "tap main_menu level_btn_pressed 1", "load main_menu", "step 1");
        Assert.False(shown("consent_dialog"));
        Assert.Single(Object.FindObjectsOfType(typeof(ads_calling)));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void menu_buttons_switch_panels_lock_missions_and_a_level_button_loads_it()
    {
        start("main_menu");
        // Six unlocked levels still lock the first mission, and seven unlock it while the second
        // stays locked; the panel is reopened to pick up the new save.
        PlayerPrefs.SetInt("levels_unlocked", 6);
        run("tap main_menu play_btn_presssed");
        Assert.True(shown("level_selection_panel"));
        Assert.False(shown("main_menu_panel"));
        Assert.True(shown("mission_locked_1"));
        PlayerPrefs.SetInt("levels_unlocked", 7);
        run("tap main_menu back_of_level_selection_pressed", "tap main_menu play_btn_presssed");
        Assert.True(shown("mission_unlocked_1"));
        Assert.True(shown("mission_locked_2"));
        run("tap main_menu back_of_level_selection_pressed", "tap main_menu setting_btn_pressed");
        Assert.True(shown("setting_menu_panel"));
        run("tap main_menu back_of_setting_pressed");
        Assert.True(shown("main_menu_panel"));
        run("tap main_menu level_btn_pressed 4");
        Assert.Equal(4, GameManager.level_no);
        Assert.Equal("Game_play", Engine.scene);
    }

    [Fact]
    public void settings_are_saved_and_the_music_sounds_and_view_follow_them()
    {
        PlayerPrefs.SetString("Sound", "yes");
        start("main_menu");
        run("tap main_menu setting_btn_pressed", "step 1");
        Assert.Equal("image_1", get<Image>("music_icon").sprite.name);
        Assert.Equal("image_2", get<Image>("sound_icon").sprite.name);
        // The sensitivity slider at 0.02 saves 0.1, which is the value the in-level turn below
        // uses.
        run("tap main_menu music_clicked_off music_icon", "tap music_icon sprite_swap",
            "tap main_menu sound_clicked_off sound_icon", "slide music_slider 0.3", "slide sensitivity_slider 0.02");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.Equal("image_2", get<Image>("music_icon").sprite.name);
        Assert.True(get<AudioSource>("music").mute);
        Assert.Equal(0.3f, get<AudioSource>("music").volume);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"), 3);
        Assert.Equal(0.05f, get<Slider>("sensitivity_slider").value, 3);
        // Going back from settings plays no click sound on the main camera.
        int clicks = get<AudioSource>("main_camera").played.Count;
        run("tap main_menu back_of_setting_pressed");
        Assert.Equal(clicks, get<AudioSource>("main_camera").played.Count);
        // The sound slider set in the menu gives the in-level player camera a volume of 0.8.
        run("tap main_menu setting_btn_pressed", "tap main_menu sound_clicked_on sound_icon", "slide sound_slider 0.8", "tap main_menu level_btn_pressed 1", "step 1", "tap ingamegui paused_btn_pressed");
        Assert.Equal(0.8f, get<AudioSource>("player_camera").volume);
        // Mouse X 10 times the saved sensitivity 0.1 turns the player 1 degree, even while paused.
        Input.set_axis("Mouse X", 10);
        run("step 1");
        Assert.Equal(1f, find("Player").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void exit_prompts_for_a_rating_only_after_progress_and_the_links_open()
    {
        start("main_menu");
        // Before any progress, exit_rate quits at once; with 6 levels unlocked it shows the rate
        // panel instead, and after rating it quits again.
        run("tap main_menu exit", "tap main_menu exit_rate");
        Assert.True(Engine.quit_requested);
        Engine.quit_requested = false;
        PlayerPrefs.SetInt("levels_unlocked", 6);
        run("tap main_menu exit_rate");
        Assert.False(Engine.quit_requested);
        Assert.True(shown("rate_us_panel"));
        run("tap main_menu rate_us_btn_pressed", "tap main_menu exit_rate");
        Assert.True(Engine.quit_requested);
        // Answering 0 hides want_to_rate and saves 0.
        run("tap want_to_rate SetActive true", "tap main_menu yes_or_no 0");
        Assert.False(shown("want_to_rate"));
        Assert.Equal(0, PlayerPrefs.GetInt("yes_no_rate_us"));
        // Each button opens one link in this order, and the share page carries the store link
        // percent-encoded in its u parameter.
        run("tap main_menu privacy", "tap main_menu more_game_pressed", "tap main_menu share_game", "tap main_menu Fb_open");
        Assert.Equal(new[] { links.rate_us_link, links.privacy_link, links.more_games_link, "https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.examplestudio.guns.fire.shooting", links.fb_link },
            Engine.output.Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8)));
    }

    [Fact]
    public void weapons_wrap_and_buying_selects_the_weapon_or_asks_for_coins()
    {
        start("main_menu");
        run("tap weapons_selection_panel SetActive true");
        Assert.True(shown("weapon_0"));
        run("tap weapons_selection_panel next_weapon_btn_click 4");
        Assert.True(shown("weapon_1"));
        Assert.False(shown("weapon_0"));
        // With only 10 coins, buying weapon 3 opens nec_panel in place of the weapon panel, and ok
        // brings the panel back on weapon 1.
        run("tap weapons_selection_panel prev_weapon_btn_click", "tap weapons_selection_panel buy_weapon weapon_3_price");
        Assert.True(shown("nec_panel"));
        Assert.False(shown("weapons_selection_panel"));
        run("tap nec_panel ok_pressed");
        Assert.True(shown("weapon_1"));
        // At 1500 coins the purchase succeeds and leaves 500, so weapon 3 costs 1000; it is
        // unlocked and made current, and its saved clip size of 4 reaches assult_scene.
        PlayerPrefs.SetInt("total_coins", 1500);
        PlayerPrefs.SetInt("weapon_3_clipsize", 4);
        run("tap weapons_selection_panel prev_weapon_btn_click", "tap weapons_selection_panel buy_weapon weapon_3_price");
        Assert.Equal(1, PlayerPrefs.GetInt("weapons_unlocked_3"));
        Assert.Equal(3, PlayerPrefs.GetInt("current_weapon"));
        Assert.Equal(500, PlayerPrefs.GetInt("total_coins"));
        Assert.True(shown("weapon_3_unlocked"));
        run("tap weapons_selection_panel next_pressed", "step 1");
        Assert.Equal("assult_scene", Engine.scene);
        Assert.Contains("clip size = 4", Engine.output);
    }

    [Fact]
    public void upgrading_fills_the_bar_for_coins_until_upgraded()
    {
        start("main_menu");
        // Four damage upgrades spend 1500 of 1550 coins, the first priced at 100, and take the
        // level from 1 to 5, the maximum: the price reads UPGRADED, the bar 100 and the button
        // hides. The 50 left cannot pay for zoom.
        PlayerPrefs.SetInt("total_coins", 1550);
        run("tap weapons_selection_panel SetActive true", "tap weapons_selection_panel upgrade_weapon 2");
        Assert.Equal("100", text("weapon_2_damage_price"));
        for (int i = 0; i < 4; i++) run("tap weapon_2_damage upgrade_pressed");
        Assert.Equal(50, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("weapon_2_damage"));
        Assert.Equal("UPGRADED", text("weapon_2_damage_price"));
        Assert.Equal("100", text("weapon_2_damage_percent"));
        Assert.False(shown("weapon_2_damage_button"));
        run("tap weapon_2_zoom upgrade_pressed");
        Assert.True(shown("nec_panel"));
        Assert.Equal(1, PlayerPrefs.GetInt("weapon_2_zoom"));
    }

    [Fact]
    public void the_shop_spends_coins_and_in_a_level_holds_time_and_hands_rockets_to_the_hud()
    {
        start("main_menu");
        // 120 coins cannot buy special pack 2 but can buy pack 1 for 100, leaving 20, and the
        // shop's medic count then reads 4.
        PlayerPrefs.SetInt("total_coins", 120);
        run("tap store_panel SetActive true", "tap store_panel buy_special_pack2 special_pack_2");
        Assert.True(shown("nec_panel"));
        run("tap store_panel buy_special_pack1 special_pack_1");
        Assert.Equal("20", text("coins"));
        Assert.Equal("4", text("shop_medic"));
        // In a level the rocket kit opens the shop on store_item_3 and stops time; 25 coins buy a
        // pack that shows 5 rockets, and back resumes time.
        run("tap main_menu level_btn_pressed 1", "tap game_starter start_game", "tap ingamegui rocket_kit_pressed", "step 1");
        Assert.True(shown("store_item_3"));
        Assert.Equal(0, Time.timeScale);
        PlayerPrefs.SetInt("total_coins", 25);
        run("tap store_panel buy_rocket_pack rocket_pack");
        Assert.Equal("5", text("rocket_count"));
        run("tap store_panel back_pressed");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void a_real_money_purchase_answers_unpaid_and_only_a_completed_one_grants()
    {
        start("main_menu");
        // Both store buys are declined without a completed payment, so the coins stay at the
        // seeded 10.
        run("tap nec_panel SetActive true", "tap nec_panel buy_coins_pack_three", "tap nec_panel remove_ads");
        Assert.Equal(2, count("OnPurchaseFailed: FAIL. Product: '" + Purchaser.COIN_PACKS[2] + "', PurchaseFailureReason: PaymentDeclined") + count("OnPurchaseFailed: FAIL. Product: '" + Purchaser.NO_ADS + "', PurchaseFailureReason: PaymentDeclined"));
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Purchaser purchaser = get<Purchaser>("ads");
        // A completed purchase of the pack at index 2 adds 2500 (10 → 2510) and closes nec_panel;
        // no-ads hides its button, while an unknown id and a restore on IPhonePlayer add nothing.
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product { definition = new ProductDefinition { id = Purchaser.COIN_PACKS[2] } }));
        Assert.Equal("2510", text("coins"));
        Assert.False(shown("nec_panel"));
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product { definition = new ProductDefinition { id = Purchaser.NO_ADS } }));
        Assert.False(shown("remove_ads_button"));
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product { definition = new ProductDefinition { id = "other" } }));
        Application.platform = RuntimePlatform.IPhonePlayer;
        run("tap ads RestorePurchases");
        Assert.Equal(2510, PlayerPrefs.GetInt("total_coins"));
    }

    [Fact]
    public void an_interstitial_asks_each_network_in_turn_until_one_shows_and_none_once_ads_are_removed()
    {
        start("main_menu");
        run("tap main_menu level_btn_pressed 1", "step 1", "tap ingamegui paused_btn_pressed");
        // Without consent, a pause tries two networks, each logging no interstitial, before the
        // Unity ad; after consent 0 the second network tried changes, and after a relaunch only
        // one is tried first.
        Assert.Equal(new[] { "facebook: no interstitial", "applovin: no interstitial", "Unity ad shown" }, Engine.output.SkipWhile(l => !l.StartsWith("facebook")).Take(3));
        Engine.output.Clear();
        run("tap ads yes_consent 0", "tap ingamegui paused_btn_pressed");
        Assert.Equal(new[] { "facebook: no interstitial", "chartboost: no interstitial", "Unity ad shown" }, Engine.output.SkipWhile(l => !l.StartsWith("facebook")).Take(3));
        relaunch();
        run("load main_menu", "tap main_menu level_btn_pressed 1", "step 1", "tap ingamegui paused_btn_pressed");
        Assert.Equal(new[] { "facebook: no interstitial", "Unity ad shown" }, Engine.output.SkipWhile(l => !l.StartsWith("facebook")).Take(2));
        // With ads_removed saved, losing the level shows no further Unity ad.
        PlayerPrefs.SetInt("ads_removed", 1);
        run("tap ingamegui game_is_ended false");
        Assert.Equal(1, count("Unity ad shown"));
        // Consent 1 outlasts the relaunch and is passed to the network when it starts.
        run("tap ads yes_consent 1");
        relaunch();
        run("load main_menu", "step 1");
        Assert.True(printed("applovin: started with consent 1"));
    }

    [Fact]
    public void double_coins_after_a_win_doubles_the_won_coins()
    {
        start("main_menu");
        run("tap main_menu level_btn_pressed 1", "tap game_starter start_game", "tap ingamegui game_is_ended true", "step 1");
        int won = int.Parse(text("game_end_total_coins")), saved = PlayerPrefs.GetInt("total_coins");
        // The double button adds the won amount once more to the saved total and shows twice the
        // win.
        run("tap double_coins double_coins_pressed");
        Assert.Equal(saved + won, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal((2 * won).ToString(), text("double_coins_text"));
        Assert.True(shown("doubled_panel"));
    }

    [Fact]
    public void banners_switch_and_the_more_games_link_is_fetched_from_the_server()
    {
        start("main_menu");
        // One banner is active at first, and the timer banners change every 3 s, hiding the
        // previous one.
        Assert.Single(get<custom_banner>("banner_panel").banners, b => b.activeSelf);
        run("wait 3");
        Assert.True(shown("timer_banner_0"));
        run("wait 3");
        Assert.True(shown("timer_banner_1"));
        Assert.False(shown("timer_banner_0"));
        run("tap main_menu exit");
        Assert.True(shown("more_games_1"));
        // Polls up to 500 frames, sleeping 10 ms before each, until the fetched link arrives,
        // since the server reply comes in the background.
        for (int i = 0; i < 500 && !links.more_games_link1.Contains("examplestudio.game"); i++) { Thread.Sleep(10); run("step 1"); }
        Assert.StartsWith("https://play.google.com/store/apps/details?id=com.examplestudio.game", links.more_games_link1);
        // The banner button opens the fetched link, and close hides the panel.
        run("tap banner_panel more_game_pressed_1", "tap banner_panel close_btn_banner");
        Assert.Contains("OpenURL " + links.more_games_link1, Engine.output);
        Assert.False(shown("banner_panel"));
    }
}
