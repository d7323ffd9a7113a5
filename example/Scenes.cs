// The five scenes, laid out as their scene files would hold them. Art is a blank placeholder named
// after its field, and so is every GUIStyle.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>
    /// This must run before EngineHost.Start. A scene name that was never registered makes Load
    /// throw KeyNotFoundException when that scene is loaded.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("Splash", Splash);
        EngineHost.RegisterScene("LanguageAndInput", LanguageAndInput);
        EngineHost.RegisterScene("Menu", Menu);
        EngineHost.RegisterScene("Game", Game);
        EngineHost.RegisterScene("IHS_Ad", IHS_Ad);
    }

    // Adds a component with its art: each empty GUIStyle, texture, sprite and clip field gets a
    // placeholder named after the field, each AudioSource field a source of its own.
    static T Add<T>(GameObject go) where T : Component
    {
        // Fields are checked after AddComponent, so any public field that already holds a value is
        // left as it is. Only public instance fields are filled.
        T c = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            if (f.GetValue(c) != null)
            {
                continue;
            }
            if (t == typeof(GUIStyle))
            {
                f.SetValue(c, new GUIStyle { name = f.Name });
            }
            else if (t == typeof(AudioSource))
            {
                // Each AudioSource field gets its own component on the same object, so two sound
                // fields never share one source.
                f.SetValue(c, go.AddComponent<AudioSource>());
            }
            else if (typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(AnimationClip))
            {
                // This needs a public parameterless constructor on the field's type.
                UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(t);
                art.name = f.Name;
                f.SetValue(c, art);
            }
        }
        return c;
    }

    static GameObject At(string name, float x, float z)
    {
        GameObject go = new GameObject(name);
        // Everything placed this way stands on the ground plane, with y = 0.
        go.transform.position = new Vector3(x, 0f, z);
        return go;
    }

    static void Splash()
    {
        GameObject go = new GameObject("Splash");
        // Add fills only styles, art, clips and sources, so a component reference such as the
        // renderer is wired by hand.
        Add<CH_VeltatecSplash>(go).sr = go.AddComponent<SpriteRenderer>();
        go.AddComponent<A_Language>();
    }

    static void LanguageAndInput()
    {
        GameObject go = new GameObject("LanguageAndInput");
        Add<CH_MenuLanguageAndInput>(go).noise = go.AddComponent<NoiseAndScratches>();
    }

    static void Music()
    {
        Add<CH_Music>(new GameObject("Music"));
    }

    static void Menu()
    {
        GameObject go = new GameObject("Menu");
        CH_Menu menu = Add<CH_Menu>(go);
        menu.ad = go.AddComponent<A_Ad>();
        menu.sr = go.AddComponent<SpriteRenderer>();
        // The sprite is the placeholder that Add gave sprMainBG, so the renderer's sprite is not
        // null.
        menu.sr.sprite = menu.sprMainBG;
        menu.noise = go.AddComponent<NoiseAndScratches>();
        menu.optionsMenu = Add<CH_OptionsMenu>(go);
        // A disabled behaviour is still awoken, but gets no Start or OnGUI until something enables
        // it.
        menu.optionsMenu.enabled = false;
        Add<Veltatec.A_VeltatecFacebookAd>(new GameObject("FacebookAd"));
        Music();
    }

    // The player starts at the origin facing +z, Clown1 straight ahead; the Wall stands between
    // the player and Clown3. Keys and the door are behind the player, each with a target by it.
    static void Game()
    {
        GameObject p = new GameObject("Player");
        Add<CH_Player>(p);
        Add<CH_FPSInputController>(p);
        Add<CharacterMotor>(p);
        Add<CH_MobileLook>(p);
        MouseLook mouseLook = Add<MouseLook>(p);
        // The player's collider keeps its default radius.
        Add<Collider>(p);

        GameObject m = new GameObject("GameManager");
        CH_GameManager gm = Add<CH_GameManager>(m);
        gm.mouseLook = mouseLook;
        // Each clown is also given an Animation and a collider of default size.
        gm.clowns = new CH_Clown[] { Clown("Clown1", 0f, 5f), Clown("Clown2", -6f, 2f), Clown("Clown3", 6f, 2f) };
        // Clown3 stands at (6, 2), and the straight line from the origin to it passes through (3,
        // 1), the Wall's centre.
        Add<Collider>(At("Wall", 3f, 1f)).radius = 0.8f;
        // All three keys have a negative z, so they lie behind a player facing +z.
        gm.keys = new CH_Key[] { Key("1", 5f, -3f), Key("2", -5f, -3f), Key("3", 2f, -6f) };
        Add<CH_DoorTrigger>(At("Door", 0f, -10f));
        Add<CH_Target>(At("DoorTarget", 0f, -9.5f));
        gm.protagonistMobile = new GameObject("protagonistMobile");
        gm.protagonistMobile.SetActive(false);
        gm.protagonistPC = new GameObject("protagonistPC");
        gm.protagonistPC.SetActive(false);
        // For camera i, each public field of the game manager whose name ends in i gets a new
        // component of that field's type on Camera i. The field's type must therefore be a
        // component type.
        for (int i = 1; i <= 2; i++)
        {
            GameObject c = new GameObject("Camera" + i);
            Add<CH_Camera>(c).editorCamera = c.AddComponent<Camera>();
            foreach (FieldInfo f in typeof(CH_GameManager).GetFields())
            {
                if (f.Name.EndsWith(i.ToString()))
                {
                    f.SetValue(gm, c.AddComponent(f.FieldType));
                }
            }
        }
        // These behaviours share the manager's object, so they are awoken and updated with it.
        Add<CH_HUD>(m);
        Add<CH_PauseMenu>(m);
        gm.optionsMenu = Add<CH_OptionsMenu>(m);
        Add<CH_PlayerSoundManager>(m);
        Add<A_FpsCounter>(m);
        Music();
    }

    static CH_Clown Clown(string name, float x, float z)
    {
        GameObject go = At(name, x, z);
        CH_Clown clown = Add<CH_Clown>(go);
        // The Animation is wired by hand, because Add fills only clip fields and not the player
        // itself.
        clown.animation = go.AddComponent<Animation>();
        Add<Collider>(go);
        return clown;
    }

    static CH_Key Key(string n, float x, float z)
    {
        GameObject go = At("Key" + n, x, z);
        CH_Key key = Add<CH_Key>(go);
        // The model is a separate object at the key's spot, not a child of the key.
        key.renderObject = At("Key" + n + "Model", x, z);
        Add<Collider>(go).radius = 0.3f;
        // The target stands one unit further along +z, so Key1 at (5, -3) gets Target1 at (5, -2).
        Add<CH_Target>(At("Target" + n, x, z + 1f));
        return key;
    }

    static void IHS_Ad()
    {
        GameObject go = new GameObject("IHS_Ad");
        CH_IHS_Ad ad = Add<CH_IHS_Ad>(go);
        // Each Text lives on its own object, and every enabled Text is listed in what the frame
        // drew.
        ad.txt = Add<Text>(new GameObject("Question"));
        ad.txt.text = "Would you be interested in Interactive Horror Stories?";
        ad.txtYes = Add<Text>(new GameObject("YesText"));
        ad.txtYes.text = "YES";
        ad.txtNo = Add<Text>(new GameObject("NoText"));
        ad.txtNo.text = "NO";
        // Tapping "Yes" or "No" sends OnMouseDown, which calls the ad's method wired here.
        Add<TapButton>(new GameObject("Yes")).onClick = ad.OpenIHS_Page;
        Add<TapButton>(new GameObject("No")).onClick = ad.Close;
    }

    // The uGUI button's part: a tap calls what the scene wires to it.
    class TapButton : MonoBehaviour
    {
        public Action onClick;

        void OnMouseDown()
        {
            onClick();
        }
    }
}
