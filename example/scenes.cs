// The scenes that Unity would load from the game's scene files, built in code: the objects that each
// scene holds, with the scripts of src/ on them and their fields set as the scene would set them.
// A field left empty is set to the object of the same name, the nearest one inside the script's own
// object first; blank placeholders stand for the art (sprites, sounds, meshes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using NavMeshExtension;

/// <summary>
/// Builds each scene from code. A scene method creates its objects through obj, which records each
/// one in built. The wrapper made by build then runs link over every script on those objects, so
/// any public object field still null is filled by name. Arrays and fields the scene method already
/// set are left as they are.
/// </summary>
public static class scenes
{
    /// <summary>
    /// Holds the objects of the scene being built, in the order they were made. It is cleared at
    /// the start of each build, so link and find_built only ever see the current scene's objects.
    /// </summary>
    static List<GameObject> built = new List<GameObject>();

    /// <summary>
    /// Program.Main calls this before it loads main_menu. The "load" command takes the same names:
    /// main_menu, Game_play, assult_scene and agent_scene.
    /// </summary>
    public static void register()
    {
        Engine.register_scene("main_menu", build(main_menu));
        Engine.register_scene("Game_play", build(game_play));
        Engine.register_scene("assult_scene", build(assult_scene));
        Engine.register_scene("agent_scene", build(agent_scene));
    }

    /// <summary>
    /// Looks among Engine.live() for objects with this name and puts those active in the hierarchy
    /// first. OrderBy is stable, so among equals the earliest in live order wins. It returns null
    /// when nothing matches. For example, if two objects are named muzzle and only one is active,
    /// that one is returned.
    /// </summary>
    public static GameObject find(string name)
    {
        return Engine.live().Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
    }

    /// <summary>
    /// The returned action builds the scene first and links afterwards. This way a field can be
    /// matched to an object created later in the same scene method.
    /// </summary>
    static Action build(Action scene)
    {
        return () =>
        {
            // Without this clear, names from the previously loaded scene could still match in link
            // and find_built.
            built.Clear();
            scene();
            foreach (GameObject go in built.ToArray())
                foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) link(script);
        };
    }

    /// <summary>
    /// Fills each public instance field that is still null and whose type derives from
    /// UnityEngine.Object. AudioClip and Sprite fields first get a placeholder named after the
    /// field. A built object named like the field is then looked for and, if found, assigned
    /// directly for GameObject fields, otherwise through GetComponent of the field's type. Arrays
    /// such as GameObject[] fail the type test, so scene methods must set them themselves.
    /// </summary>
    static void link(MonoBehaviour script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields the scene method set by hand are non-null here and so are kept. Value fields,
            // strings and arrays are skipped.
            if (f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
            if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
            // Objects inside the script's own hierarchy sort first. With two objects named muzzle
            // in Game_play, a muzzle field on a script of the soldier gets the soldier's child,
            // and one on the helicopter gets the helicopter's child.
            GameObject go = built.Where(o => o.name == f.Name).OrderBy(o => inside(o, script.gameObject) ? 0 : 1).FirstOrDefault();
            // If the matched object lacks a component of the field's type, GetComponent gives no
            // component and the field stays empty.
            if (go != null) f.SetValue(script, f.FieldType == typeof(GameObject) ? go : (object)go.GetComponent(f.FieldType));
        }
    }

    /// <summary>
    /// Walks from o up through its parents. It starts at o itself, so an object counts as inside
    /// itself.
    /// </summary>
    static bool inside(GameObject o, GameObject root)
    {
        for (Transform t = o.transform; t != null; t = t.parent)
            if (t == root.transform) return true;
        return false;
    }

    /// <summary>
    /// Every object made here, directly or through at, objs, gun and the other helpers, is added to
    /// built. That is what lets link and find_built see it. The object is parented before it is
    /// deactivated, and the tag defaults to "Untagged".
    /// </summary>
    static GameObject obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            // Resets the child onto its parent's origin. Callers that need an offset, such as the
            // player camera, set localPosition again afterwards.
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(active);
        built.Add(go);
        return go;
    }

    /// <summary>
    /// Sets the world position after parenting, so the coordinates are not relative to the parent.
    /// For example, heli_point_1 stands at (20, 15, 60) even though helicopter_points is at (40,
    /// 20, 80).
    /// </summary>
    static GameObject at(string name, GameObject parent, float x, float y, float z, string tag = "Untagged")
    {
        GameObject go = obj(name, parent, true, tag);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Numbers from zero: objs("banner_", banner, 3) makes banner_0, banner_1 and banner_2, all
    /// under the same parent.
    /// </summary>
    static GameObject[] objs(string prefix, GameObject parent, int count, bool active = true)
    {
        return Enumerable.Range(0, count).Select(i => obj(prefix + i, parent, active)).ToArray();
    }

    static Text text(string name, GameObject parent)
    {
        return obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The show_values script and the Text it writes to sit on the same new object.
    /// </summary>
    static void counter(string name, GameObject parent, show_values.value_type type)
    {
        show_values values = obj(name, parent).AddComponent<show_values>();
        values.type = type;
        values.text = values.gameObject.AddComponent<Text>();
    }

    /// <summary>
    /// The camera object is tagged MainCamera and also carries an interactive_sound_player.
    /// </summary>
    static GameObject camera(string name, GameObject parent)
    {
        GameObject go = obj(name, parent, true, "MainCamera");
        go.AddComponent<Camera>();
        go.AddComponent<interactive_sound_player>();
        return go;
    }

    /// <summary>
    /// The panel starts hidden. Its tip child is active but shows only once the panel itself is
    /// shown, and show_random_texts draws from the four tips given here.
    /// </summary>
    static void loading_screen(GameObject parent)
    {
        GameObject panel = obj("loading_obj", parent, false);
        panel.AddComponent<loading>();
        show_random_texts tip = obj("tip", panel).AddComponent<show_random_texts>();
        tip.gameObject.AddComponent<Text>();
        tip.texts = new string[] { "Headshots earn extra coins.", "Call an air strike to clear the field.", "A medic kit restores full health.", "Freeze the enemy to win time." };
    }

    /// <summary>
    /// Muzzle flash and shell children start hidden and the smoke child starts shown. The gun
    /// object is created active and only set to the requested state after its children exist. Each
    /// gun carries the tag "gun", which FPSInputController.shoot_pressed uses to find the shown
    /// gun.
    /// </summary>
    static GameObject gun(string name, GameObject parent, int clip_size, bool active)
    {
        GameObject go = obj(name, parent, true, "gun");
        go.AddComponent<Animator>();
        go.AddComponent<gun_controller>().total_clip_size = clip_size;
        obj("muzzel_obj", go, false);
        obj("smoke_outter", go);
        obj("shell_obj", go, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Builds a root object and hands it to Engine.make_prefab, returning whatever that gives back.
    /// </summary>
    static GameObject prefab(string name, string tag = "Untagged")
    {
        return Engine.make_prefab(obj(name, null, true, tag));
    }

    /// <summary>
    /// Places a speed_giver at a world position, as at does, and sets its speed.
    /// </summary>
    static speed_giver waypoint(string name, GameObject parent, float x, float y, float z, float speed)
    {
        speed_giver point = at(name, parent, x, y, z).AddComponent<speed_giver>();
        point.speed = speed;
        return point;
    }

    /// <summary>
    /// Puts all the ad, purchase, link and date scripts on one root object tagged ads_obj. Its
    /// consent_dialog child starts hidden.
    /// </summary>
    static void ads_object()
    {
        GameObject ads = obj("ads", null, true, "ads_obj");
        ads.AddComponent<infinite_object>();
        ads.AddComponent<ads_calling>().dialog = obj("consent_dialog", ads, false);
        ads.AddComponent<unity_ads_calling>();
        ads.AddComponent<chartboost_implementation>();
        ads.AddComponent<applovin_implementation>();
        ads.AddComponent<facebook_implementation>();
        ads.AddComponent<Purchaser>();
        ads.AddComponent<links>();
        ads.AddComponent<read_date>();
        ads.AddComponent<remote_more_games>();
    }

    // Tabs: 0 the special packs, 1 medic kits, 2 air strikes, 3 rockets.
    static GameObject shop(GameObject parent, GameObject nec)
    {
        // The panel starts hidden, with four item pages and four matching tab buttons.
        GameObject panel = obj("store_panel", parent, false);
        store_selection selection = panel.AddComponent<store_selection>();
        selection.nec_panel = nec;
        selection.store_item = objs("store_item_", panel, 4);
        selection.store_item_button = objs("store_tab_", panel, 4);
        // Each row holds the item page index, the item count and the price, and row i belongs to
        // names[i]. For example, {1, 1, 20} puts medic_pack under store_item_1 with one item at
        // price 20. Both special packs go under store_item_0.
        int[,] packs = { { 0, 3, 100 }, { 0, 3, 150 }, { 1, 1, 20 }, { 2, 1, 30 }, { 3, 1, 25 } };
        string[] names = { "special_pack_1", "special_pack_2", "medic_pack", "air_strike_pack", "rocket_pack" };
        for (int i = 0; i < names.Length; i++)
        {
            purchase_meta pack = obj(names[i], selection.store_item[packs[i, 0]]).AddComponent<purchase_meta>();
            pack.number_of_items = packs[i, 1];
            pack.price = packs[i, 2];
            // Each pack's price label is its own child, named like medic_pack_price.
            pack.text_label = text(names[i] + "_price", pack.gameObject);
        }
        counter("shop_medic", panel, show_values.value_type.medic);
        counter("shop_air_strike", panel, show_values.value_type.airstrike);
        counter("shop_rocket", panel, show_values.value_type.rocket);
        counter("shop_freez", panel, show_values.value_type.freez);
        return panel;
    }

    static void main_menu()
    {
        camera("main_camera", null);
        GameObject music = obj("music");
        music.AddComponent<AudioSource>().clip = new AudioClip("menu_music");
        music.AddComponent<GameManager1>();
        ads_object();

        GameObject canvas = obj("canvas");
        canvas.AddComponent<Share>();
        // anim gets an empty array rather than staying null, because link never fills arrays.
        obj("main_menu", canvas).AddComponent<main_menu_1>().anim = new GameObject[0];
        GameObject header = obj("header_panel", canvas);
        counter("coins", header, show_values.value_type.coins);
        GameObject main_panel = obj("main_menu_panel", canvas);
        obj("ad_item", main_panel).AddComponent<can_enable>();
        // Only the remove-ads entry is flagged; ad_item keeps the default.
        obj("remove_ads_button", main_panel).AddComponent<can_enable>().is_remove_button = true;
        GameObject banner = obj("banner_panel", canvas);
        banner.AddComponent<custom_banner>().banners = objs("banner_", banner, 3);
        GameObject timer_banner = obj("timer_banner", canvas);
        // The plain banners start shown, while the timer banners start hidden.
        timer_banner.AddComponent<custom_banner_timer>().banners = objs("timer_banner_", timer_banner, 3, false);

        GameObject levels = obj("level_selection_panel", canvas, false);
        mission_sel_locking missions = obj("missions", levels).AddComponent<mission_sel_locking>();
        missions.mission_locked = objs("mission_locked_", levels, 3);
        missions.mission_unlocked = objs("mission_unlocked_", levels, 3);
        counter("stars", levels, show_values.value_type.stars);

        GameObject settings = obj("setting_menu_panel", canvas, false);
        foreach (string icon in new string[] { "music_icon", "sound_icon" })
        {
            GameObject go = obj(icon, settings);
            go.AddComponent<Image>();
            go.AddComponent<sprite_switch>();
            // Each icon's Button is registered with a handler by name: sprite_swap for music and
            // sprite_swap2 for sound.
            go.AddComponent<Button>().onClick.add_persistent(icon == "music_icon" ? "sprite_swap" : "sprite_swap2");
        }
        music_value music_slider = obj("music_slider", settings).AddComponent<music_value>();
        music_slider.sen_slider = music_slider.gameObject.AddComponent<Slider>();
        // The listener drops the slider's new value and calls on_slider_change without arguments.
        // The same pattern is used for the sound and sensitivity sliders below.
        music_slider.sen_slider.onValueChanged.AddListener(v => music_slider.on_slider_change());
        sound_value sound_slider = obj("sound_slider", settings).AddComponent<sound_value>();
        sound_slider.sen_slider = sound_slider.gameObject.AddComponent<Slider>();
        sound_slider.sen_slider.onValueChanged.AddListener(v => sound_slider.on_slider_change());
        sensitivity_value sensitivity = obj("sensitivity_slider", settings).AddComponent<sensitivity_value>();
        sensitivity.sen_slider = sensitivity.gameObject.AddComponent<Slider>();
        sensitivity.sen_slider.onValueChanged.AddListener(v => sensitivity.on_slider_change());

        GameObject rate = obj("rate_us_panel", canvas, false);
        GameObject more = obj("more_games_panel", rate);
        // The three game entries, more_games_0 to more_games_2, start hidden under the rate panel.
        more.AddComponent<more_games>().games_panels = objs("more_games_", more, 3, false);
        obj("want_to_rate", canvas, false);

        // This one panel, tagged "nec", is shared as the not-enough-coins object by weapon
        // selection, every upgrade row and the store.
        GameObject nec = obj("nec_panel", canvas, false, "nec");
        nec.AddComponent<nec_selection>();
        GameObject weapons = obj("weapons_selection_panel", canvas, false);
        weapon_selection selection = weapons.AddComponent<weapon_selection>();
        selection.guns = objs("weapon_", weapons, 4, false);
        selection.guns_activated_blip = objs("blip_", weapons, 4, false);
        selection.not_enough_coinobj = nec;
        GameObject upgrade = obj("upgrade_panel", canvas, false);
        weapons_upgrade upgrader = upgrade.AddComponent<weapons_upgrade>();
        upgrader.guns = objs("upgrade_weapon_", upgrade, 4, false);
        // Starts at 1, so weapon_0 gets no guns script, lock objects, price or upgrade rows. The
        // price is 500 × (i − 1): 0 for weapon_1, 500 for weapon_2 and 1000 for weapon_3.
        for (int i = 1; i < 4; i++)
        {
            guns weapon = selection.guns[i].AddComponent<guns>();
            weapon.this_weapon_no = i;
            weapon.locked_obj = obj("weapon_" + i + "_locked", selection.guns[i]);
            weapon.unlocked_obj = obj("weapon_" + i + "_unlocked", selection.guns[i]);
            text("weapon_" + i + "_price", selection.guns[i]).text = (500 * (i - 1)).ToString();
            foreach (string stat in new string[] { "damage", "clipsize", "zoom" })
            {
                // Each of weapons 1 to 3 gets three rows, for damage, clipsize and zoom, named
                // like weapon_2_zoom. Each row has its own price text, button, bar and percent
                // label.
                GameObject row = obj("weapon_" + i + "_" + stat, upgrader.guns[i]);
                inventory item = row.AddComponent<inventory>();
                item.inventory_name = stat;
                item.weapon_number = i;
                item.final_value = 5;
                item.upgrade_prices = new int[] { 0, 0, 100, 200, 400, 800 };
                item.weapon_upgrade_panel = upgrade;
                item.not_enough_coinobj = nec;
                item.upgrade_price_text = text(row.name + "_price", row);
                item.upgrade_btn = obj(row.name + "_button", row);
                item.bar_image = obj(row.name + "_bar", row).AddComponent<Image>();
                item.percentage_text = text(row.name + "_percent", row);
            }
        }
        // The loading panel must be built before find_built looks for it, since find_built throws
        // when no built object has the name.
        store_selection store_panel = shop(canvas, nec).GetComponent<store_selection>();
        store_panel.weapon_sel_panel = weapons;
        loading_screen(canvas);
        store_panel.loading_panel = find_built("loading_obj");
    }

    /// <summary>
    /// First throws when no object in built has this name, and among duplicates it returns the
    /// earliest made. It can only be called while a scene is being built.
    /// </summary>
    static GameObject find_built(string name)
    {
        return built.First(o => o.name == name);
    }

    static void game_play()
    {
        // The player stands at (0, 2, 0). Its camera is set 0.8 higher after obj has zeroed the
        // local position.
        GameObject player = at("Player", null, 0, 2, 0, "Player");
        FPSInputController input = player.AddComponent<FPSInputController>();
        player.AddComponent<MouseLook>();
        GameObject eye = camera("player_camera", player);
        eye.transform.localPosition = new Vector3(0, 0.8f, 0);
        eye.AddComponent<EZCameraShake.CameraShaker>();
        GameObject particles = obj("player_particles", player);
        ParticleSequence sequence = particles.AddComponent<ParticleSequence>();
        // The particle sequence starts disabled, and both of its particles start hidden.
        sequence.enabled = false;
        sequence.particles = objs("particle_", particles, 2, false);
        // Index 0 is the shown rifle with a 30-round clip, and index 1 is the hidden rocket
        // launcher with a clip of 1. SwitchGun cycles through this array in that order.
        input.guns = new GameObject[] { gun("rifle", player, 30, true), gun("rocket_launcher", player, 1, false) };
        input.guns[0].AddComponent<Gun>();
        input.guns[1].AddComponent<Gun>().is_rocket_launcher = true;
        prefab("smoke_obj", "smoke");

        GameObject gui = obj("ingamegui", null, true, "ingamegui");
        InGameGUI hud = gui.AddComponent<InGameGUI>();
        gui.AddComponent<GameManager>();
        gui.AddComponent<store>();
        gui.AddComponent<Share>();
        GameObject panel = obj("ingame_penel", gui, false);
        foreach (string image in new string[] { "shoot_btn", "but", "health_img", "red_health", "blue_health" })
            obj(image, panel).AddComponent<Image>();
        foreach (string label in new string[] { "air_strike_count", "medi_kit_count", "health_value_count", "enemies_killed_count", "freez_count", "health_text" })
            text(label, panel);
        text("rocket_count", obj("rocket_count_left", panel));
        obj("out_of_rockets", panel, false);
        obj("zoom_btn", panel);
        obj("cross", panel);
        GameObject clip_panel = obj("clipsize_panel", panel);
        obj("reload_btn", panel, false);
        // Both guns write to the same clip-size panel.
        foreach (GameObject g in input.guns) g.GetComponent<gun_controller>().clip_size_panel = clip_panel;
        hud.rocket_launcher_obj = input.guns[1];
        obj("pause_panel", gui, false);
        GameObject success = obj("level_success_panel", gui, false);
        foreach (string label in new string[] { "game_end_total_coins", "game_end_enimies_killed_count", "game_end_headshot_count" })
            text(label, success);
        hud.objective_ticks = objs("objective_tick_", success, 3, false);
        hud.sccuess_btns = objs("success_button_", success, 2, false);
        obj("double_coins", success, true, "double_coins").AddComponent<double_coins>();
        text("double_coins_text", obj("doubled_panel", gui, false));
        foreach (string name in new string[] { "level_fail_panel", "rate_us_panel", "scrath_panel", "rate_us_check", "share_us_panel", "share_added_coins" })
            obj(name, gui, false);
        obj("game_starter", gui).AddComponent<game_starter>();
        GameObject nec = obj("not_enough_panel", gui, false, "nec");
        nec.AddComponent<nec_selection>();
        shop(gui, nec);
        loading_screen(gui);
        // Because built was cleared for this scene, find_built returns Game_play's store and
        // loading panels, not the ones from the main menu.
        find_built("store_panel").GetComponent<store_selection>().loading_panel = find_built("loading_obj");

        GameObject items = obj("store_item_controller", null, true, "store_item_controller");
        items.AddComponent<store_item_controller>();
        obj("jet", items, false);
        obj("timer_for_freez", items, false).AddComponent<freez_timer>();

        // The soldier is made as a scene object, so link still fills its scripts' fields. Only
        // then is it turned into a prefab, which the spawner uses as enemy_prefab.
        GameObject soldier = obj("soldier", null, true, "enemy_soldier");
        enemy_attacking_1 enemy = soldier.AddComponent<enemy_attacking_1>();
        enemy.anim_controller = obj("animtor_obj", soldier).AddComponent<Animator>();
        // The firing point sits 1.5 up and 0.5 forward of the soldier's origin.
        obj("bullet_fire_pos", soldier).transform.localPosition = new Vector3(0, 1.5f, 0.5f);
        obj("muzzle", soldier, false);
        Engine.make_prefab(soldier);
        prefab("bullet_prefab").AddComponent<enemy_bullet_mover>();
        GameObject env = obj("env", null, true, "env");
        enemy_spawner spawner = env.AddComponent<enemy_spawner>();
        spawner.enemy_prefab = soldier;
        // Three spawn points at world positions between 40 and 50 along z.
        spawner.spawn_points = new Transform[] { at("spawn_0", env, -10, 0, 40).transform, at("spawn_1", env, 10, 0, 45).transform, at("spawn_2", env, 0, 0, 50).transform };
        GameObject dest = obj("dest_pos", null, true, "dest_pos");
        // Each attack group holds a single transform, at z of 25, 28 and 30.
        dest.AddComponent<dest_positions>().array_class_of_trans = new class_of_trans[] {
            new class_of_trans { trasn = new Transform[] { at("attack_pos_0", dest, -6, 0, 25).transform } },
            new class_of_trans { trasn = new Transform[] { at("attack_pos_1", dest, 6, 0, 28).transform } },
            new class_of_trans { trasn = new Transform[] { at("attack_pos_2", dest, 0, 0, 30).transform } } };

        // The helicopter starts on the same spot as its path root, (40, 20, 80). Its path runs
        // through (20, 15, 60) and ends at (5, 12, 40).
        GameObject points = at("helicopter_points", null, 40, 20, 80, "helicopter_points");
        waypoint("heli_point_1", points, 20, 15, 60, 5);
        speed_giver last = waypoint("heli_point_2", points, 5, 12, 40, 5);
        last.is_end = true;
        // The final point is turned toward the player, whose position is already set at (0, 2, 0).
        last.transform.LookAt(player.transform);
        // The helicopter and the vehicle carry the same enemy_soldier tag as the soldier.
        GameObject heli = at("helicopter", null, 40, 20, 80, "enemy_soldier");
        heli.AddComponent<EnemyHelicopterMovement>();
        heli.AddComponent<EnemyHelicopterController>();
        // The body is kinematic, and the rotate script starts disabled.
        heli.AddComponent<Rigidbody>().isKinematic = true;
        heli.AddComponent<rotate>().enabled = false;
        obj("muzzle", heli, false);
        obj("bullet_fire_pos", heli);
        obj("fire_particle", heli, false);
        obj("smoke_particle", heli, false);
        foreach (string effect in new string[] { "sparks", "explosion_prefab", "airstrike_explosion", "destroyed_obj" }) prefab(effect);
        // The trigger box sits exactly at the player's starting position.
        at("heli_trigger", null, 0, 2, 0, "heli_trigger").AddComponent<BoxCollider>();

        GameObject vehicle = at("vehicle", null, -15, 0, 35, "enemy_soldier");
        EnemyVehicles humvee = vehicle.AddComponent<EnemyVehicles>();
        GameObject bar = obj("health_bar", vehicle);
        bar.AddComponent<Image>();
        bar.AddComponent<health_bar>();
        // Each of the four tires gets its own kinematic Rigidbody.
        humvee.tires = objs("tire_", vehicle, 4);
        foreach (GameObject tire in humvee.tires) tire.AddComponent<Rigidbody>().isKinematic = true;
        obj("fire_particle", vehicle, false);
        obj("smoke_particle", vehicle, false);

        GameObject bird_path = at("heli_wandering_pos", null, 0, 30, 100, "heli_wandering_pos");
        waypoint("bird_point_1", bird_path, 60, 30, 100, 10);
        // The bird starts at (0, 30, 100) facing its first point. The second point is marked
        // can_alert.
        waypoint("bird_point_2", bird_path, 60, 30, 160, 10).can_alert = true;
        waypoint("bird_point_3", bird_path, 0, 30, 160, 10);
        GameObject bird = at("bird", null, 0, 30, 100);
        bird.transform.LookAt(new Vector3(60, 30, 100));
        bird.AddComponent<bird_movement_1>();
        GameObject boat_path = at("boat_wandering_pos", null, -50, 0, 120, "boat_wandering_pos");
        waypoint("boat_point_1", boat_path, -50, 0, 220, 2);
        // The boat's second point is marked can_fail_level. GameManager.game_lost_called is the
        // receiver named for a patrol reaching such a point.
        waypoint("boat_point_2", boat_path, -50, 0, 320, 2).can_fail_level = true;
        at("boat", null, -50, 0, 120).AddComponent<bird_movement_Boat>();

        obj("interactive_sound", null, true, "interactive_sound").AddComponent<interactive_sound_player>();
        // The minimap camera sits 50 units up and is given the player's transform.
        at("minimap_camera", null, 0, 50, 0).AddComponent<Mini_map_follow>().player = player.transform;
    }

    static void assult_scene()
    {
        camera("main_camera", null);
        obj("Player", null, true, "Player").AddComponent<FPSInputController>();
        GameObject canvas = obj("game_gui");
        game_gui mission = canvas.AddComponent<game_gui>();
        // Nineteen hidden guns, mission_gun_0 to mission_gun_18, each with a 30-round clip.
        mission.guns = Enumerable.Range(0, 19).Select(level => gun("mission_gun_" + level, canvas, 30, false)).ToArray();
        foreach (string panel in new string[] { "ingame_penel", "pause_panel", "start_panel", "reload_btn" })
            obj(panel, canvas, false);
        obj("clip_size_panel", canvas);
        // The fire button carries continous_clicked.
        obj("fire_button", canvas).AddComponent<continous_clicked>();
        loading_screen(canvas);
        prefab("smoke_obj", "smoke");
        obj("test_weapon_selection").AddComponent<test_weapon_selection>();
        // The weapon selection menu starts hidden.
        obj("weapon_sel_menu", null, false);
    }

    static void agent_scene()
    {
        // The camera at (0, 30, -20) looks down toward (0, 0, 10).
        GameObject eye = at("main_camera", null, 0, 30, -20, "MainCamera");
        eye.AddComponent<Camera>();
        eye.transform.LookAt(new Vector3(0, 0, 10));
        // The box is centred at y −0.5 with a height of 1, so its top face is at y 0. It spans x
        // from −50 to 50 and z from −30 to 70.
        at("ground", null, 0, -0.5f, 20).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        GameObject agent = at("agent", null, 0, 0, 0);
        agent.AddComponent<AgentController>();
        agent.AddComponent<AgentAnimator>();
        obj("agent_model", agent).AddComponent<Animator>();
        prefab("pointer");
        GameObject portals = obj("portals");
        PortalManager manager = portals.AddComponent<PortalManager>();
        // There is one portal, from (10, 0, 5) to (10, 0, 60). In PortalManager.GetPath from (0,
        // 0, 0) to (10, 0, 65), the direct walk is about 65.8. Going through the portal means
        // walking about 11.2 to the entry, then 5 from the exit, for about 16.2. That is shorter,
        // so the path is [start, entry, exit, end].
        manager.entries = new Transform[] { at("portal_entry", portals, 10, 0, 5).transform };
        manager.exits = new Transform[] { at("portal_exit", portals, 10, 0, 60).transform };
    }
}
