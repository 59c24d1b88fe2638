/*
 * Builds the objects of each round scene, and of the range, rumble test and map scenes, as
 * builders that Scenes.Table calls after the scene loads. Every round starts from Players, which
 * makes four armed players and the script that hides unused seats. It then adds tables, trigger
 * areas and the round's scripts. Drawn, Thing and Prefab stack up a named object with a
 * placeholder sprite, collider and tag. Set fills fields by reflection, as a scene file would.
 */
using System.Linq;
using UnityEngine;

/// <summary>The rounds' scenes: the players with their guns and cash, tables, areas and timers.</summary>
public static partial class Scenes
{
    /// <summary>
    /// Each seat has a corner: player_n stands at Spawns[n - 1], so player_1 is at (-5, 5) and
    /// player_4 at (5, -5). A seat above 4 throws.
    /// </summary>
    static readonly Vector2[] Spawns = { new Vector2(-5f, 5f), new Vector2(5f, 5f), new Vector2(-5f, -5f), new Vector2(5f, -5f) };

    static void Heist()
    {
        Players();
        Script<all_players_dead>();
        MoneyTable();
        ReloadTable();
        Areas("bank_exit", "bank_cust", "bank_office");
    }

    static void HighNoon()
    {
        GameObject[] players = Players();
        Script<advance_high_noon>();
        // Marks are made per player in seat order, so entry 0 is player_1's mark.
        Set(Script<noon_manager>(), "playerMarks", players.Select(Mark).ToArray());
        MoneyTable();
        ReloadTable();
        Areas("town_saloon", "town_jailhouse", "town_hideout");
    }

    static void Arena()
    {
        Players();
        GameObject ring = Drawn("barrier", null, "barrier");
        ring.transform.localScale = new Vector3(2f, 2f, 1f);
        ring.AddComponent<Collider2D>();
        ring.AddComponent<barrier>().theBarrer = ring;
        Script<arena_game>();
        ReloadTable();
    }

    static void Agency()
    {
        GameObject[] players = Players();
        GameObject drink = Prefab("drink", "Untagged", "drink");
        foreach (GameObject player in players)
        {
            Set(player.GetComponent<new_player_script>(), "drink", drink);
        }
        string[] colours = { "blue", "red", "green", "yellow" };
        game_agency_new agency = Obj("AGENCY_MANAGER").AddComponent<game_agency_new>();
        // Tables stand at x = -6 + 4i: blue at -6, red at -2, green at 2 and yellow at 6, all
        // tagged table.
        Set(agency, "tables", colours.Select((colour, i) => Thing("table_" + colour, "table", "table", -6f + 4f * i, 0f)).ToArray());
        // The path player_1/gun walks to the gun child that Player made. It finds it because every
        // player is still active while the scene is built.
        Set(agency, "playerGuns", players.Select(player => GameObject.Find(player.name + "/gun")).ToArray());
        Set(agency, "playerMarks", players.Select(Mark).ToArray());
        Script<advance_agency>();
        MoneyTable();
        Areas("club_exit", "club_dance");
    }

    static void SummerCamp()
    {
        GameObject[] players = Players();
        GameObject[] knives = players.Select(player =>
        {
            GameObject blade = Thing("knife", "knife", "knife", 0.5f, -0.5f, player);
            Set(blade.AddComponent<knife>(), "anim", blade.AddComponent<Animator>());
            // Each knife starts hidden as a child of its player, offset to (0.5, -0.5).
            blade.SetActive(false);
            return blade;
        }).ToArray();
        GameObject weapons = Obj("reveal_weapon");
        weapons_summercamp camp = weapons.AddComponent<weapons_summercamp>();
        Set(camp, "anim", weapons.AddComponent<Animator>());
        Set(camp, "playerGuns", players.Select(player => GameObject.Find(player.name + "/gun")).ToArray());
        Set(camp, "playerKnives", knives);
        Set(camp, "playerFlashlights", players.Select(player => Drawn("flashlight", player, "flashlight", 1f, 0f)).ToArray());
        Set(camp, "players", players);
        Script<advance_summercamp>();
    }

    static void Warehouse()
    {
        GameObject[] players = Players();
        foreach (GameObject player in players)
        {
            package parcel = player.AddComponent<package>();
            // Each player gets its own box prefab, so four objects named box exist among the
            // prefabs, all tagged boxes.
            parcel.box = Prefab("box", "boxes", "box");
            parcel.box.AddComponent<box_prefab>();
            parcel.box_sprite = Look("box");
            Set(parcel, "box_owner", player.name);
        }
        Thing("box_pile", "boxes", "boxes", -3f, 3f);
        MoneyTable();
        ReloadTable();
        Areas("yard_exit", "yard_truck", "yard_break", "yard_office");
        Script<advance_warehouse>();
    }

    static void Range()
    {
        Script<go_back>();
        // Builds a single player and no player_counter, because Player is called rather than
        // Players.
        Player(1);
    }

    static void RumbleTest()
    {
        GameObject stand = Obj("test_rumble", null, -5f, 3f);
        stand.AddComponent<Collider2D>();
        // The stand at (-5, 3) has a collider, so the contact commands can reach it. It is bound
        // to pads One and Two.
        test_rumble rumble = stand.AddComponent<test_rumble>();
        rumble.playerI_One = XInputDotNetPure.PlayerIndex.One;
        rumble.playerI_Two = XInputDotNetPure.PlayerIndex.Two;
        Player(1);
    }

    static void MapSpawner()
    {
        Map spawner = Obj("Map", null, 2f, 1f).AddComponent<Map>();
        spawner.map = Prefab("map", "Untagged", "map");
        // Makes three bare prefabs, player_1 to player_3, tagged Player but with no controls, gun
        // or cash.
        spawner.playas = Enumerable.Range(1, 3).Select(n => Prefab("player_" + n, "Player", "player")).ToArray();
    }

    /// <summary>A blank placeholder picture named after what it shows.</summary>
    static Sprite Look(string name)
    {
        // Each call makes a fresh sprite, so two calls with the same name give different objects.
        return new Sprite { name = name };
    }

    static GameObject Drawn(string name, GameObject parent, string sprite, float x = 0f, float y = 0f)
    {
        GameObject made = Obj(name, parent, x, y);
        made.AddComponent<SpriteRenderer>().sprite = Look(sprite);
        return made;
    }

    /// <summary>A drawn object with a collider and a tag, such as a table.</summary>
    static GameObject Thing(string name, string tag, string sprite, float x, float y, GameObject parent = null)
    {
        GameObject made = Drawn(name, parent, sprite, x, y);
        made.tag = tag;
        made.AddComponent<Collider2D>();
        return made;
    }

    static void MoneyTable()
    {
        // The money table at (0, 3) and the reload table at (0, -3) share the table sprite but
        // have their own tags.
        Thing("money_table", "money_table", "table", 0f, 3f);
    }

    static void ReloadTable()
    {
        Thing("reload_table", "reload_table", "table", 0f, -3f);
    }

    /// <summary>Trigger areas, named as new_player_script switches on them.</summary>
    static void Areas(params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            // Areas run along y = 9 at x = -9 + 6i: three areas land at -9, -3 and 3, and a fourth
            // at 9. They have colliders but no sprite, so Show doesn't list them.
            Obj(names[i], null, -9f + 6f * i, 9f).AddComponent<Collider2D>();
        }
    }

    /// <summary>A prefab: an active object under an inactive container, so only its copies act.</summary>
    static GameObject Prefab(string name, string tag, string sprite)
    {
        GameObject container = GameObject.Find("prefabs") ?? Obj("prefabs");
        // The container is switched off, so the prefab is not live for the frame loop and Find
        // skips it, though the prefab itself stays active. A copy keeps the prefab's own active
        // flag and has no parent, so the copy runs.
        container.SetActive(false);
        return Thing(name, tag, sprite, 0f, 0f, container);
    }

    /// <summary>A mark above a player that the players see when it is shown.</summary>
    static GameObject Mark(GameObject player)
    {
        return Drawn("mark", player, "mark", 0f, 1f);
    }

    /// <summary>The four players, the same in every round; player_counter hides the seats not in play.</summary>
    static GameObject[] Players()
    {
        GameObject[] players = Enumerable.Range(1, 4).Select(Player).ToArray();
        player_counter counter = Script<player_counter>();
        // Only seats 3 and 4 go to player_counter; players[2] is player_3.
        Set(counter, "player3_", players[2]);
        Set(counter, "player4_", players[3]);
        return players;
    }

    /// <summary>
    /// player_N tagged Player with its controls, body, cash and a gun whose tip shoots.
    /// </summary>
    static GameObject Player(int n)
    {
        string seat = "p" + n;
        GameObject player = Thing("player_" + n, "Player", "player", Spawns[n - 1].x, Spawns[n - 1].y);
        new_player_script control = player.AddComponent<new_player_script>();
        control.movementSpeed = 3f;
        // Axis names carry the seat prefix, such as p1_horizontal, and are the names the hold
        // command sets.
        Set(control, "hor", seat + "_horizontal");
        Set(control, "vert", seat + "_vertical");
        Set(control, "rotx", seat + "_rotx");
        Set(control, "roty", seat + "_roty");
        Set(control, "playerBforDrinks", seat + "_b");
        Set(control, "playerXforDrop", seat + "_x");
        Set(control, "player_dead", Look("player_dead"));
        player.AddComponent<Rigidbody2D>();

        money cash = player.AddComponent<money>();
        cash.cash = Prefab("cash", "money_drop", "cash");
        cash.cash.AddComponent<money_prefab>();
        Set(cash, "original_owner_money", "player_" + n);

        GameObject gun = Thing("gun", "Untagged", "gun", 0.5f, 0f, player);
        // The tip sits at (0.5, 0) on the gun, which sits at (0.5, 0) on the player, so the tip is
        // one unit from the player's centre.
        GameObject tip = Obj("gun_tip", gun, 0.5f, 0f);
        GameObject bulletPrefab = Prefab("bullet", "Bullet", "bullet");
        bulletPrefab.AddComponent<Rigidbody2D>();
        // Each player has its own bullet prefab, which holds the gun object in its gunRigidBody
        // field.
        Set(bulletPrefab.AddComponent<bullet>(), "gunRigidBody", gun);
        shoot gunTip = tip.AddComponent<shoot>();
        Set(gunTip, "bullet", bulletPrefab.transform);
        Set(gunTip, "player", player.transform);
        Set(gunTip, "bullet_owner", "player_" + n);
        Set(gunTip, "fire", seat + "_fire");
        Set(gunTip, "bulletImage", Look("bullet"));
        Set(gunTip, "gunShot", Obj("gun_shot", tip).AddComponent<AudioSource>());
        Set(gunTip, "no_ammo", Obj("no_ammo", tip).AddComponent<AudioSource>());
        Set(gunTip, "muzzleFlash", Obj("muzzle_flash", tip).AddComponent<Light>());
        gunTip.canFire = true;
        control.playerGun = tip;
        return player;
    }
}
