// The host's scene builders: each makes the objects that a scene file would hold, with the
// serialized fields set by name, as the engine sets them from the scene file. Art is a named blank Sprite.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// The build list, in order, and the resources.
    /// </summary>
    public static void Register()
    {
        // Each entry pairs a scene name with the builder that makes its objects; Splash, added
        // first, is the scene Host.Start loads with LoadScene(0).
        SceneManager.Add("Splash", () => Add<LoadNextScene>("Splash"));
        // GDPR Consent has an empty builder, so it has no objects.
        SceneManager.Add("GDPR Consent", () => { });
        SceneManager.Add("MainMenu", MainMenu);
        SceneManager.Add("FullScreenScrollSnap", () => Add<Selection_Screen>("Selection"));
        SceneManager.Add("BubbleWrap", BubbleWrap);
        SceneManager.Add("Beans", Beans);
        SceneManager.Add("SnailRace", SnailRace);
        SceneManager.Add("SnowGlobe", SnowGlobe);
        SceneManager.Add("ScratchPad", ScratchPad);
        SceneManager.Add("Cream", Cream);
        SceneManager.Add("ToothGear", ToothGear);
        SceneManager.Add("TouchFruits", TouchFruits);
        // The loading canvas is built here once rather than in a scene: LoadingCanvas holds
        // FadeScreen, with a Panel child, LoadingImg under Panel and Image under LoadingImg; it is
        // handed to Resources.Add by name.
        GameObject loading = Add<FadeScreen>("LoadingCanvas").gameObject;
        Image image = Add<Image>("LoadingImg", 0, 0, Make("Panel", 0, 0, loading));
        // The chained assignment gives both Images white with alpha 0.
        image.color = Add<Image>("Image", 0, 0, image.gameObject).color = new Color(1, 1, 1, 0);
        Resources.Add("LoadingCanvas", loading);
    }

    static void MainMenu()
    {
        Add<SatisfyingMainMenu>("MainMenu");
        Add<ParticleSystem>("BrustconeStars (1)").gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// What every level has: the camera and the in-level menu.
    /// </summary>
    static GameObject Level(string camera = "Main Camera")
    {
        // The camera sits at z -10 and is tagged MainCamera; it is returned so a caller can add to
        // it, as SnowGlobe does with its bloom.
        GameObject eye = Make(camera, 0, 0, null, -10);
        eye.tag = "MainCamera";
        eye.AddComponent<Camera>();
        Add<SetofParticles>("Menu");
        return eye;
    }

    static void BubbleWrap()
    {
        Level();
        Sprite bubble = Art("bubble");
        GameObject sheet = Make("BubbleWrapSheet");
        for (int i = 0; i < 6; i++)
        {
            // The six bubbles form two rows of three: x is -1.5, 0 or 1.5 by i % 3, and y is 1 for
            // the first three and -1 after, so Bubble4 is at (0, -1). The frame loop's mouse
            // picking looks for the BoxCollider.
            SpriteRenderer wrap = Add<SpriteRenderer>("Bubble" + i, i % 3 * 1.5f - 1.5f, i < 3 ? 1 : -1, sheet);
            wrap.sprite = bubble;
            wrap.gameObject.tag = "Player";
            wrap.gameObject.AddComponent<BoxCollider>();
        }
        // Set writes fields by name, private ones included; the popped art goes to the script, and
        // the unpopped one goes to the manager.
        Set(Add<BubbleWrapScript>("BubbleWrap"), "Sprite2", Art("popped"));
        Set(Add<BubbleWrapManager>("BubbleWrapManager"), "Sprite1", bubble);
        Add<ParticleSystem>("WrapParticles");
        Add<ParticleSystem>("BrustconeStars (1)");
        Add<AudioSource>("chime");
        Add<AudioSource>("bubbleWrapspop");
    }

    /// <summary>
    /// Two inactive piles in BeansContainer, Player-tagged beans with BeanScript and Bean-tagged with
    /// BeanScript1, and an active copy of each.
    /// </summary>
    static void Beans()
    {
        Level();
        GameObject container = Make("BeansContainer");
        for (int p = 0; p < 2; p++)
        {
            GameObject pile = Make("Beans" + p, 0, 0, container);
            if (p == 0)
            {
                pile.AddComponent<BeanScript>();
            }
            else
            {
                pile.AddComponent<BeanScript1>();
            }
            for (int i = 0; i < 11; i++)
            {
                // Eleven beans fill rows of four: x is -0.6, -0.2, 0.2 or 0.6 by i % 4, and y is
                // -0.4, 0 or 0.4 by i / 4. So Bean9 is at (-0.2, 0.4), and the top row holds
                // three.
                SpriteRenderer bean = Add<SpriteRenderer>("Bean" + i, i % 4 * 0.4f - 0.6f, i / 4 * 0.4f - 0.4f, pile);
                bean.gameObject.tag = p == 0 ? "Player" : "Bean";
                bean.gameObject.AddComponent<BoxCollider>();
                bean.transform.localScale = Vector3.one * 0.3f;
            }
            // The pile is switched off before copying, and the copy keeps that state. The copy is
            // placed at x 1.89 for Beans0 and x -1.63 for Beans1, then switched on.
            // GameObject.Find sees only the copy, named with (Clone).
            pile.SetActive(false);
            Object.Instantiate(pile, new Vector3(p == 0 ? 1.89f : -1.63f, 0.68f, 0), Quaternion.identity).SetActive(true);
        }
        Add<AudioSource>("bubbleWrapspop");
    }

    static void SnailRace()
    {
        Level();
        Make("snail1", -1, 3);
        Make("snail2", 1, 3);
        // Make returns the child, so only Confetti is switched off and ppobj stays active.
        Make("Confetti", 0, 0, Make("ppobj")).SetActive(false);
        foreach (string name in new[] { "op-1", "op-2", "police-siren" })
        {
            Make(name);
        }
        GameObject panel = Make("PanelVictory");
        // At zero scale the panel stays active and findable but has no size until something scales
        // it up.
        panel.transform.localScale = Vector3.zero;
        Add<TMPro.TextMeshPro>("TextMeshPro");
        Set(Add<SnailRaceScene>("SnailRace"), "uiText", Add<Text>("VictoryText", 0, 0, panel));
    }

    static void SnowGlobe()
    {
        Level("tk2dCamera").AddComponent<FastMobileBloom>().enabled = false;
        Add<DG.Tweening.DOTweenAnimation>("toy").endValueV3 = new Vector3(0, 1, 0);
        Add<AudioSource>("joytothe");
        Add<SpriteRenderer>("bg-table");
        Add<TMPro.TextMeshPro>("TextMeshPro");
        GameObject snow = Make("Snow");
        for (int i = 0; i < 25; i++)
        {
            // Twenty-five flakes fill a 5 x 5 grid: x runs from -1 to 1 by i % 5, and y from 0 to
            // 2 by i / 5. The names run from flake1 to flake25, so flake7 is at (-0.5, 0.5).
            GameObject flake = Make("flake" + (i + 1), i % 5 * 0.5f - 1, i / 5 * 0.5f, snow);
            flake.AddComponent<Rigidbody2D>();
            flake.AddComponent<BoxCollider2D>();
            flake.AddComponent<SnowTilt>();
        }
        CompleteCheck goal = Add<CompleteCheck>("Goal", 0, -3);
        goal.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        goal.nextObj = Add<SnowBallManager>("SnowBallManager").gameObject;
        Set(goal.nextObj.GetComponent<SnowBallManager>(), "blackBG", Art("black"));
        // Both stages send TurnOn to the SnowBallManager object and watch the same Snow parent.
        goal.nextEvent = goal.nextEvent2 = "TurnOn";
        goal.completeCheckGO = goal.completeCheckGO2 = snow;
        Add<PlaySoundOnCollision>("Glass").chimeSound = new AudioClip { name = "chime" };
    }

    static void ScratchPad()
    {
        Level();
        Add<SpriteRenderer>("black (1)");
        Make("Can");
        GameObject pad = Make("ScratchPad");
        Set(pad.AddComponent<ScratchPadManager>(), "BGColors", new[] { Art("white"), Art("pink"), Art("blue") });
        DrawLine draw = pad.AddComponent<DrawLine>();
        draw.line = LinePrefab();
        draw.lineParent = Make("Lines");
    }

    static void Cream()
    {
        Level();
        // Make sets localPosition after parenting, so Tip sits 0.5 below ToolParent, at (0, -4) in
        // the world. The BL and TR corners span the Cake from (-2, -2) to (2, 2).
        DragDrop2D tool = Add<DragDrop2D>("ToolParent", 0, -3.5f);
        tool.gameObject.AddComponent<BoxCollider2D>();
        tool.startingPoint = Make("Tip", 0, -0.5f, tool.gameObject);
        tool.lineDrawArea = Make("Cake");
        Make("BL", -2, -2, tool.lineDrawArea);
        Make("TR", 2, 2, tool.lineDrawArea);
        tool.lineParent = Make("Lines");
        tool.line = LinePrefab();
        Add<AudioSource>("cream_s");
    }

    static void ToothGear()
    {
        Level();
        ToothGearManager manager = Add<ToothGearManager>("ToothGearManager");
        GameObject panel = Make("Panel");
        panel.SetActive(false);
        // Set needs the exact field name, here Pannel.
        Set(manager, "Pannel", panel);
        Set(manager, "Gears", new[] { Add<SpriteRenderer>("Gear1"), Add<SpriteRenderer>("Gear2"), Add<SpriteRenderer>("Gear3") });
        Set(manager, "GearSprite", new[] { Art("gear0"), Art("gear1"), Art("gear2") });
    }

    static void TouchFruits()
    {
        Level();
        TouchFruitsManager manager = Add<TouchFruitsManager>("TouchFruitsManager");
        GameObject fruits = Make("Fruits");
        var fruit = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // Twelve fruits fill rows of six: x runs from -2.5 to 2.5 by i % 6. y is -1 for the
            // first six and 0 after, because i / 6 is integer division. All fruits start inactive.
            fruit[i] = Make("Fruit" + i, i % 6 - 2.5f, i / 6 - 1, fruits);
            fruit[i].SetActive(false);
        }
        Set(manager, "Fruit", fruit);
        Set(manager, "DefPost", new Vector3[12]);
        Set(manager, "CharacterSprites", new[] { Art("boy0"), Art("boy1"), Art("boy2") });
        Set(manager, "CounterText", Add<TMPro.TextMeshPro>("Counter"));
        Add<SpriteRenderer>("boy", 0, -2);
        Make("basket", 0, 3.2f);
        Make("Canvas");
        Make("Clock");
        Make("Wood", 0, 0, Make("emptemp")).SetActive(false);
        Add<AudioSource>("wooddebris");
        Add<AudioSource>("wooddebris (1)");
    }

    /// <summary>
    /// The line prefab, kept under an inactive object so that it is neither found nor updated.
    /// </summary>
    static GameObject LinePrefab()
    {
        // Each call makes its own Prefabs holder, so ScratchPad and Cream each get one.
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        return Add<LineRenderer>("Line", 0, 0, prefabs).gameObject;
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are relative to the parent, and the
    /// world position kept by SetParent is then overwritten.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, float z = 0)
    {
        var go = new GameObject(name);
        if (parent)
        {
            go.transform.SetParent(parent.transform);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Each call makes a new object with that name and one component of type T, plus whatever its
    /// RequireComponent attributes add.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component, new() => Make(name, x, y, parent).AddComponent<T>();

    /// <summary>
    /// Finds an instance field of exactly that name, public or not. A missing field makes GetField
    /// give null, so SetValue throws NullReferenceException; a value of the wrong type throws
    /// ArgumentException.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static Sprite Art(string name) => new Sprite { name = name };
}
