/*
 * Builds the game's two scenes from code. Register stores MenuScene and GameScene with Host by
 * name, and Application.LoadLevel later makes Host run the matching builder with activation held
 * back, so no Awake or OnEnable runs until the builder returns and every field set after an Add is
 * in place. Make, Add and Button create the objects, and Button puts a delegate in
 * UIButton.onClick, which runs when an OnClick message reaches that button. Car builds prefabs
 * that are kept outside the scene.
 */
using System;
using System.Linq;
using UnityEngine;

// The engine's part: the "menu" and "game" scenes, their objects created with their fields set and
// their buttons bound, as the engine loads them from the scene files.
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("menu", MenuScene);
        Host.RegisterScene("game", GameScene);
    }

    public static void MenuScene()
    {
        Settings();
        var music = Add<MusicPlayer>("MusicPlayer");
        music.dontDestroy = true;
        // Clips come from the WAV files under Resources/Music, sorted by file name; with no such
        // folder the playlist is empty.
        music.playlist = Resources.LoadAll("Music").Cast<AudioClip>().ToArray();
        var menu = Add<Menu>("Menu");
        menu.menuType = MenuType.MainMenu;
        var shop = Add<ShopController>("ShopController");
        var chooser = Add<ControlsChooser>("ControlsChooser");
        // Starts inactive: GameObject.Find skips inactive objects and their children, so
        // Accelerometer, Simple and CloseControls can be tapped only after something activates
        // this container.
        chooser.controlsContainer = Make("ControlsContainer", chooser.transform, false);
        Button("Accelerometer", chooser.controlsContainer.transform, chooser.SelectAcceleration);
        Button("Simple", chooser.controlsContainer.transform, chooser.SelectSimpleControls);
        Button("CloseControls", chooser.controlsContainer.transform, chooser.CloseControlsChooser);

        shop.mainMenuContainer = Make("MainMenu");
        Button("Shop", shop.mainMenuContainer.transform, shop.OpenShop);
        SoundButton(shop.mainMenuContainer.transform, menu);
        // onClick stays null, so the button's own OnClick does nothing; SendMessage hands OnClick
        // to every component of the object, the added OpenUrl one included.
        Button("RateUs", shop.mainMenuContainer.transform, null).gameObject.AddComponent<OpenUrl>().andoidURL = "market://details?id=com.example.cars";
        Button("Quit", shop.mainMenuContainer.transform, menu.QuitGame);

        shop.shopContainer = Make("ShopContainer", null, false);
        Transform box = shop.shopContainer.transform;
        // The two arrays are index-aligned: Coupe costs 0, Sport 100 and Racer 300.
        string[] cars = { "Coupe", "Sport", "Racer" };
        int[] prices = { 0, 100, 300 };
        // ToArray runs the lazy Select once, during the build, so exactly three items are made;
        // each ShopItem sits under the shop object while its car sprite goes into the shop box.
        shop.items = cars.Select((car, i) =>
        {
            var item = Add<ShopItem>("Item" + i, shop.transform);
            item.itemIndex = i;
            item.price = prices[i];
            item.itemObject = Add<UISprite>(car, box).gameObject;
            return item;
        }).ToArray();
        shop.prevButton = Button("Prev", box, shop.PrevItem).gameObject;
        shop.nextButton = Button("Next", box, shop.NextItem).gameObject;
        shop.buyButton = Button("Buy", box, shop.BuyItem).gameObject;
        shop.itemPriceContainer = Make("Price", box);
        shop.itemPriceLabel = Add<UILabel>("PriceLabel", shop.itemPriceContainer.transform);
        shop.userCashLabel = Add<UILabel>("Cash", box);
        // The chooser was created earlier in this builder, so its method can be bound here.
        shop.showControlsButton = Button("Play", box, chooser.OpenControlsChooser).gameObject;
        Button("Close", box, shop.CloseShop);
    }

    public static void GameScene()
    {
        Settings();
        var ui = Add<GameUIController>("GameUI");
        ui.gearLabel = Add<UILabel>("Gear", ui.transform);
        ui.distanceLabel = Add<UILabel>("Distance", ui.transform);
        ui.speedometerSprite = Add<UISprite>("Needle", ui.transform).transform;
        ui.simpleControls = Make("SimpleControls", ui.transform);
        // Both pedals leave onClick null and act through an AxisTouchButtonNGUI, with axisValue 1
        // for Gas and -1 for Brake.
        Button("Gas", ui.simpleControls.transform, null).gameObject.AddComponent<AxisTouchButtonNGUI>().axisValue = 1;
        Button("Brake", ui.simpleControls.transform, null).gameObject.AddComponent<AxisTouchButtonNGUI>().axisValue = -1;
        ui.accelerometerControls = Make("AccelerometerControls", ui.transform, false);
        Add<UILabel>("TiltHint", ui.accelerometerControls.transform).text = "Tilt to drive";

        var game = Add<GameController>("GameController");
        game.carContainer = Make("CarContainer").transform;
        // Same order as the menu scene's cars, so index 0 is Coupe with max speed 60, 1 is Sport
        // with 90 and 2 is Racer with 120.
        game.carModels = new[] { Car("Coupe", 60), Car("Sport", 90), Car("Racer", 120) };
        Add<CarUserControl>("CarUserControl");

        var menu = Add<Menu>("Menu");
        menu.menuType = MenuType.GameMenu;
        menu.gameMenuButton = Button("Pause", menu.transform, menu.ShowGameMenu).gameObject;
        menu.gameMenu = Make("GameMenu", menu.transform, false);
        Button("Resume", menu.gameMenu.transform, menu.CloseGameMenu);
        SoundButton(menu.gameMenu.transform, menu);
        // Quitting from the pause menu runs three steps in order: it saves the records, reports to
        // the leaderboard, and then quits through the menu.
        Button("Quit", menu.gameMenu.transform, () =>
        {
            GameController.Instance.SaveRecords();
            GameSettings.Instance.SaveToLeaderBoard();
            menu.QuitGame();
        });
        menu.winMenu = Make("WinMenu", menu.transform, false);
        Add<UILabel>("WinText", menu.winMenu.transform).text = "You win!";
        menu.looseMenu = Make("LooseMenu", menu.transform, false);
        Add<UILabel>("LooseText", menu.looseMenu.transform).text = "Game over";

        var audio = Add<AudioController>("Audio");
        audio.sources = new[] { Add<AudioSource>("EngineSound", audio.transform), Add<AudioSource>("ThrottleSound", audio.transform) };

        var dayNight = Add<DayNightSystem>("DayNight");
        dayNight.nightLamp = Add<UISprite>("NightLamp", dayNight.transform);
        // UIWidget starts at alpha 1, so both night overlays are set to 0 to start hidden.
        dayNight.nightLamp.alpha = 0;
        dayNight.nightFader = Add<UITexture>("NightFader", dayNight.transform);
        dayNight.nightFader.alpha = 0;

        var score = Add<UILabel>("ScoreText");
        score.text = "GO!";
        score.gameObject.AddComponent<ScoreTextScript>();
        var hint = Add<UILabel>("Hint");
        hint.text = "Hold Gas to drive";
        hint.gameObject.AddComponent<LifetimeDestroyer>().lifeTime = 3;
    }

    static void Settings()
    {
        var settings = Add<GameSettings>("GameSettings");
        settings.bannerUnitId = "banner-unit";
        settings.interstitialUnitId = "interstitial-unit";
        settings.leaderboardId = "total-distance";
    }

    // A car prefab, kept outside the scene, with the two cameras that follow it.
    static GameObject Car(string name, float maxSpeed)
    {
        var car = Make(name);
        car.AddComponent<CarController>().maxSpeed = maxSpeed;
        var aspect = car.AddComponent<CheckAspectRatio>();
        aspect.CameraHD = Add<CameraFollow2D>("CameraHD", car.transform).gameObject;
        aspect.CameraTablet = Add<CameraFollow2D>("CameraTablet", car.transform).gameObject;
        // The targets are parts of the prefab's own hierarchy, which is the kind of reference
        // Instantiate re-points at the matching part of a copy when it is held in a MonoBehaviour
        // field.
        aspect.CameraHD.GetComponent<CameraFollow2D>().target = car.transform;
        aspect.CameraTablet.GetComponent<CameraFollow2D>().target = car.transform;
        // MakePrefab takes the car and its cameras off the scene's roots, so Load never wakes
        // them, Find never returns them and they get no frame messages.
        return Host.MakePrefab(car);
    }

    static void SoundButton(Transform parent, Menu menu)
    {
        var toggle = Button("Sound", parent, menu.MuteSound).gameObject.AddComponent<ToggleImage>();
        toggle.button = toggle.GetComponent<UIButton>();
        // PrintScreen shows this button as "[Sound] sound_on" for as long as normalSprite keeps
        // this value.
        toggle.button.normalSprite = "sound_on";
        toggle.trueSpriteName = "sound_on";
        toggle.falseSpriteName = "sound_off";
    }

    static UIButton Button(string name, Transform parent, Action onClick)
    {
        var button = Add<UIButton>(name, parent);
        button.onClick = onClick;
        return button;
    }

    // A new object with that component.
    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        // Any component named by a RequireComponent on T is added before T itself.
        return Make(name, parent).AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        // The parent setter keeps the world position, and a new object sits at the origin, so
        // under a parent at (5, 0, 0) the child's local position becomes (-5, 0, 0).
        obj.transform.parent = parent;
        // The object has no components yet, so this only sets activeSelf and no script can wake
        // here.
        obj.SetActive(active);
        return obj;
    }
}
