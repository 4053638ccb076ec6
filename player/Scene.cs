// The host's part: builds in code the scene that the game's scripts look up, with blank
// placeholder art named after its field and index, and registers the resources they load.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scene
{
    /// <summary>
    /// x and y are world coordinates, not offsets. The position is set before parenting and
    /// Transform.parent does not move an object, so a child is given its parent's position again to
    /// sit on it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        if (parent != null) g.transform.parent = parent.transform;
        // Deactivating comes last, once the object is parented. A new object is already active, so
        // passing true does nothing.
        g.SetActive(active);
        return g;
    }

    static Sprite[] Sprites(string field, int count)
    {
        // These are blank sprites named by field and index, such as "luami[1]", so Look shows
        // which one a script picked.
        return Enumerable.Range(0, count).Select(i => new Sprite { name = field + "[" + i + "]" }).ToArray();
    }

    /// <summary>
    /// During Load, Awake is held back, so any fields set after this call are in place when Awake
    /// runs.
    /// </summary>
    static T With<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = With<Text>(Make(name, parent));
        label.text = text;
        return label;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, float offsetX = 0, float offsetY = 0)
    {
        var box = With<BoxCollider2D>(g);
        box.size = new Vector2(width, height);
        box.offset = new Vector2(offsetX, offsetY);
        return box;
    }

    // Shop buttons start locked: the Button off and its child "Panel" covering it.
    static GameObject[] Buttons(GameObject panel, int count)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            // Buttons are named "0", "1" and so on in creation order, so a button's name and its
            // index agree in a Find path.
            var button = Make("" + i, panel);
            With<Button>(button).enabled = false;
            Make("Panel", button);
            return button;
        }).ToArray();
    }

    static ScalePanelShop Panel(string name, GameObject parent, bool active = false)
    {
        // Panels start inactive by default, so their ScalePanelShop gets no Awake or Start until
        // the panel is first shown.
        return With<ScalePanelShop>(Make(name, parent, 0, 0, active));
    }

    public static void Build()
    {
        var camera = Make("Main Camera");
        // The tag lets Camera.main find this camera. MoveCamera and StartGame both get this same
        // object as cameraB.
        camera.tag = "MainCamera";
        With<Camera>(camera).orthographicSize = 1;
        With<MoveCamera>(camera).cameraB = camera;

        var barns = Make("Barn");
        Sprite[] item1 = Sprites("spriteItem1", 6), item2 = Sprites("spriteItem2", 6);
        for (int i = 0; i < 6; i++)
        {
            // Six slots sit in a row at y = 4, two units apart, so slot 2 is at (4, 4). Each slot
            // has a 1.5 by 1.5 box and the children Ground, Art (inactive, holding Roof) and
            // Animal, at indices 0, 1 and 2.
            var slot = Make("Barn", barns, i * 2, 4);
            var barn = With<Barn>(slot);
            // All six barns share the same two sprite arrays.
            barn.spriteItem1 = item1;
            barn.spriteItem2 = item2;
            Box(slot, 1.5f, 1.5f);
            Make("Ground", slot, i * 2, 4);
            var art = Make("Art", slot, i * 2, 4, false);
            With<SpriteRenderer>(art);
            With<SpriteRenderer>(Make("Roof", art, i * 2, 4));
            var animal = Make("Animal", slot, i * 2, 4);
            With<SpriteRenderer>(animal);
            With<Animator>(animal);
        }

        var patches = Make("Patch");
        Sprite[] confirn = Sprites("confirnFood", 3), luami = Sprites("luami", 2), ngo = Sprites("ngo", 2), huongduong1 = Sprites("huongduong1", 2),
            huongduong2 = Sprites("huongduong2", 2), bapcai = Sprites("bapcai", 2), hanh = Sprites("hanh", 2), suplo = Sprites("suplo", 2),
            carot = Sprites("carot", 2), bingo = Sprites("bingo", 2), dao = Sprites("dao", 2), tao = Sprites("tao", 2), cam = Sprites("cam", 2),
            le = Sprites("le", 2), sim = Sprites("sim", 2), oniu = Sprites("oniu", 2);
        // Five rows, Patch1 to Patch5, hold six tiles each. Tile j of row i sits at (j, -i), so
        // Patch3's fourth tile is at (3, -2).
        for (int i = 0; i < 5; i++)
        {
            var group = Make("Patch" + (i + 1), patches);
            for (int j = 0; j < 6; j++)
            {
                var tile = Make("Tile", group, j, -i);
                With<SpriteRenderer>(tile).enabled = false;
                // A 0.5 box on tiles one unit apart never overlaps a neighbour, since a distance
                // of 1 is not below (0.5 + 0.5) / 2.
                Box(tile, 0.5f, 0.5f);
                var p = With<Pacth>(tile);
                // Every tile shares the same sprite arrays. confirnFood holds three sprites and
                // each of the others holds two.
                p.confirnFood = confirn; p.luami = luami; p.ngo = ngo; p.huongduong1 = huongduong1; p.huongduong2 = huongduong2;
                p.bapcai = bapcai; p.hanh = hanh; p.suplo = suplo; p.carot = carot; p.bingo = bingo; p.dao = dao;
                p.tao = tao; p.cam = cam; p.le = le; p.sim = sim; p.oniu = oniu;
            }
        }

        // Star starts inactive, so its NextLevel gets no Awake until the star is shown.
        var star = Make("Star", null, 0, 0, false);
        With<NextLevel>(star);
        With<Animator>(star);
        for (int i = 0; i < 6; i++) Make("Ray", star);
        Label("Level", star);

        var manager = Make("GameManager");
        var game = With<GameManager>(manager);
        // These are the starting figures, set before any Awake.
        game.coin = 500;
        game.level = 1;
        game.hasexperience = 300;
        game._Coin = Label("Coin", manager);
        game._Level = Label("Level", manager);
        game.slide = Make("Bar", manager);
        game.star = star;

        var toggle = Make("Toggle");
        game.toggle = With<Toggle>(toggle);

        var ui = Make("UIcontroller");
        var controller = With<UIcontroller>(ui);
        // The five shop panels start inactive. Delete and Shop start active, while SelectItem and
        // Exit start inactive.
        var decoratePanel = Panel("Decorate", ui);
        var foodPanel = Panel("Food", ui);
        var fruitPanel = Panel("Fruit", ui);
        var barnPanel = Panel("Barn", ui);
        var animalPanel = Panel("Animal", ui);
        controller.panelDecorate = decoratePanel.gameObject;
        controller.panelFood = foodPanel.gameObject;
        controller.panelFruit = fruitPanel.gameObject;
        controller.panelBarn = barnPanel.gameObject;
        controller.panelAnimal = animalPanel.gameObject;
        controller.panelDelete = Make("Delete", ui);
        controller.panelShop = Make("Shop", ui);
        controller.panelSelectItem = Make("SelectItem", ui, 0, 0, false);
        controller.panelExit = Make("Exit", ui, 0, 0, false);

        var board = With<ShowBoardShop>(Make("ShowBoardShop"));
        // The button counts are 47 decorate, 8 food, 5 fruit, 6 barn and 6 animal. The 47 matches
        // the decorate sprite arrays given to Decorate and EffectSprite.
        board.decorateShop = Buttons(decoratePanel.gameObject, 47);
        board.foodShop = Buttons(foodPanel.gameObject, 8);
        board.fruitShop = Buttons(fruitPanel.gameObject, 5);
        board.barnShop = Buttons(barnPanel.gameObject, 6);

        var message = Make("Message", null, 0, 0, false);
        // This one message object is shared by ShopBreed and Decorate.
        With<DialogMessage>(message);
        Label("Text", message, "not enough gold");

        With<ShopPlant>(Make("ShopPlant"));
        var breed = With<ShopBreed>(Make("ShopBreed"));
        breed.panelFeed = Buttons(animalPanel.gameObject, 6);
        breed.dialogmessage = message;
        With<Harvest>(Make("Harvest"));

        var decorate = With<Decorate>(Make("Decorate"));
        decorate.EventSize = Make("EventSize");
        decorate.dialogMessage = message;
        decorate.sprite = Sprites("sprite", 47);

        var dialog = With<DialogTime>(Make("DialogTime"));
        // The panel starts inactive and carries the Text itself.
        dialog.panelTextTime = Make("Panel", dialog.gameObject, 0, 0, false);
        dialog.textTime = With<Text>(dialog.panelTextTime);

        var sound = Make("AudioManager");
        With<AudioSource>(sound);
        var audio = With<AudioManager>(sound);
        // Every public AudioClip field gets a clip named after that field, so a played sound
        // prints the field's name.
        foreach (var field in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, new AudioClip { name = field.Name });

        var effect = With<EffectSprite>(Make("EffectSprite"));
        effect.fruit = Sprites("fruit", 5);
        effect.decorate = Sprites("decorate", 47);
        effect.delete = new Sprite { name = "delete" };
        effect.sprite = Make("Icon", effect.gameObject);
        With<Image>(effect.sprite);

        var data = Make("UIData");
        With<UIData>(data);
        With<AndroidCall>(Make("AndroidCall"));

        var start = With<StartGame>(Make("StartGame"));
        // Button becomes child 0 of StartGame and Panel child 1.
        start.button = With<Button>(Make("Button", start.gameObject));
        start.panelStart = Make("Panel", start.gameObject);
        With<Animator>(start.panelStart);
        start.cameraB = camera;

        var progress = With<Progress>(Make("Progress"));
        progress.slide = Make("Bar", progress.gameObject);

        var pages = With<ShowItem>(Make("ShowItem"));
        // Pages "1" to "3" are children 0 to 2, and only "1" starts active. Next, Back, Count
        // (showing "1") and Frame follow at indices 3 to 6.
        for (int i = 1; i <= 3; i++) Make("" + i, pages.gameObject, 0, 0, i == 1);
        Make("Next", pages.gameObject);
        Make("Back", pages.gameObject);
        pages.txCount = Label("Count", pages.gameObject, "1");
        Make("Frame", pages.gameObject);

        With<GameStart0>(Make("GameStart0"));
        var hand = Make("EffectHand");
        With<Image>(hand);
        With<EffectHand>(hand);
        var health = With<Health>(Make("Health"));
        health.slide = Make("Bar", health.gameObject);
        With<DontDestroy>(Make("DontDestroy")).DontDestroyObjects = new[] { data };

        // Load before Save, so that a saved game is read before Save.Start writes the figures.
        var saver = Make("Save");
        // Components are started in the order they were added, so Load's Start runs before Save's
        // on this shared object.
        var load = With<Load>(saver);
        load.Barn = barns;
        load.Patch = patches;
        var save = With<Save>(saver);
        save.Barn = barns;
        save.Patch = patches;

        // Coin is built like a scene object, then Register takes it and its children out of the
        // scene. After that it is no root and its scripts never wake, but a clone made by
        // Instantiate is a scene object.
        var coin = Make("Coin");
        With<Coin>(coin);
        Label("Experience", coin);
        Label("Coins", coin);
        With<Image>(Make("Icon", coin));
        Label("Sign", coin);
        Resources.Register("Prefabs/Coin", coin);
        var slidePatch = Make("SlidePatch");
        With<SpriteRenderer>(slidePatch).sprite = new Sprite { name = "SlidePatch" };
        Resources.Register("Prefabs/SlidePatch", slidePatch);
        // Footprints over 1, 2 and 3 tiles to the right of the tapped one, and 2x2 below it.
        float[][] boxes = { new[] { 0.5f, 0.5f, 0, 0 }, new[] { 1.5f, 0.5f, 0.5f, 0 }, new[] { 2.5f, 0.5f, 1, 0 }, new[] { 1.5f, 1.5f, 0.5f, -0.5f } };
        // For example, place DecorateSize2 on a tile at (0, 0). Its 1.5 by 0.5 box is centred 0.5
        // to the right. Against row tiles at x = 0, 1 and 2, |0.5 - 0| and |0.5 - 1| are below
        // (1.5 + 0.5) / 2 = 1 but |0.5 - 2| is not, so it covers two tiles. DecorateSize4 covers
        // (0,0), (1,0), (0,-1) and (1,-1).
        for (int n = 1; n <= 4; n++)
        {
            var footprint = Make("DecorateSize" + n);
            With<EventSize>(footprint);
            // As a trigger, each footprint's EventSize gets OnTriggerEnter2D from the engine's
            // physics for every tile it starts to overlap.
            Box(footprint, boxes[n - 1][0], boxes[n - 1][1], boxes[n - 1][2], boxes[n - 1][3]).isTrigger = true;
            Resources.Register("Prefabs/DecorateSize" + n, footprint);
        }
        // One controller is registered per animal constant, at Animation/Animal/NAME/NAME, and
        // named after that constant.
        foreach (var animal in new[] { Const.GA, Const.BO, Const.LON, Const.THO, Const.CUU, Const.DE })
            Resources.Register("Animation/Animal/" + animal + "/" + animal, new RuntimeAnimatorController { name = animal });
    }
}
