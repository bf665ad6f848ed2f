/*
 * Drives the gameplay and agent scenes through the game harness and checks the HUD, power-ups, win
 * rewards, enemy behaviour, click-to-move, the minimap and a tip panel. Each test opens a level
 * with play or a scene with start, then passes string commands to run: tap with an object, a
 * method and arguments, step for frames, wait for seconds, and click, hold and anim. Results are
 * read back by name through find, shown, text and get, from counted printed lines, and from
 * statics and saves, which tests also set directly to reach a state without playing to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests : game
{
    static Vector3 at(string name) { return find(name).transform.position; }

    [Fact]
    public void the_hud_starts_pauses_resumes_switches_guns_and_moves_between_levels()
    {
        play(2);
        Assert.True(shown("ingame_penel"));
        Assert.Equal("0", text("enemies_killed_count"));
        Assert.Equal("100", text("health_text"));
        run("tap ingamegui paused_btn_pressed");
        Assert.Equal(0, Time.timeScale);
        Assert.True(shown("pause_panel"));
        run("tap ingamegui resume_pressed");
        Assert.Equal(1, Time.timeScale);
        // The launcher's counter reads the saved rocket_count, and the clip-size panel belongs
        // only to the rifle, so it hides here.
        run("tap ingamegui switch_gun");
        Assert.True(shown("rocket_launcher"));
        Assert.True(shown("rocket_count_left"));
        Assert.Equal(PlayerPrefs.GetInt("rocket_count").ToString(), text("rocket_count"));
        Assert.False(shown("clipsize_panel"));
        // With the save forced to 0, switching to the rifle and back shows out_of_rockets and
        // turns off raycasts on the shoot button, so taps no longer reach it.
        PlayerPrefs.SetInt("rocket_count", 0);
        run("tap ingamegui switch_gun", "tap ingamegui switch_gun");
        Assert.True(shown("out_of_rockets"));
        Assert.False(get<Image>("shoot_btn").raycastTarget);
        run("tap ingamegui switch_gun");
        Assert.True(shown("rifle"));
        Assert.True(shown("clipsize_panel"));
        // A destroyed Unity object equals null through its overloaded ==, so the old reference
        // shows that the restart replaced the HUD, which Assert.Null would miss.
        GameObject hud = find("ingamegui");
        run("tap ingamegui restart_btn_pressed");
        Assert.Equal("Game_play", Engine.scene);
        Assert.True(hud == null);
        // Next after level 2 stores 3 and returns to the main menu, which opens on level selection
        // a frame later.
        run("step 1", "tap ingamegui next_button_pressed");
        Assert.Equal(3, GameManager.level_no);
        Assert.Equal("main_menu", Engine.scene);
        run("step 1");
        Assert.True(shown("level_selection_panel"));
    }

    [Fact]
    public void power_ups_spend_one_each_and_with_none_left_the_shop_opens_on_their_tab()
    {
        play(1);
        // After the health change, a medi-kit heals back to 100 and the kit counter falls to 0, so
        // exactly one kit was held at the start.
        get<InGameGUI>("ingamegui").health_changes(60);
        run("tap ingamegui medi_kit_pressed");
        Assert.Equal("100", text("health_text"));
        Assert.Equal("0", text("medi_kit_count"));
        // The freeze lasts ten seconds: at 9.9 s the soldier has not moved, at 10 s the flag and
        // timer clear, and two frames later it moves again.
        run("tap ingamegui freez_btn_pressed");
        Assert.True(store_item_controller.is_freez);
        Assert.True(shown("timer_for_freez"));
        Vector3 still = at("soldier(Clone)");
        run("wait 9.9");
        Assert.Equal(still, at("soldier(Clone)"));
        run("wait 0.1");
        Assert.False(store_item_controller.is_freez);
        Assert.False(shown("timer_for_freez"));
        run("step 2");
        Assert.NotEqual(still, at("soldier(Clone)"));
        // Damaging both targets first lets the strike finish them: after 2.1 s both are gone, the
        // counter reads 2, one explosion is left for each, and the rifle's hide parameter is set.
        run("tap vehicle damage_is 100", "tap helicopter damage_is 10", "tap ingamegui air_strike_pressed", "wait 2.1");
        Assert.True(shown("jet"));
        Assert.Null(find("helicopter"));
        Assert.Null(find("vehicle"));
        Assert.Equal("2", text("enemies_killed_count"));
        Assert.Equal(2, Engine.live().Count(o => o.name == "explosion_prefab(Clone)"));
        Assert.Equal(true, get<Animator>("rifle").parameters["hide"]);
        run("tap ingamegui rocket_used");
        Assert.Equal("0", text("rocket_count"));
        // Saves start with one air strike, so the second request opens the shop on store_item_2
        // instead of striking.
        run("tap ingamegui air_strike_pressed", "step 1");
        Assert.True(shown("store_item_2"));
    }

    [Fact]
    public void a_win_pays_for_the_kills_doubles_on_the_highest_level_and_unlocks_the_next()
    {
        play(1);
        GameManager.soldier_killed = 4;
        GameManager.humvee_destroyed = 1;
        GameManager.heli_destroyed = 1;
        Gun.head_shot_count = 2;
        run("tap ingamegui game_is_ended true");
        int won = int.Parse(text("game_end_total_coins"));
        // Accepts 3, 4 or 5 coins per soldier, plus 5, 10 and 20 more, doubled on the highest
        // unlocked level, plus 20. At 4 per soldier: (16 + 35) × 2 + 20 = 122. The saved total is
        // the 10 seeded coins plus that win.
        Assert.Contains(won, new[] { 4 * 3, 4 * 4, 4 * 5 }.Select(kills => (kills + 5 + 10 + 20) * 2 + 20));
        Assert.Equal(10 + won, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.True(shown("objective_tick_1"));
        run("tap ingamegui success_effect_completed");
        Assert.True(shown("rate_us_panel"));
        run("tap ingamegui home_btn_pressed", "tap main_menu level_btn_pressed 1", "step 1", "tap game_starter start_game", "tap ingamegui game_is_ended false");
        Assert.True(shown("level_fail_panel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Fact]
    public void the_mission_gun_fires_a_bullet_a_shot_and_reloads_when_empty()
    {
        // With dev_rel saved as 1, leaving the weapon panel shows one more Unity ad, and level_no
        // 2 selects mission_gun_2.
        PlayerPrefs.SetInt("dev_rel", 1);
        start("main_menu");
        GameManager.level_no = 2;
        run("tap weapons_selection_panel SetActive true", "tap weapons_selection_panel next_pressed");
        int ads = count("Unity ad shown");
        run("step 1");
        Assert.True(shown("mission_gun_2"));
        Assert.Equal(ads + 1, count("Unity ad shown"));
        run("tap game_gui start_game");
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.True(shown("ingame_penel"));
        // 28 frames of held fire leave rounds in the clip; one more shot empties it and shows
        // reload, and a further tap only sets the animator trigger.
        run("hold fire_button", "step 28", "release fire_button", "step 1");
        Assert.False(shown("reload_btn"));
        run("tap game_gui shoot_btn", "step 1");
        Assert.True(shown("reload_btn"));
        run("tap game_gui shoot_btn");
        Assert.Equal(true, get<Animator>("mission_gun_2").parameters["trigger"]);
        run("tap game_gui reload_btn", "tap mission_gun_2 reload_end", "tap mission_gun_2 play_fire_sound");
        Assert.False(shown("reload_btn"));
        Assert.True(shown("smoke_obj(Clone)"));
        run("tap game_gui paused_btn_pressed");
        Assert.False(shown("smoke_obj(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void a_soldier_runs_to_its_position_and_shoots_bursts_at_the_camera()
    {
        play(1);
        run("wait 4");
        Assert.InRange(Vector3.Distance(at("attack_pos_0"), at("soldier(Clone)")), 0, 0.2f);
        Animator soldier = get<Animator>("animtor_obj");
        Assert.True(soldier.GetBool("attack"));
        // Eleven frames into the shooting state, a burst of 5 to 7 bullets exists: one aims at the
        // player, and every other one aims at a point in the camera's depth plane.
        run("anim animtor_obj shooting_state", "step 11");
        Vector3[] targets = Object.FindObjectsOfType(typeof(enemy_bullet_mover)).Cast<enemy_bullet_mover>().Select(b => b.target).ToArray();
        Assert.InRange(targets.Length, 5, 7);
        Assert.Single(targets, t => t == at("Player"));
        Assert.All(targets.Where(t => t != at("Player")), t => Assert.Equal(at("player_camera").z, t.z));
        // Each pass is one shooting cycle through idle; within nine passes attack clears, and one
        // crouch cycle sets it again.
        for (int pass = 0; pass < 9 && soldier.GetBool("attack"); pass++) run("step 9", "anim animtor_obj idle", "step 1", "anim animtor_obj shooting_state");
        Assert.False(soldier.GetBool("attack"));
        run("anim animtor_obj crouch_state", "step 9", "anim animtor_obj idle", "step 1");
        Assert.True(soldier.GetBool("attack"));
        get<enemy_attacking_1>("soldier(Clone)").play_hit_2();
        Assert.True(soldier.GetBool("being_hit"));
        game_data.is_game_end = true;
        int shots = count("sound fire_clip at volume 0.5");
        run("step 20");
        Assert.Equal(shots, count("sound fire_clip at volume 0.5"));
    }

    [Fact]
    public void a_helicopter_flies_its_waypoints_fires_bursts_and_falls_when_killed()
    {
        play(1);
        const string shot = "sound heli_fire_clip at volume 0.5";
        // Steps up to 1500 frames for 50 shots; the count then holds for 90 frames and rises
        // within 30 more, so a burst of 50 is followed by a pause of 91 to 120 frames.
        for (int i = 0; i < 1500 && count(shot) < 50; i++) run("step 1");
        Assert.Equal(50, count(shot));
        run("step 90");
        Assert.Equal(50, count(shot));
        run("step 30");
        Assert.True(count(shot) > 50);
        run("tap helicopter OnTriggerEnter heli_trigger");
        Assert.True(shown("particle_0"));
        Assert.False(shown("particle_1"));
        run("wait 0.5");
        Assert.True(shown("particle_1"));
        // Damage adds up: 85 shows smoke, 91 shows fire, and two hits of 10 reach 111 and kill it,
        // so it is retagged, spins, falls and is counted once.
        run("tap helicopter damage_is 85");
        Assert.True(shown("smoke_particle"));
        run("tap helicopter damage_is 6");
        Assert.True(shown("fire_particle"));
        Vector3 eye = find("player_camera").transform.localPosition;
        run("step 1", "tap helicopter damage_is 10", "tap helicopter damage_is 10");
        int shots = count(shot);
        Assert.Equal("dead_soldier", find("helicopter").tag);
        Assert.True(get<rotate>("helicopter").enabled);
        Assert.True(get<Rigidbody>("helicopter").useGravity);
        Assert.Equal("1", text("enemies_killed_count"));
        Assert.Equal(1, GameManager.heli_destroyed);
        run("wait 2", "step 2");
        Assert.Equal(shots, count(shot));
        Assert.Null(find("helicopter"));
        Assert.NotNull(find("explosion_prefab(Clone)"));
        Assert.NotEqual(eye, find("player_camera").transform.localPosition);
        run("wait 1.1");
        Assert.Equal(eye, find("player_camera").transform.localPosition);
    }

    [Fact]
    public void a_vehicle_takes_half_damage_shows_it_and_leaves_a_wreck()
    {
        play(1);
        // The vehicle takes half of each hit: 50 costs 25, leaving the bar at 0.75 of 100.
        run("tap vehicle damage_is 50");
        Assert.Equal(0.75f, get<Image>("health_bar").fillAmount, 3);
        // 120 more costs 60 (85 taken) and shows smoke; 10 more (90 taken) swaps the smoke for
        // fire.
        run("tap vehicle damage_is 120");
        Assert.True(shown("smoke_particle"));
        run("tap vehicle damage_is 10");
        Assert.True(shown("fire_particle"));
        Assert.False(shown("smoke_particle"));
        GameObject tire = find("tire_0");
        Assert.Equal(at("vehicle"), tire.transform.position);
        // 22 more (101 taken) destroys it: the tires come off unparented with an upward force
        // beside a wreck, and the tire is gone five seconds later.
        run("tap vehicle damage_is 22");
        Assert.Null(find("vehicle"));
        Assert.NotNull(find("destroyed_obj(Clone)"));
        Assert.Null(tire.transform.parent);
        Assert.True(tire.GetComponent<Rigidbody>().force.y > 0);
        Assert.Equal(1, GameManager.humvee_destroyed);
        Assert.Equal("1", text("enemies_killed_count"));
        run("wait 5");
        Assert.True(tire == null);
    }

    [Fact]
    public void patrols_loop_their_waypoints_reveal_soldiers_and_a_fail_point_loses_the_level()
    {
        play(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("enemy_soldier"), e => e.name == "soldier(Clone)");
        run("wait 30");
        // After 30 s, patrols have revealed two more soldiers.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("enemy_soldier").Count(e => e.name == "soldier(Clone)"));
        Assert.Contains("SendMessage start_action has no receiver!", Engine.errors);
        tutorial.is_tut_running = true;
        Vector3 bird = at("bird");
        run("wait 1");
        Assert.Equal(bird, at("bird"));
        tutorial.is_tut_running = false;
        run("wait 75");
        Assert.True(shown("level_fail_panel"));
        play(1);
        run("wait 1");
        Assert.Equal(find("boat_wandering_pos").transform.position, at("boat"));
    }

    [Fact]
    public void a_click_moves_the_pointer_and_the_agent_walks_there_through_a_portal_when_shorter()
    {
        start("agent_scene");
        // Screen point 640, 400 drops the pointer within 0.1 of (0, 0, 10), and the agent reaches
        // it within 3.5 s.
        run("click 640 400");
        Assert.InRange(Vector3.Distance(at("pointer(Clone)"), new Vector3(0, 0, 10)), 0, 0.1f);
        run("wait 3.5");
        Assert.Equal(at("pointer(Clone)"), at("agent"));
        // This target lies where a portal shortens the route; five frames in, the animator drives
        // speed 3.5 and direction 116.6.
        run("click 733 697", "step 5");
        Animator animator = get<Animator>("agent_model");
        Assert.Equal(3.5f, (float)animator.parameters["Speed"], 2);
        Assert.Equal(116.6f, (float)animator.parameters["Direction"], 1);
        run("wait 3.5");
        Assert.True(at("agent").z > 55);
        run("wait 2");
        Assert.Equal(at("pointer(Clone)"), at("agent"));
    }

    [Fact]
    public void the_minimap_camera_stays_above_the_player_and_turns_with_it()
    {
        play(1);
        // The minimap takes the player's x and z at height 50, so (5, 2, 7) gives (5, 50, 7), and
        // its up axis follows the player's forward after the Mouse X turn.
        find("Player").transform.position = new Vector3(5, 2, 7);
        Input.set_axis("Mouse X", 30);
        run("step 1");
        Transform map = find("minimap_camera").transform;
        Assert.Equal(new Vector3(5, 50, 7), map.position);
        Assert.Equal(find("Player").transform.forward, map.rotation * Vector3.up);
    }

    [Fact]
    public void a_panel_shows_a_random_tip_and_the_counters_from_the_saves()
    {
        start("main_menu");
        // A 0 followed by thirty 3s shows 90 stars, the sum of the digits, and the tip is one of
        // its own texts.
        PlayerPrefs.SetString("stars_value2", "0" + new string('3', 30));
        PlayerPrefs.SetInt("medic_pack_count", 7);
        run("tap main_menu play_btn_presssed", "tap store_panel SetActive true", "tap loading_obj SetActive true");
        Assert.Equal("90", text("stars"));
        Assert.Equal("7", text("shop_medic"));
        Assert.Contains(text("tip"), get<show_random_texts>("tip").texts);
    }
}
