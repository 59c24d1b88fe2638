/*
 * Maps each scene name to a builder that creates what that scene's scripts look up; Build runs it
 * when the host sees a scene load. Builders make root objects with Obj, UI texts with Label, and
 * scripts with Add or Script. Add also gives each unset Text field a root label named after it.
 * Set writes fields by reflection. Seat gathers root objects by a seat digit under one holder, so
 * it must follow the calls that make those objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene table: for each scene name the scripts load, the objects that scene's scripts look
/// up and the serialized fields they read, as a scene file would hold them.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// A name missing here makes Build return false, so the scene loads with nothing built.
    /// </summary>
    static readonly Dictionary<string, Action> Table = new Dictionary<string, Action>
    {
        ["warning"] = () => Script<go_to_warning>(),
        ["main_menu"] = () =>
        {
            Script<menu_buttons>();
            Script<player_selector>();
        },
        ["instructions"] = () => Script<go_to_main_menu>(),
        ["name_enter"] = NameEnter,
        ["pick_levels"] = PickLevels,
        ["role_select"] = () =>
        {
            Script<new_heist>();
            Script<skip_to_game>();
        },
        ["role_select_high_noon"] = () =>
        {
            Script<new_high_noon>();
            Script<high_noon_skip_to_game>();
        },
        ["role_select_arena"] = () =>
        {
            Script<role_selct_arena>();
            Objectives("game_arena");
        },
        ["role_select_agency"] = () =>
        {
            Script<role_select_agency>();
            Script<skip_agency>();
        },
        ["role_select_summercamp"] = () => Script<role_select_summercamp>(),
        ["role_select_warehouse"] = () => Script<role_select_warehouse>(),
        ["role_reveal"] = () =>
        {
            reveal_roles reveal = Script<reveal_roles>();
            // Seat runs after reveal_roles and its labels exist, so any of those roots whose names
            // contain a 3 end up under p3_items.
            Set(reveal, "p3_items", Seat("p3_items", '3'));
            Set(reveal, "p4_items", Seat("p4_items", '4'));
        },
        ["objectives"] = () => Objectives("game_heist"),
        ["objectives_high_noon"] = () => Objectives("game_high_noon"),
        ["objectives_new_agency"] = () => Objectives("game_agency"),
        ["objectives_summercamp"] = () => Objectives("game_summercamp"),
        ["objectives_warehouse"] = () => Objectives("game_warehouse"),
        ["post_game"] = () =>
        {
            results scores = Script<results>();
            Set(scores, "player3_items", Seat("player3_items", '3'));
            Set(scores, "player4_items", Seat("player4_items", '4'));
        },
        ["post_game_high_noon"] = () => Script<results_high_noon>(),
        ["post_game_arena"] = () => Script<results_arena>(),
        ["post_game_agency"] = () => Script<results_agency>(),
        ["post_game_summercamp"] = () => Script<results_summercamp>(),
        ["post_game_warehouse"] = () => Script<results_warehouse>(),
        ["game_heist"] = Heist,
        ["game_high_noon"] = HighNoon,
        ["game_arena"] = Arena,
        ["game_agency"] = Agency,
        ["game_summercamp"] = SummerCamp,
        ["game_warehouse"] = Warehouse,
        ["range"] = Range,
        ["rumble_test"] = RumbleTest,
        ["map"] = MapSpawner,
    };

    public static bool Build(string sceneName)
    {
        if (!Table.TryGetValue(sceneName, out Action build))
        {
            return false;
        }
        build();
        return true;
    }

    public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    public static Text Label(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject made = new GameObject(name, typeof(RectTransform));
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made.AddComponent<Text>();
    }

    /// <summary>Adds a script and gives each of its unset Text fields a Text object named after the field.</summary>
    public static T Add<T>(GameObject owner) where T : MonoBehaviour
    {
        T script = owner.AddComponent<T>();
        // Without DeclaredOnly, GetFields reaches public fields of base classes but not their
        // private ones. A private Text field declared in a base class therefore stays unset.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Only null fields are filled, so a Text that the script's own initializer set is
            // kept.
            if (field.FieldType == typeof(Text) && field.GetValue(script) == null)
            {
                // Each label is a root, not a child of the script's object, and takes the field's
                // exact name.
                field.SetValue(script, Label(field.Name));
            }
        }
        return script;
    }

    /// <summary>An object named after the script, holding it.</summary>
    static T Script<T>() where T : MonoBehaviour
    {
        // Script<results>() makes a root named results that holds the script.
        return Add<T>(Obj(typeof(T).Name));
    }

    static void Objectives(string map)
    {
        Script<objective_load>().map_name = map;
    }

    public static void Set(object target, string fieldName, object value)
    {
        // The field must be an instance field of the target's runtime type, or a public inherited
        // one. Otherwise GetField gives null and this line throws NullReferenceException.
        target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>An object holding the scene's loose objects whose names contain the seat's digit.</summary>
    static GameObject Seat(string name, char digit)
    {
        // Members are listed before the holder exists, so the holder never holds itself. Only
        // active roots count, and a name with both digits goes to whichever Seat runs first.
        List<GameObject> members = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(o => o.transform.parent == null && o.name.Contains(digit)).ToList();
        GameObject holder = Obj(name);
        foreach (GameObject member in members)
        {
            member.transform.parent = holder.transform;
        }
        return holder;
    }

    static void NameEnter()
    {
        load_next_scene lobby = Add<load_next_scene>(Obj("load_next_scene"));
        for (int n = 1; n <= 4; n++)
        {
            // Changer n sits at y = -n, with its letters at x = 1 to 6 and its arrow half a unit
            // up.
            GameObject changer = Obj("name_changer_" + n, null, 0f, -n);
            test_new_names names = changer.AddComponent<test_new_names>();
            names.hor = "p" + n + "_horizontal";
            names.vert = "p" + n + "_vertical";
            names.playerNumber = n;
            names.arrow = Label("p" + n + "_arrow", changer, 0f, 0.5f);
            names.textList = Enumerable.Range(1, 6).Select(i => Label("p" + n + "_letter" + i, changer, i)).ToArray();
            // Fields nameChangers1 to nameChangers4 get the changers in order.
            Set(lobby, "nameChangers" + n, changer);
        }
        // name_changer_3 contains a 3, so it moves under p3_allText with its letters and arrow,
        // along with any label Add named with a 3.
        Set(lobby, "p3_allText", Seat("p3_allText", '3'));
        Set(lobby, "p4_allText", Seat("p4_allText", '4'));
    }

    static void PickLevels()
    {
        level_selector picker = Add<level_selector>(Obj("level_selector"));
        foreach (string level in new[] { "agency", "camp", "noon" })
        {
            GameObject on = Obj(level + "_on_button");
            GameObject off = Obj(level + "_off_button");
            // Objects such as agencyOn and agencyOff must exist and be active by now; Add's labels
            // would supply them if level_selector has Text fields of those names. Otherwise Find
            // gives null and this line throws.
            GameObject.Find(level + "On").transform.parent = on.transform;
            GameObject.Find(level + "Off").transform.parent = off.transform;
            // agencyButtons, campButtons and noonButtons each get the on holder first and the off
            // holder second.
            Set(picker, level + "Buttons", new[] { on, off });
        }
    }
}
